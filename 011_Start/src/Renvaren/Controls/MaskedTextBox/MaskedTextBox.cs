/*
 * Implements a single-line text box that paints everything itself and keeps its text in a
 * MaskedTextProvider. The provider owns the editable content; whenever it raises TextChanged, the
 * control copies the provider's display form into base.Text and repaints. Selection is stored as
 * an anchor plus a signed length, so a negative length means the selection runs left of the
 * anchor. Mouse, keyboard, paste and property paths all end in Select or SetSelection, which clamp
 * through EnsureSelection, and painting reads that shared state to draw text, highlight and a
 * blinking caret. The background and border are cached in a shared back buffer and redrawn only
 * when marked dirty. When ValidatingType is set, the Validating event parses the provider text
 * into that type and reports the result through TypeValidationCompleted.
 */
namespace Renvaren.Controls.MaskedTextBox
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using System.Windows.Forms;
	using Renvaren.Controls.DetailView.DetailViewInternal;
	using Renvaren.Drawing;
	using System.Runtime;
	public class MaskedTextBox : System.Windows.Forms.Control
    {
        /// <summary>
        /// Factor from the last ScaleControl call, starting at (1,1). ScaleControl compares against
        /// it so the pixel sizes are rescaled only when the factor actually changes.
        /// </summary>
        private SizeF m_scaleFactor;
        /// <summary>
        /// Padding between the border and the text. X and Y are the left and top padding, while
        /// Width and Height hold the right and bottom padding rather than a size, as TextBoxMargin
        /// shows.
        /// </summary>
        private Rectangle m_textBoxMargin;        
        
        private int m_borderSize;
        private System.Drawing.Color m_borderColor;        
        private RenvarenBorderStyle m_borderStyle;
        private int m_borderCornerSize;        
        private bool m_borderShadow;
        private System.Drawing.Color m_disabledForeColor;

        private System.Drawing.Color m_lastBackColor;
        private System.Drawing.Image m_backgroundImage;
        /// <summary>
        /// Set by any change that alters the cached background image; DrawBackground redraws the
        /// back buffer while it is true and clears it afterwards.
        /// </summary>
        private bool m_backgroundDirty;
        private double m_backgroundOpacity;
        /// <summary>
        /// Bounds at the last background draw. A move or resize therefore forces a redraw even when
        /// nothing else changed.
        /// </summary>
        private System.Drawing.Rectangle m_lastBackgroundBounds;

        /// <summary>
        /// Parent seen at the last OnParentChanged, kept so the background handler can be
        /// unsubscribed from the old parent after Parent has already changed.
        /// </summary>
        private System.Windows.Forms.Control m_parent;
        /// <summary>
        /// Created once and reused, because removing a handler with -= needs a delegate equal to
        /// the one that was added.
        /// </summary>
        private EventHandler m_parentBackgroundInvalidated;

        // text box members
        private System.Windows.Forms.Timer m_caretTimer;
        private bool m_caretVisible;
        private System.Drawing.Color m_caretColor;
        private int m_caretWidth;

        /// <summary>
        /// Anchor of the selection. The caret is drawn at m_selStart + m_selLength, which is the
        /// end that moves.
        /// </summary>
        private int m_selStart;
        /// <summary>
        /// Signed selection length. For example, anchor 5 with length -3 covers characters 2 to 4
        /// and puts the caret at 2.
        /// </summary>
        private int m_selLength;
        private bool m_hideSelection;
        private System.Drawing.Color m_selectedBackColor;
        private System.Drawing.Color m_selectedForeColor;
        
        private bool m_rightToLeft;
        private HorizontalAlignment m_textAlign;
        private char m_passwordChar;
        private bool m_readOnly;
        private int m_maxLength;

        /// <summary>
        /// Text area used at the last paint. It stays empty until the first OnPaint, and hit
        /// testing and scrolling do nothing until then.
        /// </summary>
        private Rectangle m_textDisplayRectangle;
        /// <summary>
        /// Horizontal offset of the text. It is 0 or negative, and ScrollToCaret makes it more
        /// negative to reveal a caret past the right edge.
        /// </summary>
        private Point m_textScrollPosition;

        // text box validation members
        private MaskedTextProvider m_provider = null;
        private bool m_beepOnError = false;
        private bool m_hidePromptOnLeave = false;
        private System.Type m_validatingType = null;
        private IFormatProvider m_formatProvider = null;
        /// <summary>
        /// True only while MaskProviderTextChanged writes base.Text. The Text getter then returns
        /// base.Text instead of the provider text.
        /// </summary>
        private bool m_internalTextSet = false;        


		/// <summary>
		/// The message strings are public static fields, so an application can replace them, for
		/// example with translated text, after this initializer has run.
		/// </summary>
		static MaskedTextBox()
		{
			TypeValidationSucceeded = "Type validation succeeded.";
			MaskInputIncompleteMsg = "Mask input is not complete.";
			CantConvertToType = "cannot be converted to type";
		}
		/// <summary>
		/// Creates a private provider. Both this constructor and the next subscribe to the
		/// provider's TextChanged before Init, so later provider edits reach base.Text and repaint.
		/// </summary>
		public MaskedTextBox() 
		{
			m_provider = new MaskedTextProvider();
			m_provider.TextChanged += new EventHandler(MaskProviderTextChanged);
			Init();
		}
		/// <summary>
		/// Uses a caller-supplied provider, which is shared rather than copied. Passing null throws
		/// on the event subscription.
		/// </summary>
		public MaskedTextBox(MaskedTextProvider maskedTextProvider) 
		{
			m_provider = maskedTextProvider;
			m_provider.TextChanged += new EventHandler(MaskProviderTextChanged);
			Init();
		}

		/// <summary>
		/// Chains to the default constructor, so the mask is applied only after Init has set all
		/// defaults.
		/// </summary>
		public MaskedTextBox(string mask) : this()
		{ 
			m_provider.Mask = mask; 
		}

        /// <summary>
        /// Sets every field to its default and wires up the timer, cursor and validation. On
        /// Windows CE the style, double-buffer and cursor calls are skipped; elsewhere they go
        /// through reflection with null checks, so a missing member is simply ignored.
        /// </summary>
        private void Init()
        {
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                Type type = this.GetType();
                if (type != null)
                {
                    MethodInfo setStyle = type.GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                    if (setStyle != null)
                    {
                        setStyle.Invoke(this, new object[] { ControlStyles.SupportsTransparentBackColor, true });

                    }
                    PropertyInfo doubleBufferedInfo = type.GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(bool), new Type[] { }, null);
                    if (doubleBufferedInfo != null)
                    {
                        doubleBufferedInfo.SetValue(this, true, null);
                    }				
                }
            }

			
			// Identity scale. This matches a first ScaleControl call with factor (1,1), so that
			// call rescales nothing.
			m_scaleFactor = new SizeF(1, 1);
			m_borderSize = 1;
			m_borderStyle = RenvarenBorderStyle.FixedSingle;
			m_borderColor = SystemColors.WindowFrame;
			m_borderCornerSize = 10;
			m_borderShadow = false;
			m_disabledForeColor = SystemColors.GrayText;
			m_backgroundImage = null;
			m_backgroundOpacity = 1.0;
			m_backgroundDirty = true;
			m_lastBackgroundBounds = Rectangle.Empty;
			m_parent = null;
			m_parentBackgroundInvalidated = null;

			BackColor = SystemColors.Window;
			// An empty last color never equals the color seen at the first paint, so the first
			// DrawBackground always builds the background.
			m_lastBackColor = Color.Empty;
			// Two pixels of left and right padding and one pixel of top and bottom padding, in the
			// X, Y, Width, Height order described on the field.
			m_textBoxMargin = new Rectangle(2, 1, 2, 1);
			
			

			// Blink timer. Each 500 ms tick toggles caret visibility. It stays disabled until the
			// control gets focus or Select restarts it.
			m_caretTimer = new Timer();
			m_caretTimer.Enabled = false;
			m_caretTimer.Interval = 500;
			m_caretTimer.Tick += new EventHandler(CaretTimerTick);
            
			// next init values for text box
			m_caretVisible = false;
			m_caretColor = SystemColors.WindowText;
			m_caretWidth = 2;
			m_selStart = 0;
			m_selLength = 0;
			m_hideSelection = true;
			m_selectedBackColor = SystemColors.Highlight;
			m_selectedForeColor = SystemColors.HighlightText;
			m_textAlign = HorizontalAlignment.Left;
			m_passwordChar = '\0';
			m_readOnly = false;
			// 32767. This value is used only while the provider has an empty Format; otherwise
			// MaxLength reports the Format length.
			m_maxLength = Int16.MaxValue;
			m_textDisplayRectangle = Rectangle.Empty;
			m_textScrollPosition = Point.Empty;

			// set MaskedTextBox to IBeam cursor if it is possible
			if (Environment.OSVersion.Platform != PlatformID.WinCE)
			{
				// Looks up Cursors.IBeam by reflection, so the cursor is set only where that
				// property exists and returns a value.
				PropertyInfo pi = typeof(Cursors).GetProperty("IBeam", typeof(Cursor), new Type[] { });
				if (pi != null)
				{
					object oCursor = pi.GetValue(null, null);
					if (oCursor != null)
					{
						pi = this.GetType().GetProperty("Cursor", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(Cursor), new Type[] { }, null);
						if (pi != null)
						{
							pi.SetValue(this, oCursor, null);
						}
					}
				}
			}

			// get default validating
			Validating += new System.ComponentModel.CancelEventHandler(DoValidating);

			// set default size to 100x20 default control size is 0,0
			Size = new Size(100, 20);
		}

   

        /// <summary>
        /// Unhooks the provider event before dropping the reference. A new delegate built from the
        /// same target and method compares equal, so -= removes the original subscription.
        /// </summary>
        protected override void Dispose(bool disposing)
        {			
			// clean managed resources
			if (disposing)
			{
				if (m_provider != null)
				{
					m_provider.TextChanged -= new EventHandler(MaskProviderTextChanged);
				}
			}
            


			m_provider = null;
            m_parent = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rescales the current pixel sizes by the new factor. Border, corner and caret sizes use
        /// the width factor; margin X and Width use the width factor, and Y and Height use the
        /// height factor. For example, BorderSize 1 at factor 2 becomes 2, while at factor 0.4 it
        /// truncates to 0 and is raised back to 1.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);            
            if (m_scaleFactor != factor)
            {
                m_borderSize = (int)(BorderSize * factor.Width);
                if (m_borderSize < 1) 
                {
                    m_borderSize = 1;
                }
                m_borderCornerSize = (int)(BorderCornerSize * factor.Width);                
                m_caretWidth = (int)(CaretWidth * factor.Width);                
                
                
                m_textBoxMargin = new Rectangle((int)(ContentMargin.X * factor.Width), (int)(ContentMargin.Y * factor.Height), (int)(ContentMargin.Width * factor.Width), (int)(ContentMargin.Height * factor.Height));                
            }
            m_scaleFactor = factor;
        }

        /// <summary>
        /// The border is baked into the cached background, so a style change marks that cache dirty
        /// instead of only invalidating.
        /// </summary>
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
        /// Designer serialization pair: FixedSingle is the default, so only other styles are
        /// written and Reset restores it.
        /// </summary>
        protected virtual bool ShouldSerializeBorderStyle()
        {
            return BorderStyle != RenvarenBorderStyle.FixedSingle;
        }
        public virtual void ResetBorderStyle()
        {
            BorderStyle = RenvarenBorderStyle.FixedSingle;
        }

        /// <summary>
        /// Values below 1 are raised to 1 after the change check. Setting 0 while the size is
        /// already 1 therefore still marks the background dirty without changing the size.
        /// </summary>
        public int BorderSize
        {
            get { return m_borderSize; }
            set
            {
                if (m_borderSize != value)
                {
                    //BorderSize is at least 1
                    if (value < 1) 
                    {
                        value = 1;
                    }
                    m_borderSize = value;
                    SetBackgroundDirty();
                }
            }
        }

        /// <summary>
        /// An empty color maps to SystemColors.WindowFrame, the same default that Init uses.
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                if (m_borderColor != value)
                {
                    //if empty is set, border color will become default color
                    if (value.IsEmpty)
                    {
                        value = SystemColors.WindowFrame;
                    }
                    m_borderColor = value;
                    SetBackgroundDirty();
                }
            }
        }

        /// <summary>
        /// Negative values become 0, which gives square corners. DrawBackground further limits the
        /// radius to half of the smaller side.
        /// </summary>
        public int BorderCornerSize
        {
            get { return m_borderCornerSize; }
            set
            {
                if (m_borderCornerSize != value)
                {
                    //BorderCornerSize can be 0
                    if (value < 0)
                    {
                        value = 0;
                    }
                    m_borderCornerSize = value;
                    SetBackgroundDirty();
                }
            }
        }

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

        /// <summary>
        /// Only the text uses this color and the text is drawn on every paint, so a plain
        /// Invalidate is enough and the cached background is kept.
        /// </summary>
        public Color DisabledForeColor
        {
            get { return m_disabledForeColor; }
            set
            {
                if (m_disabledForeColor != value)
                {
                    //if empty is set, disabled foreColor will become default foreColor
                    if (value.IsEmpty)
                    {
                        value = SystemColors.GrayText;
                    }
                    m_disabledForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Clamped to the range 0 to 1. DrawBackground turns it into a byte, so 0.5 becomes 127.
        /// </summary>
        public double BackgroundOpacity
        {
            get { return m_backgroundOpacity; }
            set
            {
                if (m_backgroundOpacity != value)
                {
                    if (value > 1.0)
                    {
                        value = 1.0;
                    }
                    if (value < 0.0)
                    {
                        value = 0.0;
                    }
                    m_backgroundOpacity = value;
                    SetBackgroundDirty();
                }
            }
        }

        /// <summary>
        /// Compared by reference. Any new image object marks the background dirty, even when it
        /// holds the same pixels.
        /// </summary>
        public System.Drawing.Image BackgroundImage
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
            this.BackgroundImage = null;
        }


        /// <summary>
        /// A plain bool that hides the inherited RightToLeft. It swaps Delete with Backspace and
        /// flips the direction of the selection that Paste leaves.
        /// </summary>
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

        /// <summary>
        /// The getter returns the low end of the range: anchor 5 with length -3 gives 2. The setter
        /// keeps the current length and rejects negative starts before Select clamps the value to
        /// the text.
        /// </summary>
        public int SelectionStart
        {
            get { return m_selStart + (m_selLength < 0 ? m_selLength : 0); }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("SelectionStart", string.Format("Value of '{0}' is not valid for 'SelectionStart'", value));
                }
                Select(value, SelectionLength);
            }
        }

        /// <summary>
        /// The getter returns the absolute length. The setter reselects from the low end, so anchor
        /// 5, length -3 set to 3 becomes start 2, length 3 and no longer runs leftwards.
        /// </summary>
        public int SelectionLength
        {
            get { return Math.Abs(m_selLength); }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("SelectionLength", string.Format("Value of '{0}' is not valid for 'SelectionLength'", value));
                }
                Select(SelectionStart, Math.Abs(value));
            }
        }

        /// <summary>
        /// Reads the normalized range from Text, which is the provider text. The setter inserts the
        /// value at the selection start and selects what was inserted.
        /// </summary>
        public string SelectedText
        {
            get
            {
                int len = Math.Abs(m_selLength);
                if (len > 0)
                {
                    int start = m_selStart + (m_selLength < 0 ? m_selLength : 0);
                    return Text.Substring(start, len);
                }
                return string.Empty;
            }
            set
            {
                Paste(value, true);
            }
        }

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

        public System.Drawing.Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set
            {
                if (m_selectedBackColor != value)
                {
                    //If empty is set, selectedBackcolor will become default backcolor.
                    if (value.IsEmpty)
                    {
                        value = SystemColors.Highlight;
                    }
                    m_selectedBackColor = value;
                    Invalidate();
                }
            }
        }

        public System.Drawing.Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set
            {
                if (m_selectedForeColor != value)
                {
                    //If empty is set, selectedForeColor will become default foreColor
                    if (value.IsEmpty)
                    {
                        value = SystemColors.HighlightText;
                    }
                    m_selectedForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Outside the internal update the getter returns the provider text. The setter compares
        /// with that value, strips CR and LF (so "12\r\n34" becomes "1234"), clamps the selection
        /// against the new string and then hands it to the provider. The provider's TextChanged
        /// updates base.Text and repaints.
        /// </summary>
        public override string Text
		{
			get
			{
				if (m_provider == null ||
					m_internalTextSet == true)
				{
					return base.Text;
				}
				return m_provider.Text;
			}
			set
			{
				
				// only if text changed
				if (Text != value)
				{
					// For empty input EnsureSelection clamps against an empty string: a selection
					// at 5 with length 2 becomes 0 with length 0.
					if (string.IsNullOrEmpty(value))
					{
						EnsureSelection(string.Empty, m_selStart, m_selLength);
						if (m_provider != null)
							m_provider.Text = null;
					}
					else if (!string.IsNullOrEmpty(value))
					{
						// remove CR/LF
						value = value.Replace("\r", "").Replace("\n", "");
						EnsureSelection(value, m_selStart, m_selLength);
						if (m_provider != null)
						{
							m_provider.Text = value; 
						}
					}

					Invalidate();
				}
			}
		}

        /// <summary>
        /// Text is written by the designer only when the provider's ToString(true, true) differs
        /// from its Format string.
        /// </summary>
        protected virtual bool ShouldSerializeText()
        {
            if (m_provider == null) return false;
            return m_provider.ToString(true, true) != m_provider.Format;
        }

        /// <summary>
        /// Shows prompts while focused or when HidePromptOnLeave is off. Otherwise it uses the
        /// provider's ToString(false, true, PasswordChar). PasswordChar is passed to both forms, so
        /// '\0' leaves the characters readable.
        /// </summary>
        protected virtual string DisplayText
        {
            get 
            {
                if (!HidePromptOnLeave || this.Focused)
                {
                    return m_provider.ToDisplayString(PasswordChar);
                }
                return m_provider.ToString(false, true, PasswordChar);
            }
        }

        /// <summary>
        /// Also clears the internal flag in case TextChanged is raised by a path other than
        /// MaskProviderTextChanged.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
			m_internalTextSet = false;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Stored without a repaint; the new width shows at the next caret blink. ScaleControl
        /// multiplies this value when the scale changes.
        /// </summary>
        public int CaretWidth
        {
            get { return m_caretWidth; }
            set { m_caretWidth = value; }
        }

        public Color CaretColor
        {
            get { return m_caretColor; }
            set { m_caretColor = value; }
        }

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

        /// <summary>
        /// '\0' means no masking character. Any other value is also what blocks Copy and Cut.
        /// </summary>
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

        /// <summary>
        /// Checked by OnKeyPress and by the Delete, Ctrl+V and Ctrl+X branches of OnKeyDown.
        /// Selecting and copying still work while read-only.
        /// </summary>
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

        /// <summary>
        /// When the provider has a non-empty Format, its length wins over the stored value. EndKey
        /// uses this value as the starting point of its backward search.
        /// </summary>
        public int MaxLength
        {
            get 
            {
                if (m_provider.Format.Length > 0) return m_provider.Format.Length;
                return m_maxLength;
            }
            set 
            {
                if (m_maxLength != value)
                {
                    m_maxLength = value;
                }
            }
        }

        /// <summary>
        /// Same layout as the field: X and Y are left and top padding, Width and Height are right
        /// and bottom padding. A change marks the background dirty because the text area moves.
        /// </summary>
        public Rectangle ContentMargin
        {
            get
            {
                return m_textBoxMargin;
            }
            set
            {
                if (m_textBoxMargin != value)
                {
                    m_textBoxMargin = value;
                    SetBackgroundDirty();
                }
            }
        }

        public bool BeepOnError
        {
            get { return m_beepOnError; }
            set { m_beepOnError = value; }
        }

        public MaskedTextProvider MaskedTextProvider
        {
            get { return m_provider; }
        }

        /// <summary>
        /// The getter falls back to '_' only when there is no provider, for example after Dispose.
        /// The setter writes to the provider directly and needs one to exist.
        /// </summary>
        public char PromptChar
		{
			get { 
				if (m_provider == null) return '_';
				return m_provider.PromptChar; }
			set
			{
				m_provider.PromptChar = value;
				// refresh provider
				m_provider.Set("");
			}
		}

		/// <summary>
		/// Returns an empty string after Dispose. Both Mask and MaxLength are read by most editing
		/// methods to choose between plain and masked behaviour.
		/// </summary>
		public string Mask
        {
            get 
            {
				if (m_provider == null) return "";
				return m_provider.Mask; }
            set
            {
				m_provider.Mask = value;
            }
        }

        /// <summary>
        /// Rebuilds the flags from the provider's two booleans. ExcludePromptAndLiterals is 0 in
        /// MaskFormat, so a false side adds nothing: literals on and prompt off give
        /// IncludeLiterals, and both on give IncludePromptAndLiterals.
        /// </summary>
        public MaskFormat TextMaskFormat
        {
            get 
            {
                if (m_provider != null)
                    return ((m_provider.IncludeLiterals ? MaskFormat.IncludeLiterals : MaskFormat.ExcludePromptAndLiterals) |
                        (m_provider.IncludePrompt ? MaskFormat.IncludePrompt : MaskFormat.ExcludePromptAndLiterals));
                return MaskFormat.IncludeLiterals;
            }
            set
            {
                // Each flag is tested on its own, so IncludePromptAndLiterals sets both provider
                // switches.
                m_provider.IncludeLiterals = (value & MaskFormat.IncludeLiterals) == MaskFormat.IncludeLiterals;
                m_provider.IncludePrompt = (value & MaskFormat.IncludePrompt) == MaskFormat.IncludePrompt;
            }
        }
        /// <summary>
        /// IncludeLiterals is treated as the default, which also matches what the getter returns
        /// when there is no provider.
        /// </summary>
        protected virtual bool ShouldSerializeTextMaskFormat()
        {
            return TextMaskFormat != MaskFormat.IncludeLiterals;
        }
        public virtual void ResetTextMaskFormat()
        {
            TextMaskFormat = MaskFormat.IncludeLiterals;
        }

        /// <summary>
        /// PerformTypeValidation reads the provider's MaskCompleted directly; this wrapper adds the
        /// false result after the provider is gone.
        /// </summary>
        public bool MaskCompleted
        {
            get 
            {
                if (m_provider == null) return false;
                return m_provider.MaskCompleted; 
            }
        }

		/// <summary>
		/// Both Reset properties report true when there is no provider and pass straight through to
		/// it otherwise.
		/// </summary>
		public bool ResetOnSpace
		{
			get
			{
				if(m_provider==null) return true; return m_provider.ResetOnSpace;
			}
			set
			{
				m_provider.ResetOnSpace=value;
			}
		}

		public bool ResetOnPrompt
		{
			get
			{
				if(m_provider==null) return true; return m_provider.ResetOnPrompt;
			}
			set
			{
				m_provider.ResetOnPrompt=value;
			}
		}
        
        /// <summary>
        /// While unfocused, the new setting changes DisplayText at once, so the provider-changed
        /// handler is run directly to refresh base.Text and repaint.
        /// </summary>
        public bool HidePromptOnLeave
        {
            get { return m_hidePromptOnLeave; }
            set 
            {
                if (m_hidePromptOnLeave != value)
                {
                    m_hidePromptOnLeave = value;
                    if (!Focused) MaskProviderTextChanged(this, EventArgs.Empty);
                }
            }
        }

        public IFormatProvider FormatProvider
        {
            get { return m_formatProvider; }
            set { m_formatProvider = value; }
        }

        /// <summary>
        /// Null turns type validation off; PerformTypeValidation then returns null without raising
        /// any event.
        /// </summary>
        public Type ValidatingType
        {
            get { return m_validatingType; }
            set
            {
                if (m_validatingType != value)
                {
                    m_validatingType = value;
                }
            }
        }

        /// <summary>
        /// Text area inside both the border and the padding. For a 100x20 control with border 1 and
        /// margins (2,1,2,1) the result is X 3, Y 2, width 100-2-2-2 = 94 and height 20-1-1-2 = 16.
        /// </summary>
        private Rectangle TextBoxMargin
        {
            get
            {
                int x = BorderStyle == RenvarenBorderStyle.None ? 0 : m_borderSize;
                Rectangle retval = new Rectangle(m_textBoxMargin.X + x, m_textBoxMargin.Y + x,
                    (Width - m_textBoxMargin.X - m_textBoxMargin.Width - 2 * x),
                    (Height - m_textBoxMargin.Y - m_textBoxMargin.Height - 2 * x));
                return retval;
            }
        }

        /// <summary>
        /// Client rectangle shrunk by the border on each side, or the full client area with no
        /// border. The background image is stretched into it.
        /// </summary>
        private Rectangle ClientArea
        {
            get
            {                
                Rectangle innerRect = ClientRectangle;
                if (BorderStyle != RenvarenBorderStyle.None)
                {
                    innerRect.Inflate(-m_borderSize, -m_borderSize);
                }
                return innerRect;
            }
        }

        /// <summary>
        /// Uses the provider text length, so literals and prompts count as positions.
        /// </summary>
        public void SelectAll()
        {
            Select(0, Text.Length);
        }

        /// <summary>
        /// Redraws only when EnsureSelection reports a change. While focused it shows the caret and
        /// stops then starts the timer, which restarts the blink interval, so the caret stays
        /// visible right after a move.
        /// </summary>
        public void Select(int selStart, int selLength)
        {
            if (EnsureSelection(Text, selStart, selLength))
            {
                if (Focused)
                {
                    m_caretVisible = true;
                    m_caretTimer.Enabled = false;
                    m_caretTimer.Enabled = true;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Takes only string clipboard data and selects the pasted text. Non-text clipboard
        /// contents do nothing.
        /// </summary>
        public void Paste()
        {
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj != null && dataObj.GetDataPresent(typeof(string)))
            {
                Paste(Convert.ToString(dataObj.GetData(typeof(string))), true);
            }
        }

        public void Paste(string str)
        {
            Paste(str, false);
        }

        /// <summary>
        /// Inserts at the selection start, then places the selection using the count that InsertAt
        /// returns. For start 2 and count 3: with selectStr false the result is Select(5, 1); with
        /// true it is Select(2, 3); with true and RightToLeft it is Select(5, -3), the same range
        /// anchored on the right.
        /// </summary>
        public void Paste(string str, bool selectStr)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            int startPos = SelectionStart;
            int len = m_provider.InsertAt(str, startPos);

            // set new caret position
            int selLen = selectStr ? (RightToLeft ? -len : len) : 0;
            // A zero length becomes 1, so after a plain paste one position after the insert is
            // selected, as with masked caret movement.
            if (selLen == 0) selLen = 1;

            if (RightToLeft)
            {
                Select(startPos + (selectStr ? len : 0), selLen);
            }
            else
            {
                Select(startPos + (selectStr ? 0 : len), selLen);
            }
        }

        /// <summary>
        /// Shared by every property that affects border, fill or image, and by the parent's
        /// BackgroundInvalidated event.
        /// </summary>
        private void SetBackgroundDirty()
        {
            m_backgroundDirty = true;
            Invalidate();
        }

        /// <summary>
        /// Clamps the start to 0 through the text length, then limits the signed length so both
        /// ends stay inside the text. With "abcd", (3, 5) becomes (3, 1) and (2, -5) becomes (2,
        /// -2). It returns true only when the stored values change, which is what Select uses to
        /// decide whether to repaint.
        /// </summary>
        private bool EnsureSelection(string text, int selStart, int selLength)
        {
            if (selStart < 0)
                selStart = 0;
            else if (selStart > text.Length)
                selStart = text.Length;
            if (selStart + selLength > text.Length)
                selLength = text.Length - selStart;
            else if (selStart + selLength < 0)
                selLength = -selStart;

            if (m_selStart != selStart || m_selLength != selLength)
            {
                m_selStart = selStart;
                m_selLength = selLength;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mask-aware version of Select used by mouse and focus paths. With a mask, a start on a
        /// literal or filled position is moved by the provider's edit-position search. A zero
        /// length becomes 1, so the caret always covers one position, and a selection whose last
        /// position is not a prompt is stretched up to the next edit position.
        /// </summary>
        private void SetSelection(int selStart, int selLen)
        {
            int start = selStart;
            int len = selLen;

            if (!String.IsNullOrEmpty(Mask))
            {
                int startPos = start;
                // The MaxLength test comes first, so a start one past the end never indexes
                // Format. If the search with true lands on start itself, the search with false is
                // used instead.
                if ((start == MaxLength) || (m_provider.Format[start] != PromptChar))
                {
                    if (m_provider.FindEditPositionFrom(start, true) ==
                        start)
                    {
                        start = m_provider.FindEditPositionFrom(start, false);
                    }
                    else
                    {
                        start = m_provider.FindEditPositionFrom(start, true);
                    }
                }

                // we don't want to select non edit positions
                int end = startPos + len - (len > 0 ? 1 : 0);
                if (end < 0) end = 0;
                if (end >= m_provider.Format.Length) end = m_provider.Format.Length - 1;
                if (len == 0)
                {
                    len = 1;
                }
                else if (m_provider.Format[end] != PromptChar)
                {
                    len += m_provider.FindEditPositionFrom(start + len, true) - (start + len);
                    if (len == 0) len = 1;
                }
            }
            Select(start, len);
        }

        /// <summary>
        /// Raised only from InsertChar, and only when BeepOnError is on and the provider rejects
        /// the character.
        /// </summary>
        public event MaskInputRejectedEventHandler MaskInputRejected;

        private void OnMaskInputRejected(MaskInputRejectedEventArgs e)
        {
            if (MaskInputRejected != null)
            {
                MaskInputRejected(this, e);
            }
        }

        /// <summary>
        /// Draws 2 × BorderSize one-pixel horizontal lines just below the top border, each fainter
        /// than the last. With border 2 there are 4 lines, inc is 256/8 = 32, and the alphas are
        /// 127, 95, 63 and 31. The lines are blended over what is already drawn.
        /// </summary>
        private void DrawBorderShadow(Graphics gr)
        {
            if (m_borderColor != Color.Transparent)
            {
                Rectangle insideRect = new Rectangle(0, m_borderSize, ClientSize.Width, 1);
                int n_areaSize = m_borderSize * 2;
                int inc = 256 / (n_areaSize * 2);
                for (int i = 0; i < n_areaSize; i++)
                {
                    Color c = ColorEx.FromArgb(255 - ((i + n_areaSize) * inc), m_borderColor.R, m_borderColor.G, m_borderColor.B);
                    Renvaren.Drawing.GraphicsEx.BlendRectangle(gr, insideRect, c);
                    insideRect.Y += 1;
                }
            }
        }

        /// <summary>
        /// Builds background, image, shadow and border in the shared "TempBuffer" back buffer and
        /// then copies it to the target. The buffer is reused only when nothing is dirty, the
        /// effective back color and bounds match the last draw, and the buffer is still valid for
        /// this control. With no buffer it draws straight onto the given graphics.
        /// </summary>
        private void DrawBackground(Graphics graphics)
        {
            bool isTransparent = BackColor == Color.Transparent;
            // For a transparent control the parent's BackColor is the color used for fills and for
            // change detection.
            Color backUnderControl = isTransparent && Parent != null ? Parent.BackColor : BackColor;
            if (m_lastBackColor != backUnderControl)
            {
                m_backgroundDirty = true;
            }
            if (Bounds != m_lastBackgroundBounds)
            {
                m_backgroundDirty = true;
            }

            BackBuffer backBuffer = BackBufferManager.GetBackBuffer("TempBuffer");
            bool isValidBackground = !m_backgroundDirty &&
                (backBuffer != null && backBuffer.IsValid(this));
            m_lastBackColor = backUnderControl;
            m_lastBackgroundBounds = Bounds;
            if (!isValidBackground)
            {
                Graphics gr = (backBuffer != null ? backBuffer.GetGraphics(this) : graphics);
                // Opacity as a byte: 1.0 gives 255 and 0.5 gives 127. The value 255 is treated as
                // fully opaque below.
                byte bytBackgroundOpacity = (byte)(BackgroundOpacity * 255);
                int cornerRadius = BorderCornerSize;
                int minSize = Math.Min(Width, Height);
                // The radius is limited to half the smaller side, so a 100x20 control with radius
                // 15 is drawn with radius 10.
                if (cornerRadius > minSize / 2)
                {
                    cornerRadius = minSize / 2;
                }
				// if background color is transparent, draw parent background,
				// if parent background doesn't exist, control background by its background color
                if (isTransparent || bytBackgroundOpacity != 255 || BorderStyle == RenvarenBorderStyle.Rounded)
                {
                    IDrawBackground parentBackground = this.Parent as IDrawBackground;
                    if (parentBackground != null)
                    {
                        parentBackground.DrawBackground(gr, this.Bounds);
                    }
                    else
                    {
						if (Parent != null)
							gr.Clear(Parent.BackColor);
						else
							gr.Clear(BackColor);
                    }
                }
                else
                {
                    gr.Clear(backUnderControl);
                }

                // Blending is needed only for partial opacity. Fully opaque is already covered by
                // the clear, and opacity 0 leaves just what lies behind.
                bool backgroundNeedsBlading = !isTransparent && bytBackgroundOpacity != 0 && bytBackgroundOpacity != 255;

                // A pen is centred on its line, so the border rectangle starts half the border
                // width inside the edge to keep the stroke in the control. Border 3 gives 1.
                int inc = m_borderSize / 2;
				if (inc < 0)
					inc = 0;

				// 0 hack for pocket pc when borderSize is odd
				int paddingSize = 0;
				if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
				{
					// On Windows CE an even border shrinks the drawn rectangle by one more pixel;
					// an odd border adds nothing.
					paddingSize = ((m_borderSize % 2 != 0) ? 0 : 1);
				}

                Image background = BackgroundImage;
                Rectangle imageRect = (background == null) ? Rectangle.Empty : new Rectangle(0, 0, background.Width, background.Height);
                switch (BorderStyle)
                {
                    case RenvarenBorderStyle.None:
                        {
                            // fill area
                            if (backgroundNeedsBlading)
                            {
                                Renvaren.Drawing.GraphicsEx.BlendRectangle(gr, this.ClientRectangle, ColorEx.FromColor(bytBackgroundOpacity, backUnderControl));
                            }
                            if (background != null)
                            {
                                Renvaren.Drawing.GraphicsEx.DrawImageEx(gr, background, ClientArea, imageRect);
                            }
                            break;
                        }
                    case RenvarenBorderStyle.FixedSingle:
                    default:
                        {
                            if (backgroundNeedsBlading)
                            {
                                Renvaren.Drawing.GraphicsEx.BlendRectangle(gr, this.ClientRectangle, ColorEx.FromColor(bytBackgroundOpacity, backUnderControl));
                            }
                            if (background != null)
                            {
                                Renvaren.Drawing.GraphicsEx.DrawImageEx(gr, background, ClientArea, imageRect);
                            }
                            // BorderShadow
                            if (m_borderShadow)
                            {
                                DrawBorderShadow(gr);
                            }

                            // draw border
                            if (m_borderColor != Color.Transparent)
                            {
                                using (System.Drawing.Pen pen = new System.Drawing.Pen(m_borderColor, m_borderSize))
                                {
                                    // inc = size/2 plus rest of round
                                    gr.DrawRectangle(pen, inc, inc, ClientSize.Width - paddingSize - m_borderSize, ClientSize.Height - paddingSize - m_borderSize);
                                }
                            }
                            break;
                        }
                    // Fills the rounded shape when opaque, then clips to the same rounded region
                    // so blending, image and shadow stay out of the corners. The clip is reset
                    // before the border is drawn.
                    case RenvarenBorderStyle.Rounded:
                        {
                            // fill area
                            if (!isTransparent && bytBackgroundOpacity == 255)
                            {
                                using (Brush brush = new SolidBrush(backUnderControl))
                                {
                                    GraphicsEx.FillRoundedRectangle(gr, brush, 0, 0, Width, Height, cornerRadius, RoundedCornerStyles.All);
                                }
                            }

                            using (System.Drawing.Region region = GraphicsEx.RoundedRegion(0, 0,
                                Width, Height, cornerRadius, RoundedCornerStyles.All))
                            {
                                gr.Clip = region;

                                if (m_borderShadow || backgroundNeedsBlading)
                                {
                                    if (backgroundNeedsBlading)
                                    {
                                        Renvaren.Drawing.GraphicsEx.BlendRectangle(gr, this.ClientRectangle, ColorEx.FromColor(bytBackgroundOpacity, backUnderControl));
                                    }
                                    if (background != null)
                                    {
                                        Renvaren.Drawing.GraphicsEx.DrawImageEx(gr, background, ClientArea, imageRect);
                                    }
                                    if (m_borderShadow)
                                    {
                                        DrawBorderShadow(gr);
                                    }
                                }
                                else if (background != null)
                                {
                                    Renvaren.Drawing.GraphicsEx.DrawImageEx(gr, background, ClientArea, imageRect);
                                }
								gr.ResetClip();
                            }

                            // draw border
                            if (m_borderColor != Color.Transparent)
                            {
                                using (System.Drawing.Pen pen = new System.Drawing.Pen(m_borderColor, m_borderSize))
                                {
                                    // use the default rounded rect go get perfect rounded corners
                                    GraphicsEx.DrawRoundedRectangle(gr, pen, inc, inc,
                                        ClientSize.Width - m_borderSize + 1, ClientSize.Height - m_borderSize + 1, cornerRadius, RoundedCornerStyles.All);
                                }
                            }
                            break;
                        }
                }
            }

            if (backBuffer != null)
            {
                graphics.DrawImage(backBuffer.GetImage(this), 0, 0);
            }
            // Cleared even when the cached image was reused, so only a later property change,
            // color or bounds change, or parent notice forces a rebuild.
            m_backgroundDirty = false;
        }

		/// <summary>
		/// All background work happens in OnPaint through DrawBackground, so the default erase is
		/// skipped.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Do nothing
		}

		/// <summary>
		/// Paint order: background, then text clipped to the text area, then the caret when it is
		/// in its visible blink phase. On Windows CE this is drawn into the shared "BackBuffer" and
		/// copied out at the end; on other platforms it is drawn straight to the screen so
		/// transparency shows through.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
        {
            BackBuffer backBuffer = null;
            Graphics graphics = e.Graphics;
            if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // don't use backBuffer for the desktop, since otherwise it won't do 
                // transparency for BackColor = Color.Transparent.
                backBuffer = BackBufferManager.GetBackBuffer("BackBuffer");
                graphics = (backBuffer != null ? backBuffer.GetGraphics(this) : e.Graphics);
            }
			
			DrawBackground(graphics);
            
            Rectangle textRect = TextBoxMargin;
            string displayText = DisplayText;
            Font displayFont = this.Font;
            Color displayForeColor = Enabled ? this.ForeColor : m_disabledForeColor;
            // selection end
            int selectionEnd = m_selStart + m_selLength;

            using (Region region = new Region(textRect))
            {
                graphics.Clip = region;

                // textRect can be changed by following command (applied alignment and scrolled position)
                m_textDisplayRectangle = textRect;
                DrawSingleLine(graphics, displayText, displayFont, displayForeColor, textRect);

                graphics.ResetClip();
            }

            if (m_caretVisible)
            {
                DrawCaret(graphics, displayText, displayFont, textRect, selectionEnd);
            }
            
            if (backBuffer != null)
            {
                e.Graphics.DrawImage(backBuffer.GetImage(this), 0, 0);
            }

            base.OnPaint(e);
        }
        /// <summary>
        /// Repeats the alignment and scroll arithmetic of DrawSingleLine to find where the text
        /// starts, then places a CaretWidth-wide bar after the prefix ending at selectionEnd,
        /// centred on the text height. For left alignment, rect X 3, scroll -10 and a 40-pixel
        /// prefix, the bar is drawn at 3 - 10 + 40 - 1 = 32.
        /// </summary>
        private void DrawCaret(Graphics gr, string text, Font font, Rectangle rect, int selectionEnd)
        {
            // "X" is measured only to get a line height for empty text; the width is then forced
            // to 0.
            Size textSize = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, string.IsNullOrEmpty(text) ? "X" : text, font);
			int width = string.IsNullOrEmpty(text) ? 0 : textSize.Width;
			int height = textSize.Height;
            if (width > rect.Width)
            {
                width = rect.Width;
            }
            if (TextAlign != HorizontalAlignment.Left)
            {
                int offset = rect.Width - width;
                if (TextAlign == HorizontalAlignment.Center) offset /= 2;
                rect.X += offset;
            }
            rect.X += m_textScrollPosition.X;
            rect.Width = CaretWidth;
            rect.Y += (rect.Height - height) / 2;
            rect.Height = height;
            // draw caret
            if (selectionEnd > text.Length)
            {
                selectionEnd = text.Length;
            }
            string str = text.Substring(0, selectionEnd);
            Size str_size = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, str, font);
            width = str_size.Width;
            using (Brush brush = new SolidBrush(m_caretColor))
            {
                rect.X += width - 1;
                gr.FillRectangle(brush, rect);
            }
        }
        /// <summary>
        /// Aligns the text within the rectangle, for example width 94, text 40 and Center give an
        /// offset of 27, then applies the scroll offset. Without a visible selection it draws the
        /// text in one call. Otherwise it draws three fragments in sequence: before the selection,
        /// the selection on SelectedBackColor, and after it, each starting where the previous one
        /// ended.
        /// </summary>
        private void DrawSingleLine(Graphics gr, string text, Font font, Color foreColor, Rectangle rect)
        {
            using (System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(foreColor))
            {
                Size textSize = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, string.IsNullOrEmpty(text) ? "X" : text, font);
				int width = string.IsNullOrEmpty(text) ? 0 : textSize.Width;
                int height = textSize.Height;
                if (width > rect.Width)
                {
                    width = rect.Width;
                }

                if (TextAlign != HorizontalAlignment.Left)
                {
                    int offset = rect.Width - width;
                    if (TextAlign == HorizontalAlignment.Center) offset /= 2;
                    rect.X += offset;
                }
                rect.X += m_textScrollPosition.X;
                rect.Width = width - m_textScrollPosition.X;
                rect.Y += (rect.Height - height) / 2;
                rect.Height = height;

                // if there is not selection there is no need to split output, so draw
                // text as it is
                if ((!Focused && HideSelection) || m_selLength == 0)
                {
                    Renvaren.Drawing.GraphicsEx.DrawStringEx(gr, text, font, solidBrush, rect.X, rect.Y);
                }
                else
                {
                    int selectionStart = m_selStart + (m_selLength < 0 ? m_selLength : 0);
                    int selectionLen = Math.Abs(m_selLength);

                    Rectangle tmpRect = rect;
                    // we have to draw text in fragments
                    // selected and non-selected
                    if (selectionStart < 0)
                    {
                        selectionLen += selectionStart;
                        selectionStart = 0;
                    }
                    if (selectionStart > 0)
                    {
                        string str = text.Substring(0, selectionStart);
                        Size str_size = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, str, font);
                        width = str_size.Width;
                        if (width > rect.Width)
                        {
                            width = rect.Width;
                        }
                        tmpRect.Width = width;
                        Renvaren.Drawing.GraphicsEx.DrawStringEx(gr, str, font, solidBrush, tmpRect.X, tmpRect.Y);
                        tmpRect.X += width;
                    }
                    using (SolidBrush selFgBrush = new SolidBrush(SelectedForeColor))
                    {
                        using (SolidBrush selBgBrush = new SolidBrush(SelectedBackColor))
                        {                            
                            // The later fragments are skipped once the running x position is past
                            // the control's width, since they would be clipped anyway.
                            if (tmpRect.X < Width)
                            {
                                string str = text.Substring(selectionStart, selectionLen);
                                Size str_size = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, str, font);
                                width = str_size.Width;
                                tmpRect.Width = width;
                                gr.FillRectangle(selBgBrush, tmpRect);
                                Renvaren.Drawing.GraphicsEx.DrawStringEx(gr, str, font, selFgBrush, tmpRect.X, tmpRect.Y);
                                tmpRect.X += width;
                            }
                        }
                    }
                    if (text.Length > selectionStart + selectionLen && tmpRect.X < Width)
                    {
                        string str = text.Substring(selectionStart + selectionLen);
                        Size str_size = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, str, font);
                        width = str_size.Width;
                        tmpRect.Width = width;
                        Renvaren.Drawing.GraphicsEx.DrawStringEx(gr, str, font, solidBrush, tmpRect.X, tmpRect.Y);
                        tmpRect.X += width;
                    }
                }
            }
        }

        #region control events

        /// <summary>
        /// Moves the BackgroundInvalidated subscription from the old parent to the new one, so a
        /// parent that can draw its own background can force this control's cached background to
        /// rebuild.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (m_parentBackgroundInvalidated == null)
            {
                m_parentBackgroundInvalidated = new EventHandler(ParentBackgroundInvalidated);
            }
            IDrawBackground background = m_parent as IDrawBackground;
            if (background != null)
            {
                background.BackgroundInvalidated -= m_parentBackgroundInvalidated;
            }
            background = Parent as IDrawBackground;
            if (background != null)
            {
                background.BackgroundInvalidated += m_parentBackgroundInvalidated;
            }
            m_parent = Parent;
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Focus returns false when the control cannot take focus, in which case the click is
        /// ignored and base.OnMouseDown is not raised. A left click moves the caret to the clicked
        /// character, which SetSelection widens to one position under a mask.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
		{
            if (Focus())
            {
                // mouse will be here only if it is enabled (cant get focus when disabled)
                if (e.Button == MouseButtons.Left)
                {
                    int newCaretPos = GetCharIndexFromPoint(e.X, e.Y, false);
                    // new caret position
                    SetSelection(newCaretPos, 0);

                    ScrollToCaret();
                }
                base.OnMouseDown(e);
            }
		}

		/// <summary>
		/// While dragging with the left button, the selection is extended from the anchor to the
		/// character under the pointer. Refresh repaints at once so the highlight follows the
		/// mouse.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int endSelChar = GetCharIndexFromPoint(e.X, e.Y, true);
				// The length is signed, so dragging left of the anchor produces a negative length
				// instead of moving the anchor.
				SetSelection(m_selStart, endSelChar - m_selStart);

				ScrollToCaret();
				Refresh();
			}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Reapplies the current selection through SetSelection so that, under a mask, the range
		/// left by the drag is snapped onto edit positions.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			SetSelection(m_selStart, m_selLength);
            base.OnMouseUp(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
		}

		/// <summary>
		/// base.OnKeyDown runs first, so a KeyDown handler that sets Handled prevents the built-in
		/// behaviour. Keys that are not handled here, and the editing keys while ReadOnly, are left
		/// unhandled. ScrollToCaret runs afterwards in every case.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (!e.Handled)
			{
				e.Handled = true;

				// KeyData includes the modifiers, so each arrow, Home and End case lists its Shift
				// form. Control combinations other than those listed fall to default.
				switch (e.KeyData)
				{
					case Keys.Delete:
						{
							if (!ReadOnly)
							{
								// With RightToLeft the two deletion directions swap: Delete runs
								// Backspace, and the Backspace character in OnKeyPress runs
								// Delete.
								if (RightToLeft)
								{
									Backspace();
								}
								else
								{
									Delete();
								}
							}
							else
							{
								e.Handled = false;
							}
							break;
						}

					case Keys.Shift | Keys.Up:
					case Keys.Up:
						UpKey(e.Shift);
						break;

					case Keys.Shift | Keys.Left:
					case Keys.Left:
						LeftKey(e.Shift);
						break;

					case Keys.Shift | Keys.Down:
					case Keys.Down:
						DownKey(e.Shift);
						break;

					case Keys.Shift | Keys.Right:
					case Keys.Right:
						RightKey(e.Shift);
						break;

					case Keys.Shift | Keys.Home:
					case Keys.Home:
						HomeKey(e.Shift);
						break;

					case Keys.Shift | Keys.End:
					case Keys.End:
						EndKey(e.Shift);
						break;

					case Keys.Clear:
						Clear();
						break;

					case Keys.Control | Keys.A:
						SelectAll();
						break;

					case Keys.Control | Keys.C:
						// Copy has no ReadOnly check, because it does not change the text.
						Copy();
						break;

					case Keys.Control | Keys.V:
						if (!ReadOnly)
						{
							Paste();
						}
						else
						{
							e.Handled = false;
						}
						break;

					case Keys.Control | Keys.X:
						if (!ReadOnly)
						{
							Cut();
						}
						else
						{
							e.Handled = false;
						}
						break;

					default:
						e.Handled = false;
						break;
				}
			}

            this.ScrollToCaret();
		}

		/// <summary>
		/// Handles character input after KeyPress handlers have had their turn. Enter, LF, Escape
		/// and Tab are passed to handlers that currently do nothing. Any other character from space
		/// upward is inserted, and remaining control characters are swallowed without effect.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if (ReadOnly || e.Handled)
				return;
			char keyChar = e.KeyChar;
			switch (keyChar)
			{
				case '\r':
					EnterKey(false);
					break;

				case '\n':
					EnterKey(true);
					break;

				case '\u001B':
					EscapeKey();
					break;

				// tab
				case '\t':
					TabKey();
					break;

				// back space
				case '\b':
					if (RightToLeft)
					{
						Delete();
					}
					else
					{
						Backspace();
					}
					break;

				default:
					// Characters below 32 are excluded here, but e.Handled is still set, so they
					// are consumed.
					if (keyChar >= 32)
					{
						InsertChar(keyChar);
					}
					e.Handled = true;
					break;
			}

            this.ScrollToCaret();
		}

		/// <summary>
		/// Reapplies the selection through SetSelection so a mask-snapped caret exists before the
		/// timer starts. The caret is shown at once instead of waiting for the first tick.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
        {
			// set caret visible immediatly (don't wait for timer)
			SetSelection(SelectionStart, SelectionLength);
            base.OnGotFocus(e);
            m_caretTimer.Enabled = true;
			m_caretVisible = true;
            Invalidate();
        }
        /// <summary>
        /// Stops blinking and repaints synchronously, so the caret and any focus-only display are
        /// gone before LostFocus is raised.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
			m_caretTimer.Enabled = false;
			m_caretVisible = false;
            Refresh();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		#endregion

		#region private events

		/// <summary>
		/// Copies the provider's display form (prompts, password characters) into base.Text so the
		/// window text matches what is painted. The flag makes any read of Text during that
		/// assignment return the stored base value instead of the provider text; OnTextChanged also
		/// clears it.
		/// </summary>
		private void MaskProviderTextChanged(object sender, EventArgs e)
		{
			m_internalTextSet = true;
			base.Text = DisplayText;
			m_internalTextSet = false;
			Invalidate();
		}

		/// <summary>
		/// Each tick flips visibility and repaints; OnPaint draws the caret only in the visible
		/// phase.
		/// </summary>
		private void CaretTimerTick(object sender, EventArgs e)
		{
			m_caretVisible = !m_caretVisible;
			Invalidate();
		}

		/// <summary>
		/// Raised by an IDrawBackground parent whose background changed, since the cached copy of
		/// it under this control is now out of date.
		/// </summary>
		private void ParentBackgroundInvalidated(object sender, EventArgs e)
        {
            SetBackgroundDirty();
        }

        #endregion

        #region text box procedures

        /// <summary>
        /// Receives true for a line feed and false for a carriage return. Neither character is
        /// inserted into the text.
        /// </summary>
        private void EnterKey(bool ctrl)
        {

        }

        private void TabKey()
        {

        }

        private void EscapeKey()
        {

        }

        /// <summary>
        /// Without a mask, End moves the caret past the last character, or with Shift extends from
        /// the anchor to there: anchor 2 in a 6-character text gives Select(2, 4). With a mask it
        /// searches back from MaxLength for the last edit position and selects that one position,
        /// or extends the selection through it with Shift.
        /// </summary>
        private void EndKey(bool shift)
        {
            if (String.IsNullOrEmpty(Mask))
            {
                // when not shift key is pressed, cursor is moved behind last character
				if (shift)
				{
					Select(m_selStart, Text.Length - m_selStart);
				}
				else
				{
					Select(Text.Length, 0);
				}
            }
            else
            {
                int end = m_provider.FindEditPositionFrom(MaxLength, false);

                // when not shift key is pressed, cursor is moved behind last edit position
				if (shift)
				{
					Select(m_selStart, end - m_selStart + 1);
				}
				else
				{
					Select(end, 1);
				}
            }
        }

        /// <summary>
        /// Without a mask, Home puts the caret at 0, or with Shift selects back from the anchor:
        /// anchor 4 gives Select(4, -4), covering 0 to 3. With a mask, a search from -1 finds the
        /// first edit position, which is selected on its own or used as the left end of the
        /// selection.
        /// </summary>
        private void HomeKey(bool shift)
        {
            if (String.IsNullOrEmpty(Mask))
            {
                // when not shift key is pressed, cursor is pushed on zero position
				if (shift)
				{
					Select(m_selStart, 0 - m_selStart);
				}
				else
				{
					Select(0, 0);
				}
            }
            else
            {
                int start = m_provider.FindEditPositionFrom(-1, true);

                // when not shift key is pressed, cursor is pushed on first edit position
				if (shift)
				{
					Select(m_selStart, start - m_selStart);
				}
				else
				{
					Select(start, 1);
				}
            }
        }

        /// <summary>
        /// Without a mask, Shift grows the signed length by one, and a plain Right collapses to a
        /// caret just past the selection end. With a mask, it finds the next edit position after
        /// the last selected position and either selects it alone or extends to include it. Anchor
        /// 2, length 1 and a next position of 3 give Select(2, 2).
        /// </summary>
        private void RightKey(bool shift)
        {
            if (String.IsNullOrEmpty(Mask))
            {
				if (shift)
				{
					Select(m_selStart, m_selLength + 1);
				}
				else
				{
					Select(m_selStart + m_selLength + 1, 0);
				}
            }
            else
            {
                // The index of the last selected position: for a positive length it is anchor +
                // length - 1, otherwise anchor + length.
                int end = m_selStart + m_selLength - (m_selLength > 0 ? 1 : 0);
                int next = m_provider.FindEditPositionFrom(end, true);

				if (shift)                
				{
					int length = next - m_selStart;
					
					Select(m_selStart, length + (length >= 0 ? 1 : 0));
				}
				else
				{
					Select(next, 1);
				}
            }
        }

        /// <summary>
        /// Mirror of RightKey. Without a mask it shrinks the signed length or moves the caret one
        /// left of the selection end. With a mask it searches from the last selected position with
        /// false, and a Shift result of length 0 becomes 1 so the anchor position stays selected.
        /// </summary>
        private void LeftKey(bool shift)
        {
            if (String.IsNullOrEmpty(Mask))
            {
				if (shift)
				{
					Select(m_selStart, m_selLength - 1);
				}
				else
				{
					Select(m_selStart + m_selLength - 1, 0);
				}
            }
            else
            {
                int end = m_selStart + m_selLength - (m_selLength > 0 ? 1 : 0);
                int previous = m_provider.FindEditPositionFrom(end, false);
				
				if (shift)
				{
					int selLength = previous - m_selStart;
					Select(m_selStart, selLength == 0 ? 1 : selLength);
				}
				else
				{
					Select(previous, 1);
				}
            }
        }


        /// <summary>
        /// Single-line control, so Down behaves as Right and Up as Left, including Shift selection.
        /// </summary>
        private void DownKey(bool shift)
        {
            // same as right key
            RightKey(shift);
        }

        private void UpKey(bool shift)
        {
            // same as left key
            LeftKey(shift);
        }

        /// <summary>
        /// Goes through the Text setter's empty branch, which collapses the selection to 0 and sets
        /// the provider text to null.
        /// </summary>
        private void Clear()
        {
            // clear all added characters
            Text = null;
        }

        /// <summary>
        /// Without a mask and without a selection, the position before the caret is passed to
        /// RemoveAt along with the stored length, and at position 0 nothing happens. With a mask,
        /// RemoveAt runs at the anchor and the caret moves to the edit position found from there
        /// with false.
        /// </summary>
        private void Backspace()
        {
            int start = m_selStart;
            // remove everything from provider
            if (String.IsNullOrEmpty(Mask))
            {
                // not masked char can be removed with BackSpace (delta == 0) or Delete (delta == 1)
                if (m_selLength == 0) start--;

                // remove char end mode backspace
                if (start >= 0)
                {
                    m_provider.RemoveAt(start, m_selLength);
                    Select(start, 0);
                }
            }
            else
            {
                m_provider.RemoveAt(start, m_selLength);

				// select the previous edit position
				int next = m_provider.FindEditPositionFrom(start, false);
				Select(next, 1);
            }

			// caret refresh timer is not started, so we have to do it manually
			if (Focused)
			{
				m_caretVisible = true;
			}
			Invalidate();
        }

        /// <summary>
        /// Removes starting at the anchor with the stored signed length, then leaves the caret at
        /// the same index. With a mask, that one position is selected.
        /// </summary>
        private void Delete()
        {
			int start = m_selStart;
            // we don't want to move selected char (in case of pressing delete in middle of
            // text (not last char)
            int len = m_selLength;
            m_provider.RemoveAt(start, len);

            // in case of String.IsNullOrEmpty Mask we want to select next character
            Select(start, String.IsNullOrEmpty(Mask) ? 0 : 1);

            // caret refresh timer is not started, so we have to do it manually
            if (Focused)
            {
                m_caretVisible = true;
            }
            Invalidate();
        }

        /// <summary>
        /// Without a mask, a selection is replaced by the character, otherwise the character is
        /// inserted, and the caret moves one past the start. With a mask, the character is written
        /// into the current position and the selection moves to the edit position found forward
        /// from it. A rejected character beeps and raises MaskInputRejected only when BeepOnError
        /// is on.
        /// </summary>
        private void InsertChar(char c)
        {
            int start = SelectionStart;
            int len = SelectionLength;
            if (String.IsNullOrEmpty(Mask))
            {
                if (len > 0)
                {
                    m_provider.Replace(c, start, len);
                }
                else
                {
                    m_provider.InsertAt(Convert.ToString(c), start);
                }
                start++;
				if (start < 0)
					start = 0;
                Select(start, 0);
            }
            else                
            {
                // If the current position is not an empty prompt, the character goes to the first
                // edit position instead, replacing one position.
                if (m_provider.Format[start] != PromptChar)
                {
                    start = m_provider.FindEditPositionFrom(-1, true);
                    len = 1;
                }

                if (m_provider.Replace(c, start, len))
                {
                    start = m_provider.FindEditPositionFrom(start, true);
                    Select(start, 1);
                }
                else
                {
                    // make a beep                     
                    if (BeepOnError)
                    {
                        Imports.MessageBeep(Imports.BeepAlert.Exclamation);
                        OnMaskInputRejected(new MaskInputRejectedEventArgs(start));
                    }
                }
            }
        }

		/// <summary>
		/// Copies the normalized selected range of the provider text. Nothing is copied while
		/// PasswordChar is set or the selection is empty.
		/// </summary>
		private void Copy()
		{
			//copy only if Password char is not defined
			if (PasswordChar == '\0')
			{
				int len = System.Math.Abs(m_selLength);
				if (len > 0)
				{
					int start = m_selStart + (m_selLength < 0 ? m_selLength : 0);
					string str = Text.Substring(start, len);
					Clipboard.SetDataObject(str);
				}
			}
		}

		/// <summary>
		/// Runs Copy and then Delete only for a non-empty selection and no PasswordChar, so a
		/// masked password cannot be cut or copied.
		/// </summary>
		private void Cut()
		{
			int Len = System.Math.Abs(m_selLength);
			if (Len > 0)
			{
				if (PasswordChar == '\0')
				{
					Copy();
					Delete();
				}
			}
		}

		/// <summary>
		/// Maps a client x position to a character index in DisplayText. Outside the text area it
		/// returns 0 or the text length for a click, and one step past the current selection end
		/// while dragging, which moves the selection one character per mouse move. It returns 0
		/// before the first paint.
		/// </summary>
		private int GetCharIndexFromPoint(int x, int y, bool selecting)
		{
			// get string to draw
			string text = DisplayText;

			// there is draw area defined
			if (! m_textDisplayRectangle.IsEmpty)
			{
				// selection end
				int selectionEnd = m_selStart + m_selLength;

				if (x < m_textDisplayRectangle.Left)
				{
					// if selecting to left, select one letter more
					return selecting ? selectionEnd - 1 : 0;
				}
				else if (x > m_textDisplayRectangle.Right)
				{
					return selecting ? selectionEnd + 1 : text.Length;
				}

                // Removes the scroll and alignment offsets, then walks the characters adding up
                // their widths. It returns the first index whose midpoint lies right of x: with
                // 8-pixel characters, area X 3 and x 14, index 0 fails (14 < 7 is false) and index
                // 1 matches (14 < 15).
                x -= m_textScrollPosition.X;
                

                // mouse pointer is in window area
                float width = 0;
                using (System.Drawing.Graphics graphics = CreateGraphics())
                {                  
                    Size textSize = Renvaren.Drawing.GraphicsEx.MeasureStringEx(graphics, text, Font);
                    if (textSize.Width > m_textDisplayRectangle.Width)
                    {
                        textSize.Width = m_textDisplayRectangle.Width;
                    }
                    if (TextAlign != HorizontalAlignment.Left)
                    {
                        int offset = m_textDisplayRectangle.Width - textSize.Width;
                        if (TextAlign == HorizontalAlignment.Center) offset /= 2;
                        x -= offset;
                    }                    

                    for (int i = 0; i < text.Length; i++)
                    {
                        textSize = Renvaren.Drawing.GraphicsEx.MeasureStringEx(graphics, text[i].ToString(), Font);
                        if (x < m_textDisplayRectangle.X + width + textSize.Width / 2)
                        {
                            // we found char position
                            return i;
                        }
                        width += textSize.Width;
                    }
                    return text.Length;
                }
			}
			// no draw area is specified
			return 0;
		
		}

		/// <summary>
		/// Does nothing before the first paint, because the text area is not known until OnPaint
		/// has stored it.
		/// </summary>
		public void ScrollToCaret()
		{
			// no display area is specified
			if (m_textDisplayRectangle.IsEmpty)
			{
				return;
			}
			using (System.Drawing.Graphics gr = CreateGraphics())
			{
				// don't forget to translate to local variables for parameters passed by reference
				Rectangle rect = m_textDisplayRectangle;
				string text = DisplayText;
				Font font = this.Font;
				int selectionEnd = m_selStart + m_selLength;
				Size size = rect.Size;
				ScrollToCaret(gr, text, font, selectionEnd, size);				
			}
		}

		/// <summary>
		/// First pulls the text right if its end no longer reaches the right edge, but never so far
		/// that the offset becomes positive. Then it shifts the text so the caret x lies between 0
		/// and the area width. With width 94 and a 200-pixel text, a caret at 150 gives offset -56.
		/// Shrinking the text to 120 later gives 120 - 56 = 64 &lt; 94, so the offset becomes -26.
		/// </summary>
		private void ScrollToCaret(System.Drawing.Graphics gr, string text, Font font, int selectionEnd, Size size)
		{
			// scroll string to right to see all caracters
			Size textSize = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, text, font);
			int width = textSize.Width;

			width += m_textScrollPosition.X;
			// is string end visible
			if (width < size.Width)
			{
				// scroll string to the right
				m_textScrollPosition.X += size.Width - width;
			}

			// scroll string to left in case that right char was deleted
			if (m_textScrollPosition.X > 0)
			{
				m_textScrollPosition.X = 0;
			}

			string str = text.Substring(0, selectionEnd);
			Size str_size = Renvaren.Drawing.GraphicsEx.MeasureStringEx(gr, str, font);
			width = str_size.Width;
			int caretX = width + m_textScrollPosition.X;
			// is caret visible
			if (caretX > size.Width)
			{
				// scroll string to left to see caret
				m_textScrollPosition.X -= (caretX - size.Width);

			}
			else if (caretX < 0)
			{
				// scroll string to right in case of scrolling to left (it doesn't matter
				// where selection end is)
				m_textScrollPosition.X -= caretX;
			}

		}

		#endregion

		#region validation procedures

		/// <summary>
		/// occurs when type validation completes and returns value
		/// </summary>
		
		public event TypeValidationEventHandler TypeValidationCompleted;

		/// <summary>
		/// raise TypeValidated event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnTypeValidationCompleted(TypeValidationEventArgs e)
		{
			// raise a TypeValidationCompleted event
			if (TypeValidationCompleted != null)
			{
				TypeValidationCompleted(this, e);
			}
		}
		/// <summary>
		/// performs type validation, internal use
		/// </summary>
		/// <param name="e">Cancel event args</param>
		protected virtual void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			PerformTypeValidation(e);
		}

		/// <summary>
		/// event validating handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DoValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			OnValidating(e);
		}

		/// <summary>
		/// performs type validation and then returns validated value
		/// </summary>
		/// <returns>Validated value</returns>
		public object ValidateText()
		{
			// perform validation, without CancelEventArgs
			return PerformTypeValidation(null);
		}

        /// <summary>
        /// validation code
        /// </summary>
        /// <param name="e"></param>
		/// <returns>Validated value</returns>
        private object PerformTypeValidation(System.ComponentModel.CancelEventArgs e)
        {
			object value = null;
			//  if ValidatingType is defined
            if (m_validatingType != null)
			{
				string message = null;
				// mask is defined but not completed
				if (Mask.Length > 0 && !MaskedTextProvider.MaskCompleted)
				{
					message = MaskInputIncompleteMsg;
				}
				else
				{
					// Serialize the string into a typed value
					try
					{
						value = ValidateType(MaskedTextProvider.ToString(false, m_provider.IncludeLiterals), m_validatingType, m_formatProvider);
					}
					catch (Exception exc)
					{
						// set to error message in TypeValidationEventArgs
						if (exc.InnerException != null)
						{
							exc = exc.InnerException;
						}
						message = exc.GetType().ToString() + ": " + exc.Message;
					}
				}

				bool isValid = false;
				if (message == null)
				{
					isValid = true;
					message = TypeValidationSucceeded;
				}
				TypeValidationEventArgs args = new TypeValidationEventArgs(m_validatingType, isValid, value, message);
				OnTypeValidationCompleted(args);
				if (e != null)
				{
					e.Cancel = args.Cancel;
				}
			}
			return value;
        }

        /// <summary>
        /// try to perform serializing data type
        /// </summary>
        /// <param name="value">Input text to convert</param>
        /// <param name="targetType">Conversion type</param>
        /// <param name="formatProvider">Culture</param>
        /// <returns>Converted value</returns>
        private object ValidateType(string value, Type targetType, IFormatProvider formatProvider)
        {
            object oValue = ParseString(value, targetType, formatProvider);
            if (oValue != null) return oValue;

            if (value == null)
            {
                throw new System.FormatException(string.Format("'{0}' " + CantConvertToType + " '{1}'.", value, targetType));
            }
            else
            {
                return System.Convert.ChangeType(value, targetType, formatProvider);
            }
        }

        /// <summary>
        /// Tries static Parse overloads in a fixed order: (string, NumberStyles, IFormatProvider)
        /// with NumberStyles.Any, which lets numeric types accept thousands separators and currency
        /// symbols; then (string, IFormatProvider); then (string). It returns null when none
        /// exists. A failure inside Parse comes back as a FormatException that carries the original
        /// message and inner exception.
        /// </summary>
        private object ParseString(string value, Type targetType, IFormatProvider formatProvider)
        {
            try
            {
                // try to call parse(string, NumberStyle, IFormatProvider)
                // e.g. double.Parse(string) can't parse culture symbol ','
                MethodInfo methInfo = targetType.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(string), typeof(System.Globalization.NumberStyles), typeof(IFormatProvider) }, null);
                if (methInfo != null)
                {
                    return methInfo.Invoke(null, new object[] { value, System.Globalization.NumberStyles.Any, formatProvider });
                }

                // try to call parse(string, IFormatProvider)
                methInfo = targetType.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(string), typeof(IFormatProvider) }, null);
                if (methInfo != null)
                {
                    return methInfo.Invoke(null, new object[] { value, formatProvider });
                }

                // try to call parse(string)
                methInfo = targetType.GetMethod("Parse", BindingFlags.Static | BindingFlags.Public, null, new Type[] { typeof(string) }, null);

                if (methInfo != null)
                {
                    return methInfo.Invoke(null, new object[] { value });
                }

                // no parse method found, return null
                return null;
            }
            catch (TargetInvocationException exc)
            {
                throw new FormatException(exc.InnerException.Message, exc.InnerException);
            }
        }

		#endregion

		#region messages

		/// <summary>
		/// Assigned by the static constructor and writable by the application. CantConvertToType is
		/// placed between the quoted text and the type name in the conversion error message.
		/// </summary>
		public static string TypeValidationSucceeded;
		public static string MaskInputIncompleteMsg;
		public static string CantConvertToType;

		#endregion

	}
}
