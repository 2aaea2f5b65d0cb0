/*
 * Static pass-through for digital-scale queries: each method forwards the scale name, and for
 * GetCellDiagnostic the cell number, to Scale or DigitalScale and returns the result unchanged,
 * with no validation, caching or locking of its own.
 */
using BelneMex;
using System;
using System.Collections.Generic;
using ScaleDefinition;
using MPP;

namespace CbScale
{
    public class DigitalScaleDevice
    {
        public static DigitalScaleStaus GetDigitalScaleStatus(string ScaleName)
        {
            // Status comes from Scale, while the cell queries below all go to DigitalScale.
            return Scale.GetDigitalScaleStatus(ScaleName);
        }

        public static int GetCellNo(String ScaleName)
        {
            return DigitalScale.GetCellNo(ScaleName);
        }

        public static IDCellStatus GetCellDiagnostic(String scale, int cellno)
        {
            return DigitalScale.GetCellDiagnostic(scale, cellno);
        }

        public static List<String> GetCellsWeight(String scale)
        {
            return DigitalScale.GetCellsWeight(scale);
        }

        public static List<CellStatusWord8> GetCellStatus(String scale)
        {
            return DigitalScale.GetCellStatus(scale);
        }
        public static List<String>GetCellsInternalCount(String scale)
        {
            return DigitalScale.GetCellsInternalCount(scale);
        }
    }
}
