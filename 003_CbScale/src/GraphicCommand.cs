/*
 * Exposes BelneMex.GraphicCommand's screens under the CbScale namespace, forwarding each call and
 * return value unchanged.
 */
using BelneMex;

namespace CbScale
{
    public class GraphicCommand
    {
        public static void ShowDiagnostic(string scale)
        {
            // The full name is required, because inside this class plain GraphicCommand would
            // resolve to this class and recurse.
            BelneMex.GraphicCommand.ShowDiagnostic(scale);
        }

        public static void ShowDiagnostic(string scale, bool showScales)
        {
            BelneMex.GraphicCommand.ShowDiagnostic(scale, showScales);
        }

        public static void ShowEvents()
        {
            BelneMex.GraphicCommand.ShowEvents();
        }

        public static void ShowMetroMenu()
        {
            BelneMex.GraphicCommand.ShowMetroMenu();
        }

        public static string ShowScaleSelection(string current)
        {
            return BelneMex.GraphicCommand.ShowScaleSelection(current);
        }
    }
}
