/*
 * Implements a text box that draws all of its own text, selection, caret, border and embedded
 * buttons on a plain Control, rather than hosting a native edit box. Keyboard and mouse handlers
 * turn input into calls to Select, Paste, Delete and Backspace. These change Text and the
 * selection fields, and EnsureSelection clamps every new selection. OnPaint draws the cached
 * background (fill, image, buttons, shadow, border), takes the text rectangle from DrawButtons,
 * then draws single-line or multi-line text and the blinking caret. Painting stores the text
 * rectangle and ScrollToCaret maintains the scroll offset, and hit-testing and line navigation
 * both read them. Before the first paint, those helpers return early or fall back to index 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

using Renvaren.Drawing;

namespace Renvaren.Controls.CommonControls
{
	/// <summary>
	/// Keeps Text as the only store of content; the selection, the scroll offset and the per-paint
	/// layout rectangle are recomputed from it by the helpers below.
	/// </summary>
	public class TouchTextBox : Control
	{
		/// <summary>
		/// Static, so the line break that Enter inserts is shared by every instance; Paste compares
		/// against it to decide right-to-left caret placement.
		/// </summary>
		static string m_newLine = Environment.NewLine;

		/// <summary>
		/// The last factor applied by ScaleControl. A call with the same factor leaves pixel sizes
		/// untouched, so repeated scaling does not compound.
		/// </summary>
		SizeF m_scaleFactor = new SizeF(1.0f, 1.0f);
		/// <summary>
		/// Holds four margins rather than a rectangle: X is left, Y is top, Width is right and
		/// Height is bottom, as TextBoxMargin reads them.
		/// </summary>
		Rectangle m_textBoxMargin;

		int m_borderSize = 1;
		RenvarenBorderStyle m_borderStyle = RenvarenBorderStyle.FixedSingle;
		Color m_borderColor = SystemColors.WindowFrame;
		int m_borderCornerSize = 10;
		bool m_borderShadow = true;
		Color m_disabledForeColor = SystemColors.GrayText;

		Color m_lastBackColor = Color.Empty;
		Image m_backgroundImage = null;
		/// <summary>
		/// When true, DrawBackground rebuilds the cached background instead of copying the previous
		/// image.
		/// </summary>
		bool m_backgroundDirty = true;
		double m_backgroundOpacity = 1;
		Rectangle m_lastBackgroundBounds = Rectangle.Empty;

		/// <summary>
		/// The parent seen at the last OnParentChanged, kept so the BackgroundInvalidated
		/// subscription can be removed from it when the parent changes.
		/// </summary>
		Control m_parent = null;
		/// <summary>
		/// Created once so that the same delegate instance is added to and removed from each
		/// parent.
		/// </summary>
		EventHandler m_parentBackgroundInvalidated = null;
		Timer m_caretTimer;
		bool m_caretVisible = false;
		Color m_caretColor = SystemColors.WindowText;
		int m_caretWidth = 2;
		/// <summary>
		/// Selection anchor. The caret sits at m_selStart + m_selLength, and the length is negative
		/// when the selection extends left of the anchor. For example, start 5 with length -3
		/// selects characters 2 to 4 and puts the caret at 2.
		/// </summary>
		int m_selStart = 0;
		int m_selLength = 0;
		bool m_hideSelection = true;
		TouchTextBoxSelectionMode m_textSelectionMode = TouchTextBoxSelectionMode.Always;
		Color m_selectedBackColor = SystemColors.Highlight;
		Color m_selectedForeColor = SystemColors.HighlightText;
		string m_defaultText = null;
		TouchTextBoxDefaultTextVisibleMode m_defaultTextVisibleMode = TouchTextBoxDefaultTextVisibleMode.UnlessFocused;
		Color m_defaultTextColor = SystemColors.GrayText;
		Font m_defaultTextFont;
		bool m_rightToLeft = false;
		HorizontalAlignment m_textAlign = HorizontalAlignment.Left;
		/// <summary>
		/// A value of '\0' means the text is shown unmasked.
		/// </summary>
		char m_passwordChar = '\0';
		bool m_readOnly = false;
		/// <summary>
		/// Only Paste enforces this limit, and it treats values of zero or less as 32767; assigning
		/// Text directly is not limited.
		/// </summary>
		int m_maxLength = 32767;
		bool m_multiline = false;
		bool m_wordWrap = true;
		TouchTextBoxCharacterCasing m_characterCasing = TouchTextBoxCharacterCasing.Normal;
		bool m_acceptsReturn = true;
		/// <summary>
		/// The area text was last drawn into, written by OnPaint. It stays empty until the first
		/// paint, and hit-testing, scrolling and multiline key handling all return early or use 0
		/// while it is empty.
		/// </summary>
		Rectangle m_textDisplayRectangle = Rectangle.Empty;
		/// <summary>
		/// Offset added to the drawn text position. ScrollToCaret moves it negative to bring an
		/// off-screen caret into view.
		/// </summary>
		Point m_textScrollPosition = Point.Empty;
		TouchTextBoxButtonCollection m_buttons;
		TouchTextBoxButton m_acceptButton = null;
		/// <summary>
		/// The embedded button under the pointer at mouse down, with its bounds. Moves and the
		/// release are routed to it until OnMouseUp clears it.
		/// </summary>
		TouchTextBoxButton m_pressedButton;
		Rectangle m_pressedButtonBounds;
		int m_buttonSpace = 5;
		int m_buttonTextSpace = 5;

		public static string NewLine
		{
			get { return m_newLine; }
			set { m_newLine = value; }
		}

		/// <summary>
		/// SetStyle, DoubleBuffered and Cursor are reached through reflection by name and skipped
		/// on Windows CE, so the control builds against a framework where those members may be
		/// absent.
		/// </summary>
		public TouchTextBox()
		{
			// switch on double buffering
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				Type type = GetType();
				if (type != null)
				{
					System.Reflection.MethodInfo mi = type.GetMethod("SetStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
					if (mi != null)
						mi.Invoke(this, new object[] { ControlStyles.SupportsTransparentBackColor, true });

					System.Reflection.PropertyInfo pi = type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, typeof(bool), new Type[] { }, null);
					if (pi != null)
						pi.SetValue(this, true, null);

				}
			}

			BackColor = SystemColors.Window;

			// Default margins are 5 px left, 2 px top, 5 px right and 2 px bottom.
			m_textBoxMargin = new Rectangle(5, 2, 5, 2);

			// Create and set up caret timer
			m_caretTimer = new Timer();
			m_caretTimer.Enabled = false;
			// Each 500 ms tick flips caret visibility, so the caret blinks on and off every half
			// second while the timer runs.
			m_caretTimer.Interval = 500;
			m_caretTimer.Tick += new EventHandler(CaretTimerTick);

			// Disable caretVisible until you get focus
			m_caretVisible = false;

			// create a default button collection
			m_buttons = new TouchTextBoxButtonCollection();
			// Buttons are painted into the cached background, so any insert, remove, clear or
			// property change must mark that background dirty.
			m_buttons.Inserted += new TouchTextBoxButtonEventHandler(ButtonsChanged);
			m_buttons.Removed += new TouchTextBoxButtonEventHandler(ButtonsChanged);
			m_buttons.Cleared += new TouchTextBoxButtonEventHandler(ButtonsChanged);
			m_buttons.Changed += new TouchTextBoxButtonEventHandler(ButtonsChanged);
			m_buttons.Click += new TouchTextBoxButtonEventHandler(ButtonsClick);


			// set default fonts
			m_defaultTextFont = new Font(Font.Name, Font.Size, FontStyle.Italic);


			// set cursor to IBeam
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				// The IBeam cursor is read from the static Cursors property via reflection; if
				// either the property or the value is missing, the default cursor is kept.
				System.Reflection.PropertyInfo p = typeof(Cursors).GetProperty("IBeam", typeof(Cursor), new Type[] { });
				if (p != null)
				{
					object o = p.GetValue(null, null);
					if (o != null)
					{
						p = GetType().GetProperty("Cursor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, typeof(Cursor), new Type[] { }, null);
						if (p != null)
							p.SetValue(this, o, null);
					}
				}
			}
			// Setting Size last means the size is applied after all fields are initialised.
			Size = new Size(100, 20);
		}

		#region Dispose on Control
		/// <summary>
		/// Insert cleanup
		/// </summary>
		/// <param name="disposing">Indicates whether the object is being disposed or finalized. (true = disposing, false = finalizing)</param>
		protected override void Dispose(bool disposing)
		{
			// Detaches from the button collection with fresh delegate instances; delegate equality
			// is by target and method, so these removals match the handlers added in the
			// constructor.
			if (disposing)
			{
				if (m_buttons != null)
				{
					m_buttons.Inserted -= new TouchTextBoxButtonEventHandler(ButtonsChanged);
					m_buttons.Removed -= new TouchTextBoxButtonEventHandler(ButtonsChanged);
					m_buttons.Cleared -= new TouchTextBoxButtonEventHandler(ButtonsChanged);
					m_buttons.Changed -= new TouchTextBoxButtonEventHandler(ButtonsChanged);
					m_buttons.Click -= new TouchTextBoxButtonEventHandler(ButtonsClick);
					m_buttons.Clear();
				}
			}
			m_buttons = null;
			m_parent = null;
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Scales pixel-based sizes by the form's scale factor and truncates the results to int.
		/// For example, a factor of 1.5 turns border 1 into 1, corner 10 into 15, caret 2 into 3
		/// and margins (5,2,5,2) into (7,3,7,3).
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);
			if (m_scaleFactor != factor)
			{
				// The getters return the current fields, so each size is scaled from its present
				// value, not from a stored original.
				m_borderSize = (int)(BorderSize * factor.Width);
				if (m_borderSize < 1)
					m_borderSize = 1; // Cannot be scaled down to zero
				m_borderCornerSize = (int)(BorderCornerSize * factor.Width);
				m_caretWidth = (int)(CaretWidth * factor.Width);
				m_buttonSpace = (int)(ButtonSpace * factor.Width);
				m_buttonTextSpace = (int)(ButtonTextSpace * factor.Width);
				m_textBoxMargin = new Rectangle((int)(ContentMargin.X * factor.Width), (int)(ContentMargin.Y * factor.Height), (int)(ContentMargin.Width * factor.Width), (int)(ContentMargin.Height * factor.Height));
				// The buttons scale their own sizes, which keeps their layout in step with the
				// scaled margins.
				m_buttons.Scale(factor);	//this must go before setting of m_scaleFactor
			}
			// Stored even when unchanged, so the next call compares against the most recent
			// factor.
			m_scaleFactor = factor;
		}

		/// <summary>
		/// The border belongs to the cached background, so a change goes through SetBackgroundDirty
		/// rather than a plain Invalidate.
		/// </summary>
		[Category("Appearance"), DefaultValue(RenvarenBorderStyle.FixedSingle), Description("The type of border to draw around the control")]
		public RenvarenBorderStyle BorderStyle
		{
			get { return m_borderStyle; }
			set
			{
				if (m_borderStyle != value)
				{
					m_borderStyle = value;
					SetBackgroundDirty();
				}
			}
		}

		/// <summary>
		/// ShouldSerializeX and ResetX follow the WinForms designer convention of persisting a
		/// property only when it differs from its default.
		/// </summary>
		protected virtual bool ShouldSerializeBorderStyle()
		{
			return BorderStyle != RenvarenBorderStyle.FixedSingle;
		}

		public virtual void ResetBorderStyle()
		{
			BorderStyle = RenvarenBorderStyle.FixedSingle;
		}

		[Category("Appearance"), DefaultValue(1), Description("The width of the border drawn around the control")]
		public int BorderSize
		{
			get { return m_borderSize; }
			// The clamp to 1 runs after the inequality test, so setting 0 when the size is already
			// 1 changes nothing and does not repaint.
			set
			{
				if (m_borderSize != value)
				{
					if (value < 1) value = 1;
					m_borderSize = value;

					SetBackgroundDirty();

				}
			}
		}

		[Category("Appearance"), DefaultValue(typeof(Color), "WindowFrame"), Description("The border color of the control")]
		public Color BorderColor
		{
			get { return m_borderColor; }
			set
			{
				if (m_borderColor != value)
				{
					// An empty color falls back to WindowFrame, so the border always has a
					// concrete color.
					if (value.IsEmpty) value = SystemColors.WindowFrame;
					m_borderColor = value;

					SetBackgroundDirty();
				}
			}
		}

		[Category("Appearance"), DefaultValue(10), Description("The corner size for border")]
		public int BorderCornerSize
		{
			get { return m_borderCornerSize; }
			set
			{
				if (m_borderCornerSize != value)
				{
					// Negative values become 0; DrawBackground also limits the corner to half of
					// the smaller side at draw time.
					if (value < 0) value = 0;
					m_borderCornerSize = value;

					SetBackgroundDirty();
				}
			}
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates if there is a shadow for the border")]
		public bool BorderShadow
		{
			get { return m_borderShadow; }
			set
			{
				if (m_borderShadow != value)
				{
					m_borderShadow = value;

					SetBackgroundDirty();
				}
			}
		}

		[Category("Appearance"), DefaultValue(typeof(Color), "GrayText"), Description("The foreground color of the control when it is disabled")]
		public Color DisabledForeColor
		{
			get { return m_disabledForeColor; }
			set
			{
				if (m_disabledForeColor != value)
				{
					if (value.IsEmpty) value = SystemColors.GrayText;
					m_disabledForeColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(1d), Description("The opacity of background")]
		public double BackgroundOpacity
		{
			get { return m_backgroundOpacity; }
			set
			{
				// Clamped to the range 0 to 1. DrawBackground converts it to an alpha byte, so 0.5
				// becomes 127.
				if (m_backgroundOpacity != value)
				{
					if (value > 1) value = 1;
					if (value < 0) value = 0;

					m_backgroundOpacity = value;
					SetBackgroundDirty();
				}
			}
		}

		[Category("Appearance"), DefaultValue(null), Description("The background image of the control")]
		public Image BackgroundImage
		{
			get { return m_backgroundImage; }
			set
			{
				if (m_backgroundImage != value)
				{
					m_backgroundImage = value;
					SetBackgroundDirty();
				}
			}
		}

		protected virtual bool ShouldSerializeBackgroundImage()
		{
			return m_backgroundImage != null;
		}

		protected virtual void ResetBackgroundImage()
		{
			BackgroundImage = null;
		}

		/// <summary>
		/// Hides Control.RightToLeft with a plain bool. It swaps Delete and Backspace, anchors
		/// pasted selections at their end and is passed to text wrapping, but setting it does not
		/// repaint.
		/// </summary>
		[Browsable(false)]
		public bool RightToLeft
		{
			get { return m_rightToLeft; }
			set
			{
				if (m_rightToLeft != value)
				{
					m_rightToLeft = value;
				}
			}
		}

		[Browsable(false), DefaultValue(0), Description("The starting point of text selected in the text box. If nothing is selected, returns the insertion point")]
		public int SelectionStart
		{
			get { return m_selStart; }
			// Keeps the current length and goes through Select, so an out-of-range start is
			// clamped.
			set { Select(value, SelectionLength); }
		}

		[Browsable(false), DefaultValue(0), Description("The number of characters selected in the text box. The value is positive if the caret is at the start of the selection")]
		public int SelectionLength
		{
			get { return m_selLength; }
			set { Select(SelectionStart, value); }
		}

		[Browsable(false), DefaultValue(0), Description("The physically leftmost point of text selected in the textbox. If nothing is selected, returns the insertion point")]
		public int RealSelectionStart
		{
			// The leftmost selected index. For example, start 5 with length -3 gives 2.
			get { return SelectionStart + (SelectionLength < 0 ? SelectionLength : 0); }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("RealSelectionStart", string.Format("Value of '{0}' is not valid for 'RealSelectionStart'", value));
				// Rebuilds the selection as forward-running from the new leftmost point, keeping
				// its absolute length.
				Select(value, RealSelectionLength);
			}
		}



		[Browsable(false), DefaultValue(0), Description("The number of characters selected in the text box")]
		public int RealSelectionLength
		{
			get { return Math.Abs(SelectionLength); }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("RealSelectionLength", string.Format("Value of '{0}' is not valid for 'RealSelectionLength'", value));
				// Normalises to a forward selection. For example, start 5 with length -3 followed
				// by setting 4 calls Select(2, 4).
				Select(RealSelectionStart, Math.Abs(value));
			}
		}

		[Browsable(false), Description("A string that represents the currently selected text in the text box")]
		public string SelectedText
		{
			get
			{
				// Converts a possibly negative length into a leftmost start plus a positive count
				// before taking the substring.
				int selLength = Math.Abs(SelectionLength);
				if (selLength > 0)
				{
					int selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0); ;
					return Text.Substring(selStart, selLength);
				}
				else
					return string.Empty;
			}
			// Replaces the selection with the value and leaves the inserted text selected.
			set { Paste(value, true); }
		}

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether the selected text in the text box control remains highlighted when the text box control loses focus")]
		public bool HideSelection
		{
			get { return m_hideSelection; }
			set
			{
				if (m_hideSelection != value)
				{
					m_hideSelection = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(typeof(Color), "Highlight"), Description("The background color of the selected portion of the text box")]
		public Color SelectedBackColor
		{
			get { return m_selectedBackColor; }
			set
			{
				if (m_selectedBackColor != value)
				{
					if (value.IsEmpty) value = SystemColors.Highlight;
					m_selectedBackColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(typeof(Color), "HighlightText"), Description("The text color of the selected portion of the text box")]
		public Color SelectedForeColor
		{
			get { return m_selectedForeColor; }
			set
			{
				if (m_selectedForeColor != value)
				{
					if (value.IsEmpty) value = SystemColors.HighlightText;
					m_selectedForeColor = value;
					Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Appearance"), DefaultValue(""), Description("The currently selected text in the control")]
		public override string Text
		{
			// The setter stores null for empty text, so the getter maps null back to an empty
			// string.
			get { return (base.Text) ?? string.Empty; }
			set
			{
				// Empty input clears the text. Otherwise the casing filter runs first, and the
				// Numeric filter can reject the whole string, which leaves the old text in place.
				// Line breaks are stripped when not multiline, and the selection is clamped
				// against the new text before base.Text is replaced.
				if (base.Text != value)
				{
					// nothing
					if (string.IsNullOrEmpty(value))
					{
						// The selection is clamped to the empty string first so it never points
						// past the end of the new text.
						EnsureSelection(string.Empty, SelectionStart, SelectionLength);
						base.Text = null;
					}
					else
					{
						// apply applicable filters
						value = ApplyCharacterCasing(value);

						if (!string.IsNullOrEmpty(value))
						{
							// removing special characters
							if (!Multiline)
								value = value.Replace("\r", "").Replace("\n", "");

							EnsureSelection(value, SelectionStart, SelectionLength);
							base.Text = value;
						}
					}
					Invalidate();
				}
			}
		}

		[Browsable(false)]
		protected virtual string DisplayText
		{
			get
			{
				// Returns the string that is drawn. It is Text itself, or a mask of the same
				// length, so character indices in DisplayText match those in Text. For example,
				// "ab\r\ncd" with '*' becomes "**\r\n**" when multiline and "******" when not.
				char c = PasswordChar;
				if (Multiline && c != 0)
				{
					// need to maintain password char at original position to calculate char position in multiline control in DrawCaret()

					StringBuilder sb = new StringBuilder();
					string text = Text;
					for (int i = 0; i < text.Length; i++)
					{
						char current = text[i];
						if (current == '\n' || current == '\r')
							sb.Append(current);
						else
							sb.Append(c);
					}
					return sb.ToString();
				}
				if (c != 0)
					return new string(c, Text.Length);

				return Text;
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Description("The default text to draw")]
		public virtual string DefaultText
		{
			get { return m_defaultText ?? string.Empty; }
			set
			{
				if (m_defaultText != value)
				{
					// Line breaks are removed because the placeholder is drawn on one line; an
					// empty value is stored as null.
					value = string.IsNullOrEmpty(value) ? null : value.Replace("\r", "").Replace("\n", "");
					m_defaultText = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(TouchTextBoxDefaultTextVisibleMode.UnlessFocused), Description("Indicates if to show default text in normal state, unless focused, or unless text is inputted")]
		public TouchTextBoxDefaultTextVisibleMode DefaultTextVisibleMode
		{
			get { return m_defaultTextVisibleMode; }
			set
			{
				if (m_defaultTextVisibleMode != value)
				{
					m_defaultTextVisibleMode = value;
					Invalidate();
				}
			}
		}

		protected virtual bool ShouldSerializeDefaultTextVisibleMode()
		{
			return DefaultTextVisibleMode != TouchTextBoxDefaultTextVisibleMode.UnlessFocused;
		}

		public virtual void ResetDefaultTextVisibleMode()
		{
			DefaultTextVisibleMode = TouchTextBoxDefaultTextVisibleMode.UnlessFocused;
		}

		[Category("Appearance"), DefaultValue("GrayText"), Description("The default text color of the control")]
		public Color DefaultTextColor
		{
			get { return m_defaultTextColor; }
			set
			{
				if (m_defaultTextColor != value)
				{
					if (value.IsEmpty) value = SystemColors.GrayText;
					m_defaultTextColor = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), Description("The font that is applied to the default text")]
		public Font DefaultTextFont
		{
			get { return m_defaultTextFont; }
			set
			{
				if (m_defaultTextFont != value)
				{
					if (value == null)
						value = new Font(Font.Name, Font.Size, FontStyle.Italic);
					m_defaultTextFont = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(2), Description("The width of the caret")]
		public int CaretWidth
		{
			get { return m_caretWidth; }
			// No repaint is triggered; the new width shows from the next caret draw.
			set { m_caretWidth = value; }
		}

		[Category("Appearance"), Description("The color of the caret")]
		public Color CaretColor
		{
			get { return m_caretColor; }
			set { m_caretColor = value; }
		}

		[Category("Behavior"), DefaultValue(false), Description("Indicates if this is a multiline text box")]
		public bool Multiline
		{
			get { return m_multiline; }
			set
			{
				if (m_multiline != value)
				{
					m_multiline = value;
					Invalidate();
				}
			}
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates if the text box should wrap words. This is valid only if Multiline='true'")]
		public bool WordWrap
		{
			get { return m_wordWrap; }
			set
			{
				if (m_wordWrap != value)
				{
					m_wordWrap = value;
					// Wrapping changes how horizontal scroll is computed (with WordWrap the
					// multiline X offset is reset to 0), so the scroll is recalculated before the
					// repaint.
					ScrollToCaret();
					Invalidate();
				}
			}
		}

		[Category("Behavior"), DefaultValue(HorizontalAlignment.Left), Description("Text alignment in the text box")]
		public HorizontalAlignment TextAlign
		{
			get { return m_textAlign; }
			set
			{
				if (m_textAlign != value)
				{
					m_textAlign = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior"), DefaultValue('\0'), Description("Indicates the character to display in all characters typed in the text box control. The control does not automatically check the user's input, so entered characters are always echoed back")]
		public char PasswordChar
		{
			get { return m_passwordChar; }
			set
			{
				if (m_passwordChar != value)
				{
					m_passwordChar = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior"), DefaultValue(false), Description("Indicates if the text is read only and cannot be edited")]
		public bool ReadOnly
		{
			get { return m_readOnly; }
			set
			{
				if (m_readOnly != value)
				{
					m_readOnly = value;
				}
			}
		}

		[Category("Behavior"), DefaultValue(32767), Description("Maximal allowed text length")]
		public int MaxLength
		{
			get { return m_maxLength; }
			set
			{
				if (m_maxLength != value)
				{
					m_maxLength = value;
				}
			}
		}

		[Category("Behavior"), DefaultValue(TouchTextBoxCharacterCasing.Normal), Description("Indicates if the text box should display upper case, lower case, or only numeric characters")]
		public TouchTextBoxCharacterCasing CharacterCasing
		{
			get { return m_characterCasing; }
			set
			{
				if (m_characterCasing != value)
				{
					m_characterCasing = value;
					// Reapplies the filter to the current text. Switching to Numeric while the
					// text holds a non-number character makes the filter return null, which clears
					// the text.
					Text = ApplyCharacterCasing(Text);
				}
			}
		}

		protected virtual bool ShouldSerializeCharacterCasing()
		{
			return CharacterCasing != TouchTextBoxCharacterCasing.Normal;
		}

		protected virtual void ResetCharacterCasing()
		{
			CharacterCasing = TouchTextBoxCharacterCasing.Normal;
		}

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether pressing Enter within a multiline text box control creates a new line (with Ctrl+Enter AcceptButton is processed and vice versa)")]
		public bool AcceptsReturn
		{
			get { return m_acceptsReturn; }
			set
			{
				if (m_acceptsReturn != value)
				{
					m_acceptsReturn = value;
				}
			}
		}

		[Category("Behavior"), Description("Determines collection of buttons")]
		public TouchTextBoxButtonCollection Buttons
		{
			get { return m_buttons; }
		}

		[Category("Layout"), DefaultValue(5), Description("The space betweeen individual buttons (starting from left)")]
		public int ButtonSpace
		{
			get { return m_buttonSpace; }
			set
			{
				if (m_buttonSpace != value)
				{
					// The gap after each button. Changing it moves the buttons in the cached
					// background, so the background is marked dirty.
					if (value < 0) value = 0;
					m_buttonSpace = value;
					SetBackgroundDirty();
				}
			}
		}

		[Category("Layout"), DefaultValue(5), Description("The space between the buttons on the left and the right margin")]
		public int ButtonTextSpace
		{
			get { return m_buttonTextSpace; }
			set
			{
				if (m_buttonTextSpace != value)
				{
					// The gap between the button group and the text; DrawButtons uses it in place
					// of the last ButtonSpace.
					if (value < 0) value = 0;
					m_buttonTextSpace = value;
					SetBackgroundDirty();
				}
			}
		}

		[Category("Behavior"), Description("The button associated with \"Ctrl+Enter\"")]
		public TouchTextBoxButton AcceptButton
		{
			get { return m_acceptButton; }
			set
			{
				if (m_acceptButton != value)
				{
					m_acceptButton = value;
				}
			}
		}

		protected virtual bool ShouldSerializeAcceptButton()
		{
			return AcceptButton != null;
		}

		public virtual void ResetAcceptButton()
		{
			AcceptButton = null;
		}

		/// <summary>
		/// Uses the same layout as m_textBoxMargin: X, Y, Width and Height are the left, top, right
		/// and bottom margins.
		/// </summary>
		[Category("Behavior"), Description("The button associated with \"Ctrl+Enter\"")]
		public Rectangle ContentMargin
		{
			get { return m_textBoxMargin; }
			set
			{
				if (m_textBoxMargin != value)
				{
					m_textBoxMargin = value;
					SetBackgroundDirty();
				}
			}
		}

		[Category("Behavior"), DefaultValue(TouchTextBoxSelectionMode.Always), Description("Determines if the text box should always select some text, or only if moved for some characters (this mode doesn't affect KeyDown event)")]
		public TouchTextBoxSelectionMode TextSelectionMode
		{
			get { return m_textSelectionMode; }
			set
			{
				if (m_textSelectionMode != value)
				{
					m_textSelectionMode = value;
				}
			}
		}

		protected virtual bool ShouldSerializeTextSelectionMode()
		{
			return TextSelectionMode != TouchTextBoxSelectionMode.Always;
		}

		public virtual void ResetAcceptTextSelectionMode()
		{
			TextSelectionMode = TouchTextBoxSelectionMode.Always;
		}

		private Rectangle TextBoxMargin
		{
			get
			{
				// With BorderStyle None the border width is ignored. For example, a 100x20 control
				// with margins (5,2,5,2) and a border of 1 gives the rectangle (6,3,88,14).
				int borderSize = BorderStyle == RenvarenBorderStyle.None ? 0 : m_borderSize;
				Rectangle margin = new Rectangle(
					m_textBoxMargin.X + borderSize, m_textBoxMargin.Y + borderSize,
					Width - m_textBoxMargin.X - m_textBoxMargin.Width - 2 * borderSize, Height - m_textBoxMargin.Y - m_textBoxMargin.Height - 2 * borderSize);
				return margin;
			}
		}

		/// <summary>
		/// The client rectangle shrunk by the border on every side; the background image is
		/// stretched into this area.
		/// </summary>
		private Rectangle ClientArea
		{
			get
			{
				Rectangle rect = ClientRectangle;
				if (BorderStyle != RenvarenBorderStyle.None)
				{
					rect.Inflate(-m_borderSize, -m_borderSize);
				}

				return rect;
			}
		}


		/// <summary>
		/// Goes through Select, so the caret ends at the text end with the whole text selected.
		/// </summary>
		public void SelectAll()
		{
			Select(0, Text.Length);
		}

		/// <summary>
		/// Clamps the request with EnsureSelection and repaints only when the selection actually
		/// changed.
		/// </summary>
		public void Select(int selStart, int selLength)
		{
			if (EnsureSelection(Text, selStart, selLength))
			{
				if (Focused)
				{
					m_caretVisible = true;
					// Turning the timer off and on restarts its interval, so the caret stays solid
					// for a full half second after a move.
					m_caretTimer.Enabled = false;
					m_caretTimer.Enabled = true;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Pastes the content of clipboard into the control
		/// </summary>
		public void Paste()
		{
			// Only string clipboard content is pasted; other formats are ignored.
			IDataObject data = Clipboard.GetDataObject();
			if (data != null && data.GetDataPresent(typeof(string)))
			{
				Paste(Convert.ToString(data.GetData(typeof(string))));
			}
		}

		public void Paste(string str)
		{
			Paste(str, false);
		}

		/// <summary>
		/// Deletes any selection, filters the string and inserts as much as MaxLength allows at the
		/// leftmost selection point. For example, with Text "abcd", the caret at 2 and MaxLength 5,
		/// pasting "xyz" inserts only "x" to give "abxcd" and puts the caret at 3.
		/// </summary>
		public void Paste(string str, bool selectStr)
		{
			// delete selected text
			if (Math.Abs(SelectionLength) > 0)
				Delete();

			// apply character casing filter
			str = ApplyCharacterCasing(str);

			// The selection has already been deleted at this point, so input the filter rejects
			// still removes the selected text.
			if (string.IsNullOrEmpty(str))
				return;

			int selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0); ;
			// A MaxLength of zero or less falls back to 32767.
			int maxLength = MaxLength > 0 ? MaxLength : 32767;
			if (Text.Length < maxLength)
			{
				int length = maxLength - Text.Length;
				length = length < str.Length ? length : str.Length;
				// Goes through the Text setter, so line breaks are stripped again for single-line
				// boxes and the selection is clamped against the longer string.
				Text = Text.Insert(selStart, str.Substring(0, length));
				// In right-to-left mode the selection is anchored after the inserted text with a
				// negative length, which leaves the caret on its left side. Inserting NewLine
				// keeps the left-to-right placement.
				if (RightToLeft && !string.Equals(str, NewLine))
					Select(selStart + (selectStr ? length : 0), selectStr ? -length : 0);
				else
					Select(selStart + (selectStr ? 0 : length), selectStr ? length : 0);
			}
		}
		#region Private helpers

		/// <summary>
		/// Marks the cached background for rebuild and queues a repaint; used by every property
		/// that affects border, buttons, image or opacity.
		/// </summary>
		private void SetBackgroundDirty()
		{
			m_backgroundDirty = true;
			Invalidate();
		}

		private bool IsDefaultText(string text)
		{
			// The placeholder shows only when the text is empty and the box is unfocused, or the
			// mode is UnlessEditing, which keeps it visible even with focus.
			return string.IsNullOrEmpty(text) && (!Focused || DefaultTextVisibleMode == TouchTextBoxDefaultTextVisibleMode.UnlessEditing);
		}

		private bool EnsureSelection(string text, int selStart, int selLength)
		{
			// Clamps the requested start into 0 to text length. In multiline mode with a known
			// layout, it then nudges the selection end out of any gap between the end of one
			// wrapped line and the start of the next, such as the break characters.
			if (selStart < 0)
			{
				// check that at least we don't have negative number, if user wants, we fix it for him
				selStart = 0;
			}
			else if (selStart > text.Length)
			{
				selStart = text.Length;
			}
			else if (Multiline && !m_textDisplayRectangle.IsEmpty)
			{
				// The current caret position, taken from the stored fields, shows which way the
				// caret is moving: forward if it is below the new end.
				int selEnd = m_selStart + m_selLength;
				// For example, if a CR/LF pair at indices 2 and 3 separates the lines of
				// "ab\r\ncd", an end of 3 becomes 4 when moving right from 2 and 2 when moving
				// left from 4.
				int end = selStart + selLength;

				using (Graphics gr = CreateGraphics())
				{
					bool rtl = RightToLeft;
					// Wraps with the last drawn text width, or without a limit when WordWrap is
					// off, so line boundaries match what OnPaint drew.
					DrawTextHelper.WrapTextData data = DrawTextHelper.WrapText(gr, text, Font, WordWrap ? m_textDisplayRectangle.Width : int.MaxValue, rtl, null);
					int nLines = data.Lines.Length;
					int index = -1;
					for (int i = 0; i < nLines; ++i)
					{
						DrawTextHelper.DrawLineData line = data.Lines[i];
						// index holds the end of the previous line. An end strictly between it and
						// this line's start lies inside the separator.
						if (index >= 0 && end > index && end < line.Index)
						{
							// With no selection the caret itself moves. Otherwise the length grows
							// or shrinks by one, which leaves the anchor fixed.
							if (selLength == 0)
							{
								if (selEnd < end) ++selStart;
								else --selStart;
							}
							else
							{
								if (selEnd < end) ++selLength;
								else --selLength;
							}
							break;
						}
						// Becomes the previous-line end for the next iteration; -1 on the first
						// line means the first line is never tested.
						index = line.Index + line.Length;
					}
				}
			}

			// Keeps start + length inside the text. For example, with 4 characters, start 3 and
			// length 5 becomes length 1, and start 2 and length -5 becomes length -2.
			if (selStart + selLength > text.Length)
			{
				selLength = text.Length - selStart;
			}
			else if (selStart + selLength < 0)
			{
				selLength = -selStart;
			}

			// Returns true only when the stored selection changed, which lets callers skip
			// repaints and caret resets.
			if (m_selStart != selStart || m_selLength != selLength)
			{
				m_selStart = selStart;
				m_selLength = selLength;
				return true;
			}
			return false;
		}
		#endregion

		#region Graphics
		/// <summary>
		/// Draws 2 × borderSize one-pixel rows under the top border in the border color, each more
		/// transparent than the last. For example, border 1 gives two rows with alpha 127 and 63.
		/// </summary>
		private void DrawBorderShadow(Graphics gr)
		{
			if (m_borderColor != Color.Transparent)
			{
				Rectangle rc = new Rectangle(0, m_borderSize, ClientSize.Width, 1);
				int shadowLength = 2 * m_borderSize;
				int f = 256 / (shadowLength * 2);
				for (int i = 0; i < shadowLength; i++)
				{
					Color c = ColorEx.FromArgb(255 - (i + shadowLength) * f, m_borderColor.R, m_borderColor.G, m_borderColor.B);
					GraphicsEx.BlendRectangle(gr, rc, c);
					rc.Y += 1;
				}
			}
		}

		/// <summary>
		/// Builds the background (fill, image, buttons, shadow, border) in a shared off-screen
		/// buffer and copies it to the target. The buffer is rebuilt only when something that
		/// affects it changed; without a buffer it draws straight to the given graphics.
		/// </summary>
		private void DrawBackground(Graphics graphics)
		{
			bool isBackColorTransparent = (BackColor == Color.Transparent);
			// For a transparent control the parent's back color stands in, both for the dirty
			// check and for the fill.
			Color parentBackColor = (isBackColorTransparent && Parent != null) ? Parent.BackColor : BackColor;

			// initialize background dirty flags
			if (m_lastBackColor != parentBackColor) m_backgroundDirty = true;
			if (Bounds != m_lastBackgroundBounds) m_backgroundDirty = true;
			// Also updates each button's Visible flag from the current text, so it has to run
			// before DrawButtons computes the text rectangle in OnPaint.
			if (ComputeButtonsVisibility()) m_backgroundDirty = true;

			// check if default background is dirty
			BackBuffer buffer = BackBufferManager.GetBackBuffer("TempBuffer");
			// The cached image is reused only when nothing is dirty and the buffer reports itself
			// valid for this control.
			bool isBackgroundIdle = !m_backgroundDirty && buffer != null && buffer.IsValid(this);



			// Recorded after the comparisons so the next paint detects changes relative to this
			// one.
			m_lastBackColor = parentBackColor;
			m_lastBackgroundBounds = Bounds;

			if (!isBackgroundIdle)
			{
				// Without a back buffer the background is redrawn directly on every paint.
				Graphics gr = buffer != null ? buffer.GetGraphics(this) : graphics;

				byte alpha = (byte)(BackgroundOpacity * 255);
				int borderCornerSize = BorderCornerSize;
				// Keeps rounded corners within half of the smaller side. For example, a 100x16
				// control limits a corner of 10 to 8.
				if (borderCornerSize > Math.Min(Width, Height) / 2) borderCornerSize = Math.Min(Width, Height) / 2;

				// clear the area for transparency and alpha compositing
				if (isBackColorTransparent || alpha != 255 || BorderStyle == RenvarenBorderStyle.Rounded)
				{
					// For transparent, translucent or rounded backgrounds the area is first filled
					// with whatever the parent draws beneath it, or with the parent's back color,
					// so pixels that are not covered show the parent.
					IDrawBackground bg = Parent as IDrawBackground;
					if (bg != null)
					{
						bg.DrawBackground(gr, Bounds);
					}
					else
					{
						gr.Clear(Parent != null ? Parent.BackColor : BackColor);
					}
				}
				else
				{
					gr.Clear(parentBackColor);
				}

				// Blending is needed only for partial opacity: fully opaque is covered by the
				// clear, and fully transparent draws nothing.
				bool blend = (!isBackColorTransparent && alpha != 0 && alpha != 255);
				// The pen is centred on the rectangle edge, so offsetting by half its width keeps
				// the border inside the control. A border of 3 gives an offset of 1.
				int borderOffset = m_borderSize / 2;
				if (borderOffset < 0) borderOffset = 0;
				int borderSize = 0;
				// On Windows CE an even border width shrinks the rectangle by one more pixel.
				if (Environment.OSVersion.Platform == PlatformID.WinCE) borderSize = (this.m_borderSize % 2) == 0 ? 1 : 0;

				Image backgroundImage = BackgroundImage;
				Rectangle backgroundImageRectangle = (backgroundImage == null) ? Rectangle.Empty : new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height);

				switch (BorderStyle)
				{
					case RenvarenBorderStyle.None:
						if (blend) GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(alpha, parentBackColor));
						if (backgroundImage != null)
						{
							GraphicsEx.DrawImageEx(gr, backgroundImage, ClientArea, backgroundImageRectangle);
						}
						DrawButtons(gr, true);
						break;

					case RenvarenBorderStyle.FixedSingle:
					case RenvarenBorderStyle.Fixed3D:
					default:
						if (blend) GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(alpha, parentBackColor));
						if (backgroundImage != null)
						{
							GraphicsEx.DrawImageEx(gr, backgroundImage, ClientArea, backgroundImageRectangle);
						}

						DrawButtons(gr, true);

						// draw border/shadow
						if (m_borderShadow) DrawBorderShadow(gr);

						if (m_borderColor != Color.Transparent)
						{
							using (Pen pen = new Pen(m_borderColor, m_borderSize))
							{
								// For a 100x20 client area with a border of 1, this draws at (0,0)
								// with size 99x19, which puts the one-pixel line on the outermost
								// pixels.
								gr.DrawRectangle(pen, borderOffset, borderOffset, ClientSize.Width - borderSize - m_borderSize, ClientSize.Height - borderSize - m_borderSize);
							}
						}
						break;

					case RenvarenBorderStyle.Rounded:
						// An opaque rounded box is filled as a rounded shape, so its corners keep
						// the parent background drawn above.
						if (!isBackColorTransparent && alpha == 255)
						{
							using (Brush brush = new SolidBrush(parentBackColor))
							{
								GraphicsEx.FillRoundedRectangle(gr, brush, 0, 0, Width, Height, borderCornerSize, RoundedCornerStyles.All);
							}
						}

						using (Region region = GraphicsEx.RoundedRegion(0, 0, Width, Height, borderCornerSize, RoundedCornerStyles.All))
						{
							// Clipping to the rounded region keeps the image, the buttons and the
							// shadow out of the corners; the clip is reset before the border is
							// drawn.
							gr.Clip = region;
							if (m_borderShadow || blend)
							{
								if (blend) GraphicsEx.BlendRectangle(gr, ClientRectangle, ColorEx.FromColor(alpha, parentBackColor));
								if (backgroundImage != null)
								{
									GraphicsEx.DrawImageEx(gr, backgroundImage, ClientArea, backgroundImageRectangle);
								}
								DrawButtons(gr, true);
								if (m_borderShadow) DrawBorderShadow(gr);
							}
							else
							{
								if (backgroundImage != null)
								{
									GraphicsEx.DrawImageEx(gr, backgroundImage, ClientArea, backgroundImageRectangle);
								}
								DrawButtons(gr, true);
							}
							gr.ResetClip();
						}

						if (m_borderColor != Color.Transparent)
						{
							using (Pen pen = new Pen(m_borderColor, m_borderSize))
							{
								GraphicsEx.DrawRoundedRectangle(gr, pen, borderOffset, borderOffset, ClientSize.Width - m_borderSize + 1, ClientSize.Height - m_borderSize + 1, borderCornerSize, RoundedCornerStyles.All);
							}
						}
						break;

				}

			}

			// Copies the cached or newly built image onto the real target and clears the dirty
			// flag for the next paint.
			if (buffer != null) graphics.DrawImage(buffer.GetImage(this), 0, 0);
			m_backgroundDirty = false;
		}

		/// <summary>
		/// Sets each button's visibility from whether Text is empty: Always buttons are shown,
		/// WhileEditing buttons are hidden on empty text and UnlessEditing buttons are hidden on
		/// non-empty text. Returns true if any button changed state, which forces a background
		/// rebuild.
		/// </summary>
		private bool ComputeButtonsVisibility()
		{
			bool isTextEmpty = string.IsNullOrEmpty(Text);
			bool invalidated = false;
			foreach (TouchTextBoxButton button in m_buttons)
			{
				if (button.VisibleMode != TouchTextBoxButtonVisibleMode.Always
						&& ((button.VisibleMode == TouchTextBoxButtonVisibleMode.WhileEditing && isTextEmpty != false)
						|| (button.VisibleMode == TouchTextBoxButtonVisibleMode.UnlessEditing && !isTextEmpty))
					)
				{
					invalidated |= button.Visible;
					button.Visible = false;
				}
				else
				{
					invalidated |= !button.Visible;
					button.Visible = true;
				}
			}
			return invalidated;
		}

		/// <summary>
		/// Repeats the layout walk of DrawButtons, so the two must stay in step for clicks to land
		/// on drawn buttons. For example, in margin (6,3,88,14) a 10x10 left button gets bounds
		/// (6,5,10,10) and the margin moves to X 21.
		/// </summary>
		private TouchTextBoxButton GetButtonFromPoint(int x, int y, out Rectangle buttonBounds)
		{
			Rectangle margin = TextBoxMargin;
			foreach (TouchTextBoxButton button in Buttons)
			{
				if (!button.Visible)
					continue;

				int left = margin.X;
				int height = margin.Height;
				Rectangle bounds;
				// Buttons are centred vertically inside the margin.
				int y1 = margin.Y + (height - button.Size.Height) / 2;
				if (button.Alignment == TouchTextBoxButtonAlignment.Left)
				{
					bounds = new Rectangle(left, y1, button.Size.Width, button.Size.Height);
					int diff = bounds.Width + m_buttonSpace;
					margin.X += diff;
					margin.Width -= diff;
				}
				else
				{
					// Right-aligned buttons stack from the right edge inward. Only the width
					// shrinks, so the next right button sits to the left of this one.
					bounds = new Rectangle(margin.X + margin.Width - button.Size.Width, y1, button.Size.Width, button.Size.Height);
					int diff = bounds.Width + m_buttonSpace;
					margin.Width -= diff;
				}

				if (bounds.Contains(x, y))
				{
					buttonBounds = bounds;
					return button;
				}
			}
			buttonBounds = Rectangle.Empty;
			return null;
		}

		/// <summary>
		/// Lays buttons out from the margins inward, left-aligned from the left and others from the
		/// right. Each one consumes its width plus ButtonSpace. It draws them when draw is true and
		/// always returns the rectangle that remains for text.
		/// </summary>
		private Rectangle DrawButtons(Graphics gr, bool draw)
		{
			bool leftButtons = false;
			bool rightButtons = false;
			Rectangle margin = TextBoxMargin;
			foreach (TouchTextBoxButton button in Buttons)
			{
				if (!button.Visible)
					continue;

				int height = margin.Height;
				int y = margin.Y + (height - button.Size.Height) / 2;
				Rectangle bounds;
				if (button.Alignment == TouchTextBoxButtonAlignment.Left)
				{
					bounds = new Rectangle(margin.X, y, button.Size.Width, button.Size.Height);
					int diff = bounds.Width + m_buttonSpace;
					margin.X += diff;
					margin.Width -= diff;
					leftButtons = true;
				}
				else
				{
					bounds = new Rectangle(margin.X + margin.Width - button.Size.Width, y, button.Size.Width, button.Size.Height);
					int diff = bounds.Width + m_buttonSpace;
					margin.Width -= diff;
					rightButtons = true;
				}
				if (draw)
				{
					// Intersecting with the current clip means a button cannot paint outside its
					// bounds or outside a rounded clip already in force.
					Region old = gr.Clip;
					using (Region r = new Region(bounds))
					{
						r.Intersect(old);
						gr.Clip = r;

						button.Draw(gr, bounds);

						gr.Clip = old;
					}
				}
			}
			// ButtonTextSpace replaces the trailing ButtonSpace on each side that has buttons.
			// With ButtonTextSpace 8 and ButtonSpace 5, text starts 3 px further in.
			if (leftButtons)
			{
				margin.X += m_buttonTextSpace - m_buttonSpace;
				margin.Width -= m_buttonTextSpace - m_buttonSpace;
			}
			if (rightButtons)
			{
				margin.Width -= m_buttonTextSpace - m_buttonSpace;
			}
			return margin;
		}

		#endregion

		#region Event handlers

		#region Paint
		/// <summary>
		/// All background painting happens in DrawBackground during OnPaint, so the base fill is
		/// suppressed.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Draws the contents of the control to screen
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// On Windows CE the whole frame is composed in a shared "BackBuffer" and copied to the
			// screen at the end; elsewhere it draws straight to e.Graphics.
			BackBuffer backBuffer = null;
			Graphics gr = e.Graphics;
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				backBuffer = BackBufferManager.GetBackBuffer("BackBuffer");
				gr = backBuffer != null ? backBuffer.GetGraphics(this) : e.Graphics;
			}
			DrawBackground(gr);

			// With draw set to false, this only computes the text rectangle; the buttons were
			// already painted with the background.
			Rectangle textRect = DrawButtons(gr, false);


			string text = DisplayText;
			// When the placeholder applies, it replaces the masked text and is drawn with its own
			// font and color.
			bool isDefaultText = IsDefaultText(text);
			if (isDefaultText)
				text = DefaultText;

			Font font = isDefaultText ? DefaultTextFont : Font;
			// Disabled color wins over everything; otherwise the placeholder color or ForeColor
			// applies.
			Color foreColor = Enabled ? isDefaultText ? DefaultTextColor : ForeColor : DisabledForeColor;
			// The caret index, which may lie left of SelectionStart when the length is negative.
			int selEnd = SelectionStart + SelectionLength;
			
			using (Region r = new Region(textRect))
			{
				gr.Clip = r;
				{
					// Saved here so hit-testing, scrolling and line navigation use the same
					// rectangle the text was drawn into.
					m_textDisplayRectangle = textRect;
					if (Multiline)
						DrawMultiLine(gr, text, font, foreColor, textRect, isDefaultText);
					else
						DrawSingleLine(gr, text, font, foreColor, textRect, isDefaultText);
				}
				gr.ResetClip();
			}
			// The caret is drawn after the clip is reset, and it uses DisplayText rather than the
			// placeholder, so an empty box shows the caret at the text start.
			if (m_caretVisible) 
				DrawCaret(gr, DisplayText, font, textRect, selEnd);

			if (backBuffer != null) e.Graphics.DrawImage(backBuffer.GetImage(this), 0, 0);
			base.OnPaint(e);
		}

		/// <summary>
		/// Finds the caret's line by walking the wrapped lines and measures the text before it on
		/// that line. It then applies alignment and scroll and fills a CaretWidth-wide bar one line
		/// high.
		/// </summary>
		private void DrawCaret(Graphics gr, string text, Font font, Rectangle rect, int selectionEnd)
		{
			if (Multiline)
			{
				bool rtl = RightToLeft;
				DrawTextHelper.WrapTextData data = DrawTextHelper.WrapText(gr, text, font, WordWrap ? rect.Width : int.MaxValue, rtl, null);
				int width = 0;
				int lineWidth = 0;
				int nLines = data.Lines.Length;
				for (int i = 0; i < nLines; ++i)
				{
					DrawTextHelper.DrawLineData line = data.Lines[i];
					int idx = selectionEnd - line.Index;
					// In right-to-left mode, lines that start after the caret are skipped while
					// the vertical position keeps advancing.
					if (rtl && idx < 0)
					{
						if (i < nLines - 1)
							rect.Y += data.LineHeight;
						continue;
					}

					bool linefeed = false;

					// A caret that sits just before a line following a wrapped line is drawn at
					// the end of that wrapped line, one line up.
					if (idx < 0 && i - 1 >= 0 && data.Lines[i - 1].Wrap)
					{
						line = data.Lines[i - 1];
						idx = selectionEnd - line.Index;

						rect.Y -= data.LineHeight;

						linefeed = true;
					}

					// A caret at the very end of a wrapped line belongs to the next line; only
					// lines that end with a hard break accept idx equal to their length.
					if (idx < line.Length || (!line.Wrap && idx == line.Length) || linefeed)
					{
						string str = text.Substring(line.Index, idx);
						Size size = DrawTextHelper.MeasureString(gr, str, font);
						width = size.Width;
						lineWidth = line.Width;
						break;
					}
					if (i < nLines - 1)
						rect.Y += data.LineHeight;
				}

				// Alignment shifts by the spare width of the caret's own line: all of it for right
				// alignment and half of it for center.
				if (TextAlign != HorizontalAlignment.Left)
				{
					int diff = (rect.Width - lineWidth);
					if (TextAlign == HorizontalAlignment.Center)
						diff /= 2;
					rect.X += diff;
				}
				using (SolidBrush brush = new SolidBrush(m_caretColor))
				{
					// The bar starts one pixel left of the measured prefix end and moves with the
					// scroll offset.
					rect.X += width - 1 + m_textScrollPosition.X;
					rect.Y += m_textScrollPosition.Y;
					rect.Height = data.LineHeight;
					rect.Width = CaretWidth;
					gr.FillRectangle(brush, rect);
				}
			}
			else
			{
				// Repeats the width, alignment and vertical centring of DrawSingleLine so the
				// caret lines up with the drawn text. "X" is measured when the text is empty so
				// the caret still gets a line height.
				Size size = DrawTextHelper.MeasureString(gr, string.IsNullOrEmpty(text) ? "X" : text, font);
				int width = !string.IsNullOrEmpty(text) ? size.Width : 0;
				int height = size.Height;
				if (width > rect.Width) width = rect.Width;
				if (TextAlign != HorizontalAlignment.Left)
				{
					int diff = (rect.Width - width);
					if (TextAlign == HorizontalAlignment.Center)
						diff /= 2;
					rect.X += diff;
				}
				// Add auto scrolling coordinates
				rect.X += m_textScrollPosition.X;
				rect.Width = CaretWidth;
				rect.Y += (rect.Height - height) / 2;
				rect.Height = height;
				// Keeps the caret index inside the text before taking the substring.
				if (selectionEnd > text.Length)
					selectionEnd = text.Length;

				string str = text.Substring(0, selectionEnd);
				size = DrawTextHelper.MeasureString(gr, str, font);
				width = size.Width;
				using (SolidBrush brush = new SolidBrush(m_caretColor))
				{
					rect.X += width - 1;
					gr.FillRectangle(brush, rect);
				}
			}
		}

		/// <summary>
		/// Draws the text as one run when nothing is highlighted. Otherwise it draws prefix,
		/// selection and suffix side by side: each piece is measured, placed after the previous
		/// one, and the selection gets a filled background.
		/// </summary>
		private void DrawSingleLine(Graphics gr, string text, Font font, Color foreColor, Rectangle rect, bool isDefaultText)
		{
			using (SolidBrush foreBrush = new SolidBrush(foreColor))
			{
				Size size = DrawTextHelper.MeasureString(gr, string.IsNullOrEmpty(text) ? "X" : text, font);
				int width = !string.IsNullOrEmpty(text) ? size.Width : 0;
				int height = size.Height;
				if (width > rect.Width) width = rect.Width;
				if (TextAlign != HorizontalAlignment.Left)
				{
					int diff = (rect.Width - width);
					if (TextAlign == HorizontalAlignment.Center)
						diff /= 2;
					rect.X += diff;
				}

				rect.X += m_textScrollPosition.X;

				// With a negative scroll the rectangle starts left of the text area and grows by
				// the hidden amount. For example, width 88 and scroll -20 give a rectangle 108
				// wide.
				rect.Width = width - m_textScrollPosition.X;

				rect.Y += (rect.Height - height) / 2;

				rect.Height = height;
				using (StringFormat fmt = new StringFormat())
				{
					fmt.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
					if (isDefaultText || (!Focused && HideSelection) || SelectionLength == 0)
					{
						// This single pass covers the placeholder, an unfocused box that hides its
						// selection, and an empty selection.
						DrawTextHelper.DrawString(gr, text, font, foreBrush, rect, fmt);
					}
					else
					{
						int selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0);
						int selLength = Math.Abs(SelectionLength);


						Rectangle r = rect;
						// Guards a start below 0 by trimming the length by the same amount.
						if (selStart < 0)
						{
							selLength += selStart;
							selStart = 0;
						}
						if (selStart > 0)
						{
							string prefix = text.Substring(0, selStart);
							Size tmp = DrawTextHelper.MeasureString(gr, prefix, font);
							width = tmp.Width;
							if (width > rect.Width)
								width = rect.Width;
							r.Width = width;
							DrawTextHelper.DrawString(gr, prefix, font, foreBrush, r, fmt);
							r.X += width;
						}

						using (SolidBrush selForeBrush = new SolidBrush(SelectedForeColor))
						using (SolidBrush selBackBrush = new SolidBrush(SelectedBackColor))
						{
							// Segments that would begin past the control's right edge are not
							// measured or drawn.
							if (r.X < this.Width)
							{
								string selectedText = text.Substring(selStart, selLength);
								Size tmp = DrawTextHelper.MeasureString(gr, selectedText, font);
								width = tmp.Width;
								r.Width = width;
								gr.FillRectangle(selBackBrush, r);
								DrawTextHelper.DrawString(gr, selectedText, font, selForeBrush, r, fmt);
								r.X += width;
							}
						}
						if (text.Length > selStart + selLength && r.X < this.Width)
						{
							string suffix = text.Substring(selStart + selLength);
							width = DrawTextHelper.MeasureString(gr, suffix, font).Width;
							r.Width = width;
							DrawTextHelper.DrawString(gr, suffix, font, foreBrush, r, fmt);
							r.X += width;
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides the selection (selStart -1) for the placeholder or for an unfocused box that hides
		/// its selection. Wrapping, alignment, highlighting and scroll offset are all left to
		/// DrawTextHelper.DrawAlignedString.
		/// </summary>
		private void DrawMultiLine(Graphics gr, string text, Font font, Color foreColor, Rectangle rect, bool isDefaultText)
		{
			int selStart = -1;
			int selLength = 0;
			if (!isDefaultText)
			{
				if (Focused || !HideSelection)
				{
					if (SelectionLength != 0)
					{
						selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0);
						selLength = Math.Abs(SelectionLength);
					}
				}
			}

			using (SolidBrush foreBrush = new SolidBrush(foreColor))
			using (SolidBrush selForeBrush = new SolidBrush(SelectedForeColor))
			using (SolidBrush selBackBrush = new SolidBrush(SelectedBackColor))
			{
				Renvaren.Drawing.DrawStringOptions options = Renvaren.Drawing.DrawStringOptions.NoClip;
				if (!WordWrap) options |= Renvaren.Drawing.DrawStringOptions.NoWrap;
				if (RightToLeft) options |= Renvaren.Drawing.DrawStringOptions.RightToLeft;

				Rectangle textArea;
				DrawTextHelper.DrawAlignedString(gr, text, selStart, selLength, font, foreBrush, selForeBrush, selBackBrush, rect, TextAlign, options, null, m_textScrollPosition, out textArea);
			}
		}

		#endregion


		protected override void OnParentChanged(EventArgs e)
		{
			// The subscription moves from the old parent to the new one, so only the current
			// parent can mark this control's cached background dirty.
			if (m_parentBackgroundInvalidated == null) m_parentBackgroundInvalidated = new EventHandler(ParentBackgroundInvalidated);

			IDrawBackground p = m_parent as IDrawBackground;
			if (p != null) p.BackgroundInvalidated -= m_parentBackgroundInvalidated;

			p = Parent as IDrawBackground;
			if (p != null) p.BackgroundInvalidated += m_parentBackgroundInvalidated;

			m_parent = Parent;
			base.OnParentChanged(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Nothing happens unless the control accepts focus; base.OnMouseDown runs only for a
			// focused left-button press.
			if (Focus())
			{
				if (e.Button == MouseButtons.Left)
				{
					// A press on an embedded button captures that button; a press elsewhere places
					// a collapsed caret at the nearest character.
					m_pressedButton = GetButtonFromPoint(e.X, e.Y, out m_pressedButtonBounds);
					if (m_pressedButton != null)
					{
						m_pressedButton.MouseDown(m_pressedButtonBounds, e.X, e.Y);
					}
					else
					{
						int index = GetCharIndexFromPoint(e.X, e.Y, false);
						Select(index, 0);
						ScrollToCaret();
					}

					base.OnMouseDown(e);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				if (m_pressedButton != null)
				{
					m_pressedButton.MouseMove(m_pressedButtonBounds, e.X, e.Y);
				}
				else
				{
					// With selecting set, dragging past the text edges steps one character beyond
					// the caret per move event, which makes the view scroll along.
					int index = GetCharIndexFromPoint(e.X, e.Y, true);
					// In Always mode a drag extends the selection from the fixed anchor; otherwise
					// the caret just follows the pointer.
					if (TextSelectionMode == TouchTextBoxSelectionMode.Always)
						Select(SelectionStart, index - SelectionStart);
					else
						Select(index, 0);
					ScrollToCaret();
					// Refresh paints at once, so the highlight tracks the drag without waiting for
					// queued invalidations.
					Refresh();
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_pressedButton != null)
			{
				m_pressedButton.MouseUp(m_pressedButtonBounds, e.X, e.Y);
			}
			m_pressedButton = null;
			base.OnMouseUp(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (m_pressedButton == null)
			{
				// Selects everything only if nothing was already selected, so a double click never
				// shrinks an existing selection.
				if (SelectionLength == 0 && TextSelectionMode == TouchTextBoxSelectionMode.Always)
					SelectAll();
			}
			base.OnDoubleClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// KeyDown subscribers run first and can mark a key handled to stop the built-in
			// behaviour.
			base.OnKeyDown(e);

			if (!e.Handled)
			{
				e.Handled = true;
				switch (e.KeyData)
				{
					// Delete is refused in ReadOnly mode and left unhandled; in right-to-left mode
					// it removes the character before the caret instead.
					case Keys.Delete: if (!ReadOnly) { if (RightToLeft) Backspace(); else Delete(); } else { e.Handled = false; } break;
					case Keys.Down:
					case Keys.Shift | Keys.Down: DownKey(e.Shift); break;
					case Keys.Up:
					case Keys.Shift | Keys.Up: UpKey(e.Shift); break;
					case Keys.Left:
					case Keys.Shift | Keys.Left: LeftKey(e.Shift); break;
					case Keys.Right:
					case Keys.Shift | Keys.Right: RightKey(e.Shift); break;
					case Keys.Home:
					case Keys.Shift | Keys.Home: HomeKey(e.Shift); break;
					case Keys.End:
					case Keys.Shift | Keys.End: EndKey(e.Shift); break;
					case Keys.Control | Keys.A: if (TextSelectionMode == TouchTextBoxSelectionMode.Always) SelectAll(); break;
					case Keys.Control | Keys.C: Copy(); break;
					case Keys.Control | Keys.V: if (!ReadOnly) Paste(); else { e.Handled = false; } break;
					case Keys.Control | Keys.X: if (!ReadOnly) Cut(); else { e.Handled = false; } break;
					case Keys.Clear: Clear(); break;
					default: e.Handled = false; break;
				}
			}
			// Runs after every key, handled or not, so navigation and edits keep the caret in
			// view.
			ScrollToCaret();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// ReadOnly stops all character input, including Enter, Tab and Escape.
			if (!ReadOnly && !e.Handled)
			{
				char key = e.KeyChar;
				switch (key)
				{
					case '\r': EnterKey(false); break;
					// A '\n' character is treated as the Ctrl variant of Enter.
					case '\n': EnterKey(true); break;
					case '\x1B': EscapeKey(); break;
					case '\t': TabKey(); break;
					// In right-to-left mode Backspace removes the character after the caret.
					case '\b': if (RightToLeft) Delete(); else Backspace(); break;
					default:
						{
							// Control characters below 32 that no case above handles, such as
							// Ctrl+letter codes, are swallowed rather than inserted.
							if (key >= 32)
							{
								InsertChar(key);
							}
							e.Handled = true;
						}
						break;
				}
			}
			ScrollToCaret();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Focus starts the blink cycle with the caret visible.
			m_caretTimer.Enabled = true;
			m_caretVisible = true;
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			m_caretTimer.Enabled = false;
			m_caretVisible = false;
			// Refresh repaints immediately so the caret disappears as soon as focus leaves.
			Refresh();
			base.OnLostFocus(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}
		#endregion Control Events

		#region Custom events
		public event TouchTextBoxButtonEventHandler ButtonClick;

		protected virtual void OnButtonClick(TouchTextBoxButtonEventArgs e)
		{
			if (ButtonClick != null)
				ButtonClick(this, e);
		}
		#endregion

		#region Event Handlers
		private void CaretTimerTick(object sender, EventArgs e)
		{
			// Each tick flips visibility and repaints, which produces the blink.
			m_caretVisible = !m_caretVisible;
			Invalidate();
		}

		private void ParentBackgroundInvalidated(object sender, EventArgs e)
		{
			SetBackgroundDirty();
		}

		private void ButtonsChanged(object sender, TouchTextBoxButtonEventArgs e)
		{
			SetBackgroundDirty();
		}

		private void ButtonsClick(object sender, TouchTextBoxButtonEventArgs e)
		{
			OnButtonClick(e);
		}
		#endregion

		#region Key event handlers and helpers
		/// <summary>
		/// In multiline mode, Enter and Ctrl+Enter share the roles set by AcceptsReturn. With
		/// AcceptsReturn true, Enter inserts NewLine and Ctrl+Enter clicks AcceptButton; with false
		/// the roles swap. Without an AcceptButton both keys insert NewLine, and single-line boxes
		/// only click the button.
		/// </summary>
		private void EnterKey(bool ctrl)
		{
			if (Multiline)
			{
				if (AcceptButton == null || AcceptsReturn ^ ctrl)
					Paste(TouchTextBox.NewLine);
				else
					AcceptButton.PerformClick();
			}
			else
			{
				if (AcceptButton != null)
					AcceptButton.PerformClick();
			}
		}

		private void TabKey()
		{
		}

		private void EscapeKey()
		{

		}

		private void EndKey(bool shift)
		{
			if (!Multiline)
			{
				// Shift+End in Always mode extends from the anchor to the text end; otherwise the
				// caret jumps to the end.
				if (shift && TextSelectionMode == TouchTextBoxSelectionMode.Always)
				{
					Select(SelectionStart, Text.Length - SelectionStart);
				}
				else
				{
					Select(Text.Length, 0);
				}
			}
			else
				HandleMultilineKey(Keys.End, shift);
		}

		private void HomeKey(bool shift)
		{
			if (!Multiline)
			{
				if (shift && TextSelectionMode == TouchTextBoxSelectionMode.Always)
				{
					// A negative length of -SelectionStart selects from the anchor back to index
					// 0, with the caret at 0.
					Select(SelectionStart, -SelectionStart);
				}
				else
				{
					Select(0, 0);
				}
			}
			else
				HandleMultilineKey(Keys.Home, shift);
		}

		private void RightKey(bool shift)
		{
			// Shift grows the length by one, which moves the caret end right while the anchor
			// stays.
			if (shift && TextSelectionMode == TouchTextBoxSelectionMode.Always)
			{
				Select(SelectionStart, SelectionLength + 1);
			}
			else
			{
				// Without Shift the caret moves one past the current caret end, so start 2 with
				// length 3 collapses to a caret at 6; EnsureSelection clamps it at the text end.
				Select(SelectionStart + SelectionLength + 1, 0);
			}
		}

		private void DownKey(bool shift)
		{
			// A single-line box has no lines, so Down behaves like Right.
			if (!Multiline)
				RightKey(shift);
			else
				HandleMultilineKey(Keys.Down, shift);
		}

		private void LeftKey(bool shift)
		{
			if (shift && TextSelectionMode == TouchTextBoxSelectionMode.Always)
			{
				Select(SelectionStart, SelectionLength - 1);
			}
			else
			{
				// Without Shift the caret moves one before the caret end, and EnsureSelection
				// clamps it at 0.
				Select(SelectionStart + SelectionLength - 1, 0);
			}
		}

		private void UpKey(bool shift)
		{
			if (!Multiline)
				LeftKey(shift);
			else
				HandleMultilineKey(Keys.Up, shift);
		}

		private void Clear()
		{
			// Goes through the Text setter, which also resets the selection to 0.
			Text = null;
		}

		private void Backspace()
		{
			// With a selection, Backspace removes the selection instead of a character.
			if (Math.Abs(SelectionLength) > 0)
			{
				Delete();
			}
			else
			{
				if (SelectionStart > 0)
				{
					// take into account CR/LF pairs
					int removingCount = 1;
					// Removes the character before the caret, or the whole pair when it closes a
					// CR/LF or LF/CR pair. For example, "ab\r\ncd" with the caret at 4 becomes
					// "abcd" with the caret at 2.
					int removedIndex = SelectionStart - 1;
					if (removedIndex < Text.Length)
					{
						if ((Text[removedIndex] == '\n' && removedIndex - 1 >= 0 && Text[removedIndex - 1] == '\r')
						 || (Text[removedIndex] == '\r' && removedIndex - 1 >= 0 && Text[removedIndex - 1] == '\n'))
						{
							--removedIndex;
							++removingCount;
						}
						Text = Text.Remove(removedIndex, removingCount);
						Select(removedIndex, 0);
					}
				}
			}
		}

		private void Delete()
		{
			string text = Text;
			// Removes the selection or, when there is none, the character after the caret; a CR/LF
			// or LF/CR pair there is removed as one unit. For example, "ab\r\ncd" with the caret
			// at 2 becomes "abcd".
			int selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0);
			// A caret at the text end with nothing selected has nothing to delete, so nothing
			// changes.
			if (selStart < text.Length)
			{
				int selLength = Math.Abs(SelectionLength);

				// take into account CR/LF pairs
				if (selLength == 0)
				{
					++selLength;
					if (selStart + 1 < text.Length
						&& ((text[selStart] == '\r' && text[selStart + 1] == '\n') || (text[selStart] == '\n' && text[selStart + 1] == '\r')))
						++selLength;
				}

				Text = text.Remove(selStart, selLength > 0 ? selLength : 1);
				Select(selStart, 0);
				// Shows the caret straight away after the edit, without restarting the blink
				// timer.
				if (Focused) m_caretVisible = true;  //reset caret blinking
				Invalidate();
			}
		}

		private void InsertChar(char c)
		{
			// Typed characters go through Paste, so selection replacement, the casing filter and
			// MaxLength all apply.
			Paste(c.ToString());
		}

		private void Copy()
		{
			// Copy and Cut do nothing while a password character is set, so masked text never
			// reaches the clipboard. When allowed, the real Text is copied, not DisplayText.
			if (PasswordChar == 0)
			{
				int selLength = Math.Abs(SelectionLength);

				if (selLength > 0)
				{
					int selStart = SelectionStart + (SelectionLength < 0 ? SelectionLength : 0);
					string text = Text.Substring(selStart, selLength);
					Clipboard.SetDataObject(text);
				}
			}
		}

		private void Cut()
		{
			if (PasswordChar == 0)
			{
				int selLength = Math.Abs(SelectionLength);

				if (selLength > 0)
				{
					Copy();
					Delete();
				}
			}
		}
		#endregion

		#region Other helpers

		private string ApplyCharacterCasing(string str)
		{
			// Returns null both for empty input and for input the Numeric mode rejects, and
			// callers treat null as nothing to insert.
			if (string.IsNullOrEmpty(str))
				return null;
			switch (CharacterCasing)
			{
				case TouchTextBoxCharacterCasing.Normal:
					break;
				case TouchTextBoxCharacterCasing.Lower:
					// ToLower and ToUpper follow the current culture.
					return str.ToLower();
				case TouchTextBoxCharacterCasing.Upper:
					return str.ToUpper();
				case TouchTextBoxCharacterCasing.Numeric:
					// One character that char.IsNumber does not accept rejects the whole string,
					// so "12a" yields null rather than "12".
					foreach (char c in str)
						if (!char.IsNumber(c))
							return null;
					break;
			}
			return str;
		}

		private int GetCharIndexFromPoint(int x, int y, bool selecting)
		{
			// Maps a point to a character index, choosing the next index once the point passes the
			// middle of a glyph. It returns 0 for the placeholder or before the first paint.
			string text = DisplayText;
			if (IsDefaultText(text)) return 0;
			if (!m_textDisplayRectangle.IsEmpty)
			{
				if (!Multiline)
				{
					int selEnd = SelectionStart + SelectionLength;

					// Points left or right of the text area give the text ends for a click, but
					// one step beyond the caret end while selecting; Select clamps the result.
					if (x < m_textDisplayRectangle.Left)
					{
						if (!selecting) return 0;
						return selEnd - 1;
					}
					if (x > m_textDisplayRectangle.Right)
					{
						if (!selecting) return text.Length;
						return selEnd + 1;
					}

					// Scroll and alignment offsets are removed first so x is measured against the
					// unscrolled, left-aligned text.
					x -= m_textScrollPosition.X;

					float width = 0;
					using (Graphics gr = CreateGraphics())
					{
						Size size = DrawTextHelper.MeasureString(gr, text, Font);
						if (size.Width > m_textDisplayRectangle.Width)
							size.Width = m_textDisplayRectangle.Width;
						if (TextAlign != HorizontalAlignment.Left)
						{
							int diff = (m_textDisplayRectangle.Width - size.Width);
							if (TextAlign == HorizontalAlignment.Center)
								diff /= 2;
							x -= diff;
						}
						// Glyphs are measured one at a time. With 8 px glyphs, a relative x of 3
						// gives index 0 and x of 5 gives index 1.
						for (int i = 0; i < text.Length; ++i)
						{
							size = DrawTextHelper.MeasureString(gr, text[i].ToString(), Font);
							if (x < m_textDisplayRectangle.X + width + size.Width / 2)
							{
								return i;
							}
							width += size.Width;
						}
						return text.Length;
					}
				}
				else
				{
					using (Graphics gr = CreateGraphics())
					{
						Rectangle rect = m_textDisplayRectangle;
						Font font = Font;
						bool rtl = RightToLeft;

						DrawTextHelper.WrapTextData data = DrawTextHelper.WrapText(gr, text, font, WordWrap ? rect.Width : int.MaxValue, rtl, null);
						int nLines = data.Lines.Length;
						// For example, line height 15, text top 3, scroll Y -30 and y 20 give line
						// (20 - 3 + 30) / 15 = 3.
						int line = (y - m_textDisplayRectangle.Y - m_textScrollPosition.Y) / data.LineHeight;
						
						// Above or below the area, a drag moves one line past the computed line,
						// while a click picks the first or last visible line.
						if (y < m_textDisplayRectangle.Top)
							line = selecting ? line - 1 : -m_textScrollPosition.Y / data.LineHeight;
						
						if (y > m_textDisplayRectangle.Bottom)
							line = selecting ? line + 1 : (-m_textScrollPosition.Y + m_textDisplayRectangle.Height) / data.LineHeight;
						
						if (line < 0)
							line = 0;
						else if (line >= nLines)
							line = nLines - 1;

						DrawTextHelper.DrawLineData lineData = data.Lines[line];
						// A trailing empty line, such as after a final line break, maps to the
						// very end of the text.
						if (line == nLines - 1 && lineData.Length == 0) return text.Length;

						x -= m_textScrollPosition.X;

						// Alignment uses this line's own width, clamped to the area, the same way
						// DrawCaret offsets the caret.
						int width = lineData.Width;
						if (width > m_textDisplayRectangle.Width)
							width = m_textDisplayRectangle.Width;
						if (TextAlign != HorizontalAlignment.Left)
						{
							int diff = (m_textDisplayRectangle.Width - width);
							if (TextAlign == HorizontalAlignment.Center)
								diff /= 2;
							x -= diff;
						}

						int charWidth = 0;
						string lineText = text.Substring(lineData.Index, lineData.Length);
						for (int i = 0; i < lineText.Length; ++i)
						{
							Size size = DrawTextHelper.MeasureString(gr, lineText[i].ToString(), font);
							if (x < m_textDisplayRectangle.X + charWidth + size.Width / 2)
							{
								return lineData.Index + i;
							}
							charWidth += size.Width;
						}
						// A point past the last glyph on the line maps to the line's end index.
						return lineData.Index + lineData.Length;
					}
				}
			}
			return 0;
		}

		public void ScrollToCaret()
		{
			// Before the first paint there is no layout to scroll within.
			if (m_textDisplayRectangle.IsEmpty)
				return;

			using (Graphics gr = CreateGraphics())
			{
				Rectangle rect = m_textDisplayRectangle;
				string text = DisplayText;
				bool isDefaultText = IsDefaultText(text);
				if (isDefaultText)
					text = DefaultText;
				Font font = isDefaultText ? DefaultTextFont : Font;
				// When the placeholder is shown, scrolling targets index 0 of the placeholder
				// text.
				int selEnd = isDefaultText ? 0 : SelectionStart + SelectionLength;

				ScrollToCaret(gr, text, font, selEnd, rect.Size);
			}
		}

		/// <summary>
		/// Adjusts position of the inner canvas to view the region where the caret is located.
		/// </summary>
		/// <param name="gr">Graphics handle.</param>
		/// <param name="text">Displayed text.</param>
		/// <param name="font">Displayed text font.</param>
		/// <param name="selectionEnd">Physical end of selection index in displayed text.</param>
		/// <param name="size">Size of visible canvas.</param>
		private void ScrollToCaret(Graphics gr, string text, Font font, int selectionEnd, Size size)
		{
			// Finds the caret's line and its top offset. With WordWrap the horizontal scroll
			// resets to 0; otherwise X moves just enough to put the caret inside the width. The
			// vertical adjustment follows.
			if (Multiline)
			{
				bool rtl = RightToLeft;
				DrawTextHelper.WrapTextData data = DrawTextHelper.WrapText(gr, text, font, WordWrap ? size.Width : int.MaxValue, rtl, null);
				int nLines = data.Lines.Length;
				int height = 0;
				for (int i = 0; i < nLines; ++i)
				{
					DrawTextHelper.DrawLineData line = data.Lines[i];
					int idx = selectionEnd - line.Index;
		
					bool linefeed = false;

					// Uses the same rule as DrawCaret for a caret at the end of a wrapped line, so
					// scrolling and drawing agree on the caret's line.
					if (idx < 0 && i - 1 >= 0 && data.Lines[i - 1].Wrap)
					{
						line = data.Lines[i - 1];
						idx = selectionEnd - line.Index;

						linefeed = true;
					}

					if (idx < line.Length || (!line.Wrap && idx == line.Length) || linefeed)
					{
						if (WordWrap)
						{
							m_textScrollPosition.X = 0;
							break;
						}
						string str = text.Substring(line.Index, idx);
						Size textSize = DrawTextHelper.MeasureString(gr, str, font);
						int width = textSize.Width;

						// The caret's on-screen x. If it is past the right edge, the text moves
						// left by the excess; if it is negative, the text moves right until the
						// caret reaches 0.
						int realWidth = width + m_textScrollPosition.X;
						if (realWidth > size.Width)
						{
							m_textScrollPosition.X -= realWidth - size.Width;
							break;
						}
						if (realWidth < 0)
						{
							m_textScrollPosition.X -= realWidth;
						}
						break;
					}
					if (i < nLines - 1)
						height += data.LineHeight;
				}

				// The caret line's top relative to the view.
				int realHeight = height + m_textScrollPosition.Y;

				// Text shorter than the view is never scrolled vertically.
				if (data.Height < size.Height)
				{
					m_textScrollPosition.Y = 0;
				}
				else if (realHeight + data.LineHeight > size.Height)
				{
					// Scrolls up just enough to show the whole caret line. With view height 45,
					// line height 15 and the caret line at 60, Y goes from 0 to -30.
					m_textScrollPosition.Y -= realHeight - size.Height + data.LineHeight;
				}
				else if (realHeight < 0)
				{
					// A caret line above the view is brought to the top edge.
					m_textScrollPosition.Y -= realHeight;
				}
				else if ((data.Height - size.Height < -m_textScrollPosition.Y) && (m_textScrollPosition.Y < 0))
				{
					// Scrolled further than the content needs, for example after text was removed,
					// the view is pulled back so the last line touches the bottom.
					m_textScrollPosition.Y -= (data.Height - size.Height) + m_textScrollPosition.Y;
				}

			}
			else
			{
				Size textSize = DrawTextHelper.MeasureString(gr, text, font);
				int width = textSize.Width;

				// First closes any empty gap right of the text left by an earlier scroll, keeping
				// X at 0 or below. For example, view 88, text 120 and X -40 make X -32.
				int realWidth = width + m_textScrollPosition.X;
				if (realWidth < size.Width)
				{
					m_textScrollPosition.X += size.Width - realWidth;
				}
				if (m_textScrollPosition.X > 0)
				{
					m_textScrollPosition.X = 0;
				}

				string str = text.Substring(0, selectionEnd);
				textSize = DrawTextHelper.MeasureString(gr, str, font);
				width = textSize.Width;

				// Then the caret is brought into view horizontally, moving the text by exactly the
				// overshoot.
				int caretPosition = width + m_textScrollPosition.X;

				if (caretPosition > size.Width)
				{
					m_textScrollPosition.X -= caretPosition - size.Width;
				}
				else if (caretPosition < 0)
				{
					m_textScrollPosition.X -= caretPosition;
				}
			}
		}

		/// <summary>
		/// Moves the caret for Up, Down, Home and End over wrapped lines. The column is kept as a
		/// character count, not a pixel position. Shift in Always mode extends the selection from
		/// the anchor.
		/// </summary>
		private void HandleMultilineKey(Keys key, bool shift)
		{
			if (m_textDisplayRectangle.IsEmpty)
				return;

			using (Graphics gr = CreateGraphics())
			{
				Rectangle rect = m_textDisplayRectangle;
				string text = DisplayText;
				bool isDefaultText = IsDefaultText(text);
				// The placeholder has no real lines to move across, so the keys do nothing.
				if (isDefaultText) return;
				Font font = Font;
				int selEnd = SelectionStart + SelectionLength;

				bool rtl = RightToLeft;
				DrawTextHelper.WrapTextData data = DrawTextHelper.WrapText(gr, text, font, WordWrap ? rect.Width : int.MaxValue, rtl, null);
				int nLines = data.Lines.Length;
				int col = 0;
				int line = 0;
				for (; line < nLines; ++line)
				{
					DrawTextHelper.DrawLineData lineData = data.Lines[line];
					col = selEnd - lineData.Index;

					// The loop stops at the caret's line. If the caret is past every line, line
					// ends at nLines and Up then moves to the last line.
					if (col < lineData.Length || (!lineData.Wrap && col == lineData.Length))
						break;
				}
				if (key == Keys.Up)
					--line;
				else if (key == Keys.Down)
					++line;

				// Moving above the first line or below the last leaves selEnd unchanged, so the
				// caret stays where it was.
				if (line >= 0 && line < nLines)
				{
					DrawTextHelper.DrawLineData lineData = data.Lines[line];
					if (key == Keys.Home)
					{
						col = 0;
					}
					else if (key == Keys.End)
					{
						// On a wrapped line End stops one character short of the wrap point, which
						// keeps the caret on the same visual line.
						col = lineData.Length - (lineData.Wrap ? 1 : 0);
					}
					else if (key == Keys.Down && line == nLines - 1 && lineData.Length == 0)
					{
						// Moving Down onto a trailing empty line puts the caret at the very end of
						// the text.
						col = text.Length - lineData.Index;
					}
					else if (col > lineData.Length) col = lineData.Length;

					selEnd = lineData.Index + col;
				}
				// Shift in Always mode keeps the anchor and moves the caret end; otherwise the
				// selection collapses onto the new position.
				if (shift && TextSelectionMode == TouchTextBoxSelectionMode.Always)
					Select(SelectionStart, selEnd - SelectionStart);
				else
					Select(selEnd, 0);
			}
		}

		#endregion
	}
}
