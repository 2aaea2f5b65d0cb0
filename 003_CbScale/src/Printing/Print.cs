/*
 * Builds the weight record used for printing a named scale. GetWeightData rejects unknown names.
 * On a legal instrument it wraps the record that MPP.MPP.NewMPP returns. Otherwise initData locks
 * the scale, reads net and tare through storeWeight, and unlocks. For a summable scale, each
 * summed scale fills one weight slot in list order.
 */
using System;
using System.Collections.Generic;
using ScaleDefinition;

namespace CbScale.Printing
{
    public class Print
    {
        public static IMPPWeight GetWeightData(string ScaleName)
        {
            if (!MPP.Scale.IsValidName(ScaleName))
            {
                throw new Exception.InvalidNameException();
            }

            WeightData val;
            if (MPP.MPP.IsLegalInstrument)
            {
                // If NewMPP returns null, the copy constructor leaves every field at its default
                // and Legal false.
                val = new WeightData(MPP.MPP.NewMPP(ScaleName));
            }
            else
            {
                val = initData(ScaleName);
            }
            return val;
        }

        /// <summary>
        /// Locks the named scale for up to 10000 passed as the wait, reads one or more scales, then
        /// unlocks. If storeWeight throws, the scale is unlocked before the exception propagates.
        /// </summary>
        private static WeightData initData(string ScaleName)
        {
            WeightData Value = new WeightData();

            if (!MPP.Scale.LockValid(ScaleName, 10000))
            {
                throw new Exception.LockException("Valid lock error");
            }

            try
            {
                if (MPP.Scale.GetScaleType(ScaleName) == ScaleType.SUMMABLE)
                {
                    // List order decides which Weight slot each summed scale fills.
                    List<string> list = ScaleDevice.GetSummableScale();
                    string[] array = new string[list.Count];
                    int num = 0;
                    foreach (string item in list)
                    {
                        array[num] = item;
                        num++;
                    }
                    // Only indexes 0 to 3 land in a slot; with six summed scales, Weight1 to
                    // Weight4 are filled and Counter becomes 6.
                    for (int i = 0; i < array.Length; i++)
                    {
                        storeWeight(i, array[i], ref Value);
                    }
                    // Counter also counts names that storeWeight skipped as invalid, whose slots
                    // stay unset.
                    Value.Counter = array.Length;
                }
                else
                {
                    storeWeight(0, ScaleName, ref Value);
                    Value.Counter = 1;
                }
            }
            catch
            {
                // The Unlock result is ignored here so that the original exception is rethrown
                // with its stack intact.
                MPP.Scale.Unlock(ScaleName);
                throw;
            }

            if (!MPP.Scale.Unlock(ScaleName))
            {
                throw new Exception.LockException("Unlock error");
            }
            return Value;
        }

        private static void storeWeight(int Index, string ScaleName, ref WeightData Value)
        {
            // An invalid name is skipped silently, leaving that slot unset instead of failing the
            // whole read.
            if (!MPP.Scale.IsValidName(ScaleName))
            {
                return;
            }

            IScaleData scaleData = MPP.Scale.GetScaleData(ScaleName);
            if (scaleData == null)
            {
                // Thrown inside initData's try block, so the scale is unlocked before this
                // propagates.
                throw new Exception.InvalidResultException();
            }

            MPPWeightInfo mPPWeightInfo = new MPPWeightInfo(ScaleName, scaleData.Net, scaleData.Tare);
            switch (Index)
            {
                case 0:
                    Value.Weight1 = mPPWeightInfo;
                    break;
                case 1:
                    Value.Weight2 = mPPWeightInfo;
                    break;
                case 2:
                    Value.Weight3 = mPPWeightInfo;
                    break;
                case 3:
                    Value.Weight4 = mPPWeightInfo;
                    break;
            }
        }
    }
}
