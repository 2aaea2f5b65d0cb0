/*
 * Static facade over MPP.Scale for a named scale, covering scale listing, weight and tare reads,
 * zeroing, taring, locking, unit changes, sum settings, status and high-resolution values. Each
 * method forwards its arguments and returns MPP.Scale's result unchanged. None of them validates
 * the name, unlike Print.GetWeightData, so the outcome for an unknown name depends on MPP.Scale.
 * Boolean results report the outcome of the device call and are not turned into exceptions here.
 */
using BelneMex;
using ScaleDefinition;
using System;
using System.Collections.Generic;

namespace CbScale
{
    public class ScaleDevice
    {
        public static string[] ScaleList()
        {
            // ToArray gives the caller a new array, so changing it does not alter the collection
            // MPP.Scale returned.
            return MPP.Scale.GetScaleList().ToArray();
        }

        public static bool ValidName(string ScaleName)
        {
            return MPP.Scale.IsValidName(ScaleName);
        }

        public static ScaleType GetScaleType(string ScaleName)
        {
            return MPP.Scale.GetScaleType(ScaleName);
        }

        public static WeightValue GetNet(string ScaleName)
        {
            return MPP.Scale.GetNet(ScaleName);
        }

        public static WeightValue GetGross(string ScaleName)
        {
            return MPP.Scale.GetGross(ScaleName);
        }

        public static WeightValue GetTare(string ScaleName)
        {
            return MPP.Scale.GetTare(ScaleName);
        }

        /// <summary>
        /// The TareType argument selects which tare to read; the one-argument overload passes no
        /// type.
        /// </summary>
        public static WeightValue GetTare(string ScaleName, TareType Type)
        {
            return MPP.Scale.GetTare(ScaleName, Type);
        }

        public static TareStatus GetTareStatus(string ScaleName)
        {
            return MPP.Scale.GetTareStatus(ScaleName);
        }

        public static bool SetTare(string ScaleName, string Value)
        {
            return MPP.Scale.SetTare(ScaleName, Value);
        }

        /// <summary>
        /// Value is passed as text, and parsing it is left to MPP.Scale.
        /// </summary>
        public static bool SetTare(string ScaleName, TareType Type, string Value)
        {
            return MPP.Scale.SetTare(ScaleName, Type, Value);
        }

        public static bool Zero(string ScaleName)
        {
            return MPP.Scale.Zero(ScaleName);
        }

        public static bool Autotare(string ScaleName)
        {
            return MPP.Scale.Autotare(ScaleName);
        }

        public static bool ClearTare(string ScaleName)
        {
            return MPP.Scale.ClearTare(ScaleName);
        }

        public static bool CheckPresetTare(string ScaleName)
        {
            return MPP.Scale.CheckPresetTare(ScaleName);
        }

        /// <summary>
        /// Rounds a textual value for the scale; the overload with Unit also passes the unit to
        /// use.
        /// </summary>
        public static string GetRoundedValue(string ScaleName, string Value)
        {
            return MPP.Scale.GetRoundedValue(ScaleName, Value);
        }

        public static string GetRoundedValue(string ScaleName, string Value, ScaleUnit Unit)
        {
            return MPP.Scale.GetRoundedValue(ScaleName, Value, Unit);
        }

        /// <summary>
        /// Forwards to MPP.Scale.LockedWeight, which has a different name from this wrapper.
        /// </summary>
        public static bool IsLockedWeight(string ScaleName)
        {
            return MPP.Scale.LockedWeight(ScaleName);
        }

        public static bool Lock(string ScaleName)
        {
            return MPP.Scale.Lock(ScaleName);
        }

        public static bool LockValid(string ScaleName)
        {
            return MPP.Scale.LockValid(ScaleName);
        }

        /// <summary>
        /// Print.initData calls the underlying LockValid with a wait of 10000 and pairs every
        /// successful lock with Unlock, including when the read throws; callers of these wrappers
        /// must do that pairing themselves.
        /// </summary>
        public static bool LockValid(string ScaleName, int WaitToValid)
        {
            return MPP.Scale.LockValid(ScaleName, WaitToValid);
        }

        public static bool Unlock(string ScaleName)
        {
            return MPP.Scale.Unlock(ScaleName);
        }

        public static bool ChangeUnit(string ScaleName)
        {
            return MPP.Scale.ChangeUnit(ScaleName);
        }
        
        /// <summary>
        /// Returns the string that MPP.Scale produces, not a success flag.
        /// </summary>
        public static string SetSumSetting(string ScaleName, string Value)
        {
            return MPP.Scale.SetSumSetting(ScaleName, Value);
        }

        public static string GetSumSetting(string ScaleName)
        {
            return MPP.Scale.GetSumSetting(ScaleName);
        }

        public static bool IsInError(string ScaleName)
        {
            return MPP.Scale.IsInError(ScaleName);
        }

        /// <summary>
        /// Print.storeWeight reads Net and Tare from this object and treats a null result as
        /// InvalidResultException.
        /// </summary>
        public static IScaleData GetScaleData(string ScaleName)
        {
            return MPP.Scale.GetScaleData(ScaleName);
        }

        public static IDisplayData GetDisplayData(string ScaleName)
        {
            return MPP.Scale.GetDisplayData(ScaleName);
        }

        public static List<string> GetParameter(string ScaleName, string parameName)
        {
            return MPP.Scale.GetParameter(ScaleName, parameName);
        }

        public static IScaleStatus GetStatus(string ScaleName)
        {
            return MPP.Scale.GetStatus(ScaleName);
        }

        public static string GetMaxLoad(string ScaleName)
        {
            return MPP.Scale.GetMaxLoad(ScaleName);
        }

        public static string GetInterval(string ScaleName)
        {
            return MPP.Scale.GetInterval(ScaleName);
        }

        public static string GetMainMeasureUnit(string ScaleName)
        {
            return MPP.Scale.GetMainMeasureUnit(ScaleName);
        }

        public static string GetSecondaryMeasureUnit(string ScaleName)
        {
            return MPP.Scale.GetSecondaryMeasureUnit(ScaleName);
        }

        public static string GetMeasureUnit(string ScaleName)
        {
            return MPP.Scale.GetMeasureUnit(ScaleName);
        }

        public static bool IsDigital(string ScaleName)
        {
            return MPP.Scale.IsDigital(ScaleName);
        }

        /// <summary>
        /// High-resolution readings come back as strings, while GetNet and GetGross return
        /// WeightValue.
        /// </summary>
        public static string GetHighResNet(string ScaleName)
        {
            return MPP.Scale.GetHighResNet(ScaleName);
        }

        public static string GetHighResGross(string ScaleName)
        {
            return MPP.Scale.GetHighResGross(ScaleName);
        }

        public static string GetHighResTare(string ScaleName)
        {
            return MPP.Scale.GetHighResTare(ScaleName);
        }

        /// <summary>
        /// Names of the scales combined in a summable scale; Print reads them in list order into
        /// Weight1 to Weight4.
        /// </summary>
        public static List<string> GetSummableScale()
        {
            return MPP.Scale.GetSummableScale();
        }
    }
}
