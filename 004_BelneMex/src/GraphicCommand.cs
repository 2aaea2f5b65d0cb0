using BelneMex.Form.Scale;

namespace BelneMex
{
    /// <summary>
    /// Opens the scale screens (modal). The event log and the metrology menu are PluginCbMpp's.
    /// </summary>
    public class GraphicCommand
    {
        public static void ShowDiagnostic(string scale)
        {
            ShowDiagnostic(scale, false);
        }

        /// <summary>
        /// With showScales the screen lets the user move to another scale.
        /// </summary>
        public static void ShowDiagnostic(string scale, bool showScales)
        {
            using (DiagnosticForm fm = new DiagnosticForm(scale, showScales))
            {
                fm.ShowDialog();
            }
        }

        public static void ShowEvents()
        {
            MPP.GraphicCommand.ShowEventLogger();
        }

        public static void ShowMetroMenu()
        {
            MPP.GraphicCommand.ShowMetroMenu();
        }

        /// <summary>
        /// The scale picked, or current when the screen is cancelled.
        /// </summary>
        public static string ShowScaleSelection(string current)
        {
            using (ScaleSelectionForm fm = new ScaleSelectionForm(current))
            {
                fm.ShowDialog();
                return fm.Selected;
            }
        }
    }
}
