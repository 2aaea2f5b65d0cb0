// Stand-in for the Renvaren toolkit (outside code): Renvaren.Drawing enums.
using System;

namespace Renvaren.Drawing
{
    public enum Alignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        // Other names the designers use for the middle row.
        Left = MiddleLeft,
        LeftCenter = MiddleLeft,
        CenterLeft = MiddleLeft,
        Center = MiddleCenter,
        CenterRight = MiddleRight
    }

    [Flags]
    public enum RoundedCornerStyles
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Left = TopLeft | BottomLeft,
        Right = TopRight | BottomRight,
        All = Left | Right
    }

    [Flags]
    public enum DrawStringOptions
    {
        None = 0,
        NoWrap = 1,
        NoClip = 2,
        RightToLeft = 4
    }

    public enum FillDirection
    {
        Vertical,
        LeftRight
    }
}
