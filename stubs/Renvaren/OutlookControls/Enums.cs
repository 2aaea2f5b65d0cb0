// Stand-in for the Renvaren toolkit's OutlookControls enums (outside code, no package serves it).
namespace Renvaren.Controls.OutlookControls
{
    /// <summary>
    /// Placement of a button's text or image, and of a calendar day's text.
    /// </summary>
    public enum Alignment
    {
        Left,
        Center,
        TopCenter,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter
    }

    public enum FillDirection
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Where a shortcut's text stands beside its image.
    /// </summary>
    public enum TextStyle
    {
        Right
    }

    public enum ViewStyle
    {
        VerticalBar
    }
}
