// Stand-in for the Renvaren toolkit's OutlookControls.GradientColor (outside code, no package serves it).
using System.Drawing;

namespace Renvaren.Controls.OutlookControls
{
    /// <summary>
    /// Two-part gradient of a group's background: start/end colours of each half, the split
    /// percentages and the fill direction.
    /// </summary>
    public class GradientColor
    {
        public Color StartColor1;
        public Color EndColor1;
        public Color StartColor2;
        public Color EndColor2;
        public int Percent1;
        public int Percent2;
        public FillDirection FillDirection;

        public GradientColor(Color startColor1, Color endColor1, Color startColor2, Color endColor2, int percent1, int percent2, FillDirection fillDirection)
        {
            StartColor1 = startColor1;
            EndColor1 = endColor1;
            StartColor2 = startColor2;
            EndColor2 = endColor2;
            Percent1 = percent1;
            Percent2 = percent2;
            FillDirection = fillDirection;
        }
    }
}
