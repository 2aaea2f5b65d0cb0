/*
 * Keeps the theme colours in a ColorScheme instance behind the static ColorsSet, whose read-only
 * properties forward to whichever scheme is current. Controls read these properties to colour
 * themselves and subscribe to CurrentColorSetChanged to read them again. Only assigning
 * CurrentColorSet raises that event. Changing a field of the current scheme in place alters later
 * reads but notifies no one.
 */
using System;
using System.Drawing;
using Renvaren.UIElements;

namespace AdvUIControls.Drawing
{
    /// <summary>
    /// The colours of one theme; a new instance holds the default theme.
    /// </summary>
    public class ColorScheme
    {
        /// <summary>
        /// Every field is public and writable; a new instance starts with the values written here.
        /// </summary>
        public Color ButtonBack = Color.WhiteSmoke;
        public Color ButtonForeColor = Color.Black;
        public Color ButtonBackGradientStart = Color.White;
        public Color ButtonBackGradientEnd = Color.LightGray;
        public Color ButtonPressedBack = Color.SteelBlue;
        public Color ButtonPressedForeColor = Color.White;
        public Color ButtonPressedBackGradientStart = Color.LightSteelBlue;
        public Color ButtonPressedBackGradientEnd = Color.SteelBlue;
        public Color CaptionBackColor = Color.Transparent;
        public Color CaptionForeColor = Color.White;
        public Color DataBackColor = Color.White;
        public Color DataForeColor = Color.Black;
        public Color DataSelectedBackColor = Color.SteelBlue;
        public Color DataSelectedForeColor = Color.White;
        public Color WindowBack = Color.SteelBlue;
        public Color WindowBackGradientStart = Color.SteelBlue;
        public Color WindowBackGradientEnd = Color.MidnightBlue;
        /// <summary>
        /// Null in a new scheme, which means no background image.
        /// </summary>
        public Image BackgroundImage;
        public ImageLayout BackgroundImageLayout = ImageLayout.None;
    }

    /// <summary>
    /// The current colour set of the themed controls. Switching it raises CurrentColorSetChanged,
    /// possibly off the UI thread; the controls marshal the change themselves.
    /// </summary>
    public static class ColorsSet
    {
        /// <summary>
        /// Starts with a default scheme, so the getters work before any scheme is assigned.
        /// </summary>
        private static ColorScheme pCurrent = new ColorScheme();

        public static event EventHandler CurrentColorSetChanged;

        public static ColorScheme CurrentColorSet
        {
            get { return pCurrent; }
            set
            {
                // The value must not be null, because every forwarding getter reads a field of it.
                pCurrent = value;
                // The copy keeps a handler removed on another thread, between the check and the
                // call, from leaving the call on null.
                EventHandler handler = CurrentColorSetChanged;
                if (handler != null)
                    handler(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each getter reads pCurrent when it is called, so after a switch it returns the new
        /// scheme's value. A colour a control copied earlier stays as it was until the control
        /// reads it again.
        /// </summary>
        public static Color ButtonBack { get { return pCurrent.ButtonBack; } }
        public static Color ButtonForeColor { get { return pCurrent.ButtonForeColor; } }
        public static Color ButtonBackGradientStart { get { return pCurrent.ButtonBackGradientStart; } }
        public static Color ButtonBackGradientEnd { get { return pCurrent.ButtonBackGradientEnd; } }
        public static Color ButtonPressedBack { get { return pCurrent.ButtonPressedBack; } }
        public static Color ButtonPressedForeColor { get { return pCurrent.ButtonPressedForeColor; } }
        public static Color ButtonPressedBackGradientStart { get { return pCurrent.ButtonPressedBackGradientStart; } }
        public static Color ButtonPressedBackGradientEnd { get { return pCurrent.ButtonPressedBackGradientEnd; } }
        public static Color CaptionBackColor { get { return pCurrent.CaptionBackColor; } }
        public static Color CaptionForeColor { get { return pCurrent.CaptionForeColor; } }
        public static Color DataBackColor { get { return pCurrent.DataBackColor; } }
        public static Color DataForeColor { get { return pCurrent.DataForeColor; } }
        public static Color DataSelectedBackColor { get { return pCurrent.DataSelectedBackColor; } }
        public static Color DataSelectedForeColor { get { return pCurrent.DataSelectedForeColor; } }
        // Transparent means "no window colour": the forms then keep their own background.
        public static Color WindowBack { get { return pCurrent.WindowBack; } }
        public static Color WindowBackGradientStart { get { return pCurrent.WindowBackGradientStart; } }
        public static Color WindowBackGradientEnd { get { return pCurrent.WindowBackGradientEnd; } }
        public static Image BackgroundImage { get { return pCurrent.BackgroundImage; } }
        public static ImageLayout BackgroundImageLayout { get { return pCurrent.BackgroundImageLayout; } }
    }
}
