using System.Collections.Generic;
using PluginCbMpp;

namespace MPP
{
    class DigitalScale
    {
        /// <summary>
        /// Return the number of cells the scale has
        /// </summary>
        /// <param name="ScaleName">Scale's name</param>
        /// <returns>Scale's cells no</returns>
        public static int GetCellNo(string ScaleName)
        {
            // Every accessor checks the name first, so an unknown scale raises
            // InvalidNameException rather than a dictionary lookup error.
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();

            return ScaleManager.Instance.ScaleListByName[ScaleName].CellsNo;
        }

        /// <summary>
        /// Return the diagnostic of the requested cell
        /// </summary>
        /// <param name="ScaleName">Scale's name</param>
        /// <param name="cellNo">The number of the cell</param>
        /// <returns>Scale's cell diagnostic</returns>
        public static ScaleDefinition.IDCellStatus GetCellDiagnostic(string ScaleName, int cellNo)
        {
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();
            // A cell number above the scale's cell count gives null; zero or negative numbers pass
            // this check and fall to the default case.
            if (cellNo > ScaleManager.Instance.ScaleListByName[ScaleName].CellsNo) return null;

            // Diagnostics exist for cells 1 to 12 only, so any higher cell number returns null
            // even if CellsNo is larger.
            switch (cellNo)
            {
                case 1: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell1Diagnostics;
                case 2: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell2Diagnostics;
                case 3: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell3Diagnostics;
                case 4: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell4Diagnostics;
                case 5: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell5Diagnostics;
                case 6: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell6Diagnostics;
                case 7: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell7Diagnostics;
                case 8: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell8Diagnostics;
                case 9: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell9Diagnostics;
                case 10: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell10Diagnostics;
                case 11: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell11Diagnostics;
                case 12: return ScaleManager.Instance.ScaleListByName[ScaleName].Cell12Diagnostics;
                default: return null;
            }
        }

        /// <summary>
        /// Return the weigth of cells
        /// </summary>
        /// <param name="ScaleName">Scale's name</param>
        /// <returns>Scale's cell weight</returns>
        public static List<string> GetCellsWeight(string ScaleName)
        {
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();

            // Returns the scale's own list instance, so changes made by a caller reach the scale
            // object.
            return ScaleManager.Instance.ScaleListByName[ScaleName].CellsWeight;
        }

        /// <summary>
        /// Return the internal count of cells
        /// </summary>
        /// <param name="ScaleName">Scale's name</param>
        /// <returns>Scale's cell internal count</returns>
        public static List<string> GetCellsInternalCount(string ScaleName)
        {
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();

            return ScaleManager.Instance.ScaleListByName[ScaleName].CellsInternalCount;
        }

        /// <summary>
        /// Return the status of cells
        /// </summary>
        /// <param name="ScaleName">Scale's name</param>
        /// <returns>Scale's cell status</returns>
        public static List<ScaleDefinition.CellStatusWord8> GetCellStatus(string ScaleName)
        {
            if (!Scale.IsValidName(ScaleName)) throw new InvalidNameException();

            return ScaleManager.Instance.ScaleListByName[ScaleName].CellStatus;
        }

    }
}
