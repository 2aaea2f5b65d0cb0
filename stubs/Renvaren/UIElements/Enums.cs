// Stand-in for the Renvaren toolkit (outside code, no package serves it): Renvaren.UIElements enums, delegates and event args.
using System;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Horizontal placement in the layout slot; Left and Right together (Stretch, Fill) fill it.
    /// </summary>
    [Flags]
    public enum HAlignment
    {
        Left = 1,
        Right = 2,
        Center = 4,
        Stretch = Left | Right,
        Fill = Left | Right
    }

    /// <summary>
    /// Vertical placement in the layout slot; Top and Bottom together (Stretch, Fill) fill it.
    /// </summary>
    [Flags]
    public enum VAlignment
    {
        Top = 1,
        Bottom = 2,
        Center = 4,
        Near = Top,
        Stretch = Top | Bottom,
        Fill = Top | Bottom
    }

    /// <summary>
    /// Pixel lines are fixed; every other kind shares the rest in proportion to its value.
    /// </summary>
    public enum GridLineValueType
    {
        Pixel,
        Star,
        Percent,
        Percentage,
        Proportional,
        Relative,
        Weight
    }

    public enum ScrollDirection
    {
        None,
        Vertical
    }

    public enum BounceMode
    {
        None
    }

    public enum DropDownPosition
    {
        DropDown
    }

    public enum ImageLayout
    {
        None,
        Center
    }

    public enum ImageSizeMode
    {
        AutoFit
    }

    public enum TextImageRelation
    {
        Overlay,
        ImageBeforeText,
        ImageAboveText
    }

    /// <summary>
    /// What a text box button does when pressed.
    /// </summary>
    public enum TextBoxAction
    {
        Clear,
        ClearText,
        ClearTextBox,
        HideKeyboard,
        ToggleKeyboard
    }

    /// <summary>
    /// The glyph a text box button shows: a cross for the clearing ones, a keyboard for the others.
    /// </summary>
    public enum StateIcon
    {
        Clear,
        Gray,
        Move,
        Remove,
        Icon2,
        KeyboardOn
    }

    /// <summary>
    /// When a text box button is shown: always (Auto), while the box has text, or while it has
    /// the focus.
    /// </summary>
    public enum UITextBoxButtonVisibleMode
    {
        Auto,
        NotEmpty,
        WhenNotEmpty,
        TextLength,
        Focusable,
        WhenFocused
    }

    public delegate void UIMouseEventHandler(object sender, UIMouseEventArgs e);

    /// <summary>
    /// A press or release at X, Y of the element.
    /// </summary>
    public class UIMouseEventArgs : EventArgs
    {
        private int pX;
        private int pY;

        public UIMouseEventArgs(int x, int y)
        {
            pX = x;
            pY = y;
        }

        public int X { get { return pX; } }
        public int Y { get { return pY; } }
    }

    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);

    public class SelectedIndexChangedEventArgs : EventArgs
    {
        private int pSelectedIndex;

        public SelectedIndexChangedEventArgs(int selectedIndex)
        {
            pSelectedIndex = selectedIndex;
        }

        public int SelectedIndex { get { return pSelectedIndex; } }
    }
}
