/*
 * Resolves a scale name to its device object held by ScaleManager and answers each query by
 * reading or writing that device's named string variables (NET, GROSS, TARE, DEC, UNITSEL, LOCKED
 * and others) and its PARAM_ fields. Numbers arrive as text and go through parse, which throws
 * InvalidResultException on anything it cannot read, while get throws InvalidNameException for an
 * unknown or null name. read builds one ScaleReading snapshot that serves as scale data, display
 * data and status at once. LockValid, IsInError and the legal weighing in MPP.NewMPP all judge a
 * weight through that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using PluginCbMpp;
using ScaleDefinition;

namespace MPP
{
    /// <summary>
    /// Scale operations by scale name. Internal: CbScale is the public facade over it.
    /// </summary>
    static class Scale
    {
        public static List<string> GetScaleList()
        {
            // The List constructor copies the keys, so callers can change the returned list
            // without touching the manager's collection.
            return new List<string>(ScaleManager.Instance.ScaleListByName.Keys);
        }

        public static bool IsValidName(string ScaleName)
        {
            // The null check comes first, so a null name gives false instead of reaching the key
            // lookup.
            return ScaleName != null && ScaleManager.Instance.ScaleListByName.ContainsKey(ScaleName);
        }

        public static ScaleType GetScaleType(string ScaleName)
        {
            return get(ScaleName).Type;
        }

        public static WeightValue GetNet(string ScaleName)
        {
            // The device's double is narrowed to float for WeightValue, so digits beyond float
            // precision are lost.
            return new WeightValue((float)number(ScaleName, "NET"));
        }

        public static WeightValue GetGross(string ScaleName)
        {
            return new WeightValue((float)number(ScaleName, "GROSS"));
        }

        public static WeightValue GetTare(string ScaleName)
        {
            return new WeightValue((float)number(ScaleName, "TARE"));
        }

        /// <summary>
        /// The tare if it is of the given type, otherwise 0.
        /// </summary>
        public static WeightValue GetTare(string ScaleName, TareType Type)
        {
            // Any TareType other than Auto is taken as a request for the preset tare.
            TareStatus wanted = Type == TareType.Auto ? TareStatus.Auto : TareStatus.Preset;
            // Example: with a preset tare of 2.5 active, asking for Auto gives 0 and asking for
            // Preset gives 2.5.
            return GetTareStatus(ScaleName) == wanted ? GetTare(ScaleName) : new WeightValue(0);
        }

        public static TareStatus GetTareStatus(string ScaleName)
        {
            // TARETYPE must hold a TareStatus member name or number; otherwise Enum.Parse throws
            // ArgumentException.
            return (TareStatus)Enum.Parse(typeof(TareStatus), get(ScaleName).GetValue("TARETYPE"));
        }

        public static bool SetTare(string ScaleName, string Value)
        {
            return SetTare(ScaleName, TareType.Preset, Value);
        }

        public static bool SetTare(string ScaleName, TareType Type, string Value)
        {
            // An automatic tare ignores Value and tares the load on the scale instead.
            if (Type == TareType.Auto) return Autotare(ScaleName);
            // The && short-circuits, so PRESETTARE is not sent when PARAM_DISTARA leaves preset
            // tares disabled.
            return CheckPresetTare(ScaleName) && get(ScaleName).Execute("PRESETTARE", Value);
        }

        public static bool Zero(string ScaleName)
        {
            return get(ScaleName).Execute("ZERO", string.Empty);
        }

        /// <summary>
        /// PARAM_DISTARA enables the tares: SI both, AUTOP the automatic one, PREDET the preset one.
        /// </summary>
        public static bool Autotare(string ScaleName)
        {
            string activation = get(ScaleName).PARAM_DISTARA;
            // With PREDET or any other activation value, TARE is not executed and false comes
            // back.
            return (activation == "SI" || activation == "AUTOP") && get(ScaleName).Execute("TARE", string.Empty);
        }

        public static bool ClearTare(string ScaleName)
        {
            return get(ScaleName).Execute("CLEARTARE", string.Empty);
        }

        public static bool CheckPresetTare(string ScaleName)
        {
            string activation = get(ScaleName).PARAM_DISTARA;
            return activation == "SI" || activation == "PREDET";
        }

        public static bool LockedWeight(string ScaleName)
        {
            return get(ScaleName).GetValue("LOCKED") == "1";
        }

        public static bool Lock(string ScaleName)
        {
            get(ScaleName).SetValue("LOCKED", "1");
            return true;
        }

        /// <summary>
        /// Locks only a valid (stable, in range) weight.
        /// </summary>
        public static bool LockValid(string ScaleName)
        {
            // Short-circuiting means Lock runs only when the fresh reading is valid.
            return GetStatus(ScaleName).ValidValue && Lock(ScaleName);
        }

        /// <summary>
        /// Retries for up to WaitToValid milliseconds.
        /// </summary>
        public static bool LockValid(string ScaleName, int WaitToValid)
        {
            // Deadline on the wall clock; a WaitToValid of 0 or less still allows one attempt
            // before false is returned.
            DateTime end = DateTime.Now.AddMilliseconds(WaitToValid);
            while (!LockValid(ScaleName))
            {
                if (DateTime.Now >= end) return false;
                // Polls every 100 ms, so the call can run past the deadline by up to one sleep
                // plus one attempt.
                Thread.Sleep(100);
            }
            return true;
        }

        public static bool Unlock(string ScaleName)
        {
            get(ScaleName).SetValue("LOCKED", "0");
            return true;
        }

        public static bool ChangeUnit(string ScaleName)
        {
            CbScaleCommunication.Scale scale = get(ScaleName);
            // Without a second unit configured, the selection is left as it is and false is
            // returned.
            if (string.IsNullOrEmpty(scale.GetValue("UNIT2"))) return false;
            // Toggles between "1" and "2"; any UNITSEL other than "2", including an empty one,
            // becomes "2".
            scale.SetValue("UNITSEL", scale.GetValue("UNITSEL") == "2" ? "1" : "2");
            return true;
        }

        public static bool IsInError(string ScaleName)
        {
            IScaleStatus status = GetStatus(ScaleName);
            // Instability alone does not count as an error here, since StableWeight is not
            // checked, unlike in ValidValue.
            return status.OverWeight || status.InvalidWeight || status.ConverterFailure;
        }

        public static bool IsDigital(string ScaleName)
        {
            return get(ScaleName).IsDigital;
        }

        public static string GetRoundedValue(string ScaleName, string Value)
        {
            return GetRoundedValue(ScaleName, Value, ScaleUnit.Main);
        }

        /// <summary>
        /// Rounds a weight to the scale's division and formats it in the given unit.
        /// </summary>
        public static string GetRoundedValue(string ScaleName, string Value, ScaleUnit Unit)
        {
            string unit = Unit == ScaleUnit.Main ? GetMainMeasureUnit(ScaleName) : GetSecondaryMeasureUnit(ScaleName);
            double division = parse(get(ScaleName).PARAM_DD);
            // Example: PARAM_DD 0.005 and Value 1.2437 give 248.74, rounded to 249, times 0.005 is
            // 1.245; with DEC 3 and unit kg the result is "    1.245 kg". Math.Round sends exact
            // halves to the even integer.
            return format(Math.Round(parse(Value) / division) * division, decimals(ScaleName), unit);
        }

        public static string SetSumSetting(string ScaleName, string Value)
        {
            get(ScaleName).SumSetting = Value;
            // Reads the setting back from the device after writing it rather than echoing Value.
            return get(ScaleName).SumSetting;
        }

        public static string GetSumSetting(string ScaleName)
        {
            return get(ScaleName).SumSetting;
        }

        public static string GetMaxLoad(string ScaleName)
        {
            return get(ScaleName).PARAM_MAX;
        }

        public static string GetInterval(string ScaleName)
        {
            return get(ScaleName).PARAM_DD;
        }

        public static string GetMainMeasureUnit(string ScaleName)
        {
            return get(ScaleName).PARAM_UNITM;
        }

        public static string GetSecondaryMeasureUnit(string ScaleName)
        {
            string unit = get(ScaleName).GetValue("UNIT2");
            // GetMeasureUnit and read also reach this throw when UNITSEL is "2" but UNIT2 is
            // empty.
            if (string.IsNullOrEmpty(unit)) throw new NoSecondaryUnitException();
            return unit;
        }

        public static string GetMeasureUnit(string ScaleName)
        {
            return get(ScaleName).GetValue("UNITSEL") == "2" ? GetSecondaryMeasureUnit(ScaleName) : GetMainMeasureUnit(ScaleName);
        }

        /// <summary>
        /// High resolution: one decimal more than the display.
        /// </summary>
        public static string GetHighResNet(string ScaleName)
        {
            // Example: DEC 2 and NET 12.3456 format with three decimals as "   12.346 kg".
            return format(number(ScaleName, "NET"), decimals(ScaleName) + 1, GetMeasureUnit(ScaleName));
        }

        public static string GetHighResGross(string ScaleName)
        {
            return format(number(ScaleName, "GROSS"), decimals(ScaleName) + 1, GetMeasureUnit(ScaleName));
        }

        public static string GetHighResTare(string ScaleName)
        {
            return format(number(ScaleName, "TARE"), decimals(ScaleName) + 1, GetMeasureUnit(ScaleName));
        }

        public static IScaleData GetScaleData(string ScaleName)
        {
            return read(ScaleName);
        }

        public static IDisplayData GetDisplayData(string ScaleName)
        {
            return read(ScaleName);
        }

        /// <summary>
        /// Each call takes a new reading, so GetStatus followed by GetScaleData, as NewMPP calls
        /// them, gives two separate snapshots.
        /// </summary>
        public static IScaleStatus GetStatus(string ScaleName)
        {
            return read(ScaleName);
        }

        /// <summary>
        /// The values of a device parameter (';'-separated lists give one entry each).
        /// </summary>
        public static List<string> GetParameter(string ScaleName, string parameName)
        {
            string value = get(ScaleName).GetValue(parameName);
            // The communication layer's error reply throws here instead of being split into a
            // one-entry list.
            if (value == CbScaleCommunication.LocalCommunication.ERROR_REPLY) throw new InvalidResultException();
            // A value without ';' gives a one-entry list; "a;;b" gives three entries, one of them
            // empty.
            return new List<string>(value.Split(';'));
        }

        public static List<string> GetSummableScale()
        {
            return ScaleManager.Instance.SummableScaleNameList;
        }

        public static DigitalScaleStaus GetDigitalScaleStatus(string ScaleName)
        {
            CbScaleCommunication.Scale scale = get(ScaleName);
            // Analog scales report NotDigital before CellStatus is looked at.
            if (!scale.IsDigital) return DigitalScaleStaus.NotDigital;
            // Any cell with a non-zero status word marks the whole scale CellError; a scale with
            // no cells gives Ok.
            foreach (CellStatusWord8 status in scale.CellStatus)
                if (status.Value != 0) return DigitalScaleStaus.CellError;
            return DigitalScaleStaus.Ok;
        }

        private static CbScaleCommunication.Scale get(string ScaleName)
        {
            // Most methods go through here, so an unknown or null name fails the same way
            // everywhere with InvalidNameException.
            if (!IsValidName(ScaleName)) throw new InvalidNameException();
            return ScaleManager.Instance.ScaleListByName[ScaleName];
        }

        private static double number(string ScaleName, string varName)
        {
            return parse(get(ScaleName).GetValue(varName));
        }

        private static double parse(string value)
        {
            double result;
            // Invariant culture makes "1.5" parse the same under any locale; NumberStyles.Float
            // accepts sign, exponent and surrounding whitespace but no thousands separator, and
            // null or empty text also throws.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) throw new InvalidResultException();
            return result;
        }

        private static int decimals(string ScaleName)
        {
            // The cast truncates a fractional DEC toward zero.
            return (int)number(ScaleName, "DEC");
        }

        /// <summary>
        /// Sign, value right-aligned in 8 characters, space, unit: "  12.345 kg".
        /// </summary>
        private static string format(double value, int decimals, string unit)
        {
            // PadLeft never truncates, so a value wider than 8 characters just lengthens the text.
            // The sign is chosen before rounding: -0.0001 with 3 decimals gives "-   0.000 kg".
            return (value < 0 ? "-" : " ") + Math.Abs(value).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(8) + " " + unit;
        }

        /// <summary>
        /// One reading of the scale with its state (OIML limits: overload above Max + 9 e,
        /// underload below -20 e, centre of zero within e/4). Max and e are in the main unit: a gross
        /// in the second unit is brought back to it for them.
        /// </summary>
        private static ScaleReading read(string ScaleName)
        {
            CbScaleCommunication.Scale scale = get(ScaleName);
            string unit = GetMeasureUnit(ScaleName);
            int dec = decimals(ScaleName);
            double gross = number(ScaleName, "GROSS");
            // Example: a gross of 20 shown in the second unit with FACTOR2 2 counts as 10 against
            // Max and e.
            double main = scale.GetValue("UNITSEL") == "2" ? gross / number(ScaleName, "FACTOR2") : gross;
            double division = parse(scale.PARAM_DD);
            ScaleReading r = new ScaleReading();
            r.Net = format(number(ScaleName, "NET"), dec, unit);
            r.Gross = format(gross, dec, unit);
            r.Tare = format(number(ScaleName, "TARE"), dec, unit);
            // Weight mirrors Net, so the displayed weight is always the net string.
            r.Weight = r.Net;
            r.Unit = unit;
            r.StableWeight = scale.GetValue("STABLE") == "1";
            // Example: with e 0.005, centre of zero holds while the gross stays within ±0.00125.
            r.CenterZero = Math.Abs(main) <= division / 4;
            // Example: Max 15 and e 0.005 put overload above 15.045.
            r.OverWeight = main > parse(scale.PARAM_MAX) + 9 * division;
            // Example: with e 0.005, underload starts below -0.1.
            r.InvalidWeight = main < -20 * division;
            r.ConverterFailure = scale.GetValue("ADCERR") == "1";
            // Gates NewMPP and LockValid: stable and free of all three errors; CenterZero does not
            // enter it.
            r.ValidValue = r.StableWeight && !r.OverWeight && !r.InvalidWeight && !r.ConverterFailure;
            return r;
        }
    }

    /// <summary>
    /// One snapshot object behind three read-only views; read fills every property before handing
    /// it out.
    /// </summary>
    internal class ScaleReading : IScaleData, IDisplayData, IScaleStatus
    {
        public string Net { get; set; }

        public string Gross { get; set; }

        public string Tare { get; set; }

        public string Weight { get; set; }

        public string Unit { get; set; }

        public bool StableWeight { get; set; }

        public bool CenterZero { get; set; }

        public bool OverWeight { get; set; }

        public bool ValidValue { get; set; }

        public bool InvalidWeight { get; set; }

        public bool ConverterFailure { get; set; }
    }
}
