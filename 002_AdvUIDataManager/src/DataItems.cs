/*
 * Defines data-entry items that build their own UI controls. TextBoxItem creates an AdvUITextBox
 * with a clear button and with keyboard settings and value limits copied from its properties, and
 * it keeps its own Text in step with the control through item_TextChanged. When CardEnabled is
 * set, it finds a card-reader manager by reflection and subscribes cardReceived to its NewCard
 * event. Trimmed card data is then written into the control on the UI thread. DateTimeItem reuses
 * that control and opens a DateTimeForm on click to fill it, and each Dispose removes the handlers
 * its CreateUIControl added before calling the base Dispose.
 */
using System;
using System.Linq;

using AdvUIControls;
using AdvUIControls.DateTimeComponent;
using Log;
using Renvaren.UIElements;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using AdvUIDataManager.Resources;

namespace AdvUIDataManager
{
    /// <summary>
    /// Item contain text box for data input
    /// </summary>
    public class TextBoxItem : Item
    {
        /// <summary>
        /// The getter returns what was set; the control receives the keyboard only through the
        /// setter.
        /// </summary>
        private AdvKeyboard pVirtualKeyboard;
        #region Properties

        /// <summary>
        /// Matches cardReceived so a card read can be re-run on the UI thread through Invoke.
        /// </summary>
        private delegate void CardReceivedHandler(string card);
       
        /// <summary>
        /// Kept from the registration in CreateUIControl so that Dispose can remove the same
        /// delegate from the same target.
        /// </summary>
        private Delegate pCardDelegate;
        private EventInfo pCardEventInfo;
        private object pCardTarget;
        
        /// <summary>
        /// Number input type of virtual keyboard
        /// </summary>
        public AdvUITextBox.DataTypeEnum VirtualKeyboardType { get; set; }

        /// <summary>
        /// Gets or sets the default UoM when user enters no UoM.
        /// </summary>
        /// <value>The default UoM.</value>
        public AdvUITextBox.WeightUoM DefaultUoM { get; set; }

        /// <summary>
        /// Gets or sets the default volume UoM when user enters no UoM.
        /// </summary>
        /// <value>The default volume UoM.</value>
        public AdvUITextBox.VolumeUoM DefaultVolumeUoM { get; set; }
        
        /// <summary>
        /// VirtualKeeyboard position
        /// </summary>
        public AdvUITextBox.KeyboardPositionEnum? VirualKeyboardPosition { get; set; }

        /// <summary>
        /// Show or hide virtual keyboard when input has focus
        /// </summary>
        public bool ShowVirtualKeyboardOnFocus { get; set; }

        /// <summary>
        /// Advanced virtual keyborad
        /// </summary>
        internal AdvKeyboard VirtualKeyboard
        {
            get { return pVirtualKeyboard; }
            // A null value is stored but not passed on, so the control keeps any keyboard it was
            // given earlier. The cast requires UIControl to already exist as an AdvUITextBox.
            set 
            {
                pVirtualKeyboard = value;
                if(value != null)
                    ((AdvUITextBox)UIControl).SetVirtualKeyboard(value); 
            }
        }

        /// <summary>
        /// Get or set card prefix
        /// </summary>
        public string CardPrefix { get; set; }

        /// <summary>
        /// Get or set number of charactes for cutting from begining of card
        /// </summary>
        public int? CardFrom { get; set; }

        /// <summary>
        /// Get or set number of chatacters for cutting
        /// </summary>
        public int? CardLength { get; set; }

        /// <summary>
        /// Enable or disable reading card
        /// </summary>
        public bool CardEnabled { get; set; }

        #endregion

        #region Create uiControl

        /// <summary>
        /// Builds a transparent 35x35 button at the right edge that clears the text; its visible
        /// mode shows it only while the box is not empty.
        /// </summary>
        protected UITextBoxButton createClearTextButton()
        {
            UITextBoxButton uiClearButton = new UITextBoxButton
            {
                Action = TextBoxAction.Clear,
                BackColor = Color.Transparent,
                BorderThickness = 0,
                HorizontalAlignment = HAlignment.Right,
                PressedBackground = { BackColor = Color.Transparent },
                RoundedCornerRadius =  10,
                Size = new Size(35,35),
                StateIcon = StateIcon.Move,
                VisibleMode = UITextBoxButtonVisibleMode.NotEmpty,
            };            
            return uiClearButton;
        }

        public int MaxLength { get; set; }

        /// <summary>
        /// The limits default to the int extremes, so nothing is bounded until a caller narrows
        /// them. They are copied to the control only in CreateUIControl.
        /// </summary>
        protected int pMax = int.MaxValue;
        public int MaxValue { get { return pMax; } set { pMax = value; } }

        protected int pMin = int.MinValue;
        public int MinValue { get { return pMin; } set { pMin = value; } }

        /// <summary>
        /// PasswordChar, Text property fo UITextBox
        /// </summary>
        public char PasswordChar { get; set; }
        /// <summary>
        /// Copied into the control at creation and afterwards overwritten from the control's text
        /// in item_TextChanged.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The close editor after enter.
        /// </summary>
        public bool CloseEditorAfterEnter { get; set; }

        /// <summary>
        /// Item properties are read once here. Changing them after the control exists does not
        /// reach it, except through the VirtualKeyboard setter.
        /// </summary>
        protected override UIControl CreateUIControl()
        {
            AdvUITextBox uiControl = new AdvUITextBox
            {
                PasswordChar = this.PasswordChar,
                MaxLength = this.MaxLength,
                MinValue = this.MinValue,
                MaxValue = this.MaxValue,
                AutoColors = true,
                RoundedCornerStyles = Renvaren.Drawing.RoundedCornerStyles.BottomRight | Renvaren.Drawing.RoundedCornerStyles.TopLeft,
            };
            uiControl.Buttons.Add(createClearTextButton());
            // The text is set before the handler is attached, so the initial text does not raise
            // this item's TextChanged.
            uiControl.Text = this.Text;            
            uiControl.TextChanged += new EventHandler(item_TextChanged);
            BindingPropertyName = "Text";

            #region VirtualKeeyboard

            uiControl.KeyboardPosition = VirualKeyboardPosition ?? AdvUITextBox.KeyboardPositionEnum.Bottom;
                   
            uiControl.DataType = VirtualKeyboardType;
            uiControl.DefaultUoM = DefaultUoM;
            uiControl.DefaultVolumeUoM = DefaultVolumeUoM;
            uiControl.ShowKeyboardOnFocus = ShowVirtualKeyboardOnFocus;

            #endregion

            #region VirualcardReceiver

            // Card input is set up only here. If the reader cannot be found or bound, the error is
            // logged and the text box is still returned, just without card input.
            if (CardEnabled == true)
            {                
                addBarcodeReaderImg();              
                try
                {
                    // Retrieve the system Manager singleton.
                    pCardTarget = Assembly.LoadFrom("ManagedFramework.exe").GetType("ManagedFramework.Device.Reader.Manager").GetProperty("Instance").GetGetMethod().Invoke(null, null);
                    // Register an NewCard event-handler.
                    pCardEventInfo = pCardTarget.GetType().GetEvent("NewCard");

                    // GetMethod with a name and parameter types finds only public methods, which
                    // is why cardReceived is public. GetType() gives the runtime type, so
                    // subclasses resolve the inherited method.
                    Type[] type = new Type[] { typeof(string) };
                    // The delegate is built with the event's own handler type, so that type must
                    // fit a method taking one string.
                    pCardDelegate = Delegate.CreateDelegate(pCardEventInfo.EventHandlerType, this, GetType().GetMethod("cardReceived", type));

                    pCardEventInfo.AddEventHandler(pCardTarget, pCardDelegate);
                }
                catch (Exception e)
                {
                    LogFile.ReportError(e);
                }                          
            }
            #endregion
            
            
           return uiControl;
        }

        /// <summary>
        /// Add barcode reader image to item header control
        /// </summary>
        private void addBarcodeReaderImg()
        {
            UIHeaderControl.Image = Resource.barcode_reader;           
            UIHeaderControl.TextImageRelation = Renvaren.UIElements.TextImageRelation.ImageBeforeText;
            UIHeaderControl.ImageAlignment = Renvaren.Drawing.Alignment.MiddleRight;
            UIHeaderControl.ImageTransparentColor = Color.Fuchsia;            
        }

        #region cardReader

        public void cardReceived( string card)
        {
            try
            {
                // On a non-UI thread the method calls itself again through Invoke, and that second
                // call, running on the UI thread, does the work.
                if (UIControl.InvokeRequired)
                    UIControl.Invoke(new CardReceivedHandler(cardReceived), card);
                else
                {                    
                    // Cut characters from the beginning of card
                    if (CardPrefix != null && CardPrefix != "")
                        if (card.StartsWith(CardPrefix) == false)
                            return;
                    // A card that does not start with a non-empty CardPrefix is ignored. The
                    // prefix is not removed, so CardFrom counts from the very start. Example: card
                    // "AB12345" with prefix "AB", CardFrom 2 and CardLength 3 gives "12345" and
                    // then "123". A card shorter than these counts makes Substring throw, and the
                    // catch shows the error through LogFile.ShowError.
                    if (CardFrom.HasValue == true)
                        card = card.Substring(CardFrom.Value);
                    // Cut characters from the end of card
                    if (CardLength.HasValue == true)
                        card = card.Substring(0, CardLength.Value);
                    // Arrange GUI
                    UIControl.SuspendLayout();
                    // Setting the text raises the control's TextChanged, so item_TextChanged
                    // copies the card into Text and notifies listeners.
                    UIControl.Text = card;                    
                    UIControl.ResumeLayout();
                }                    
            }
            catch (Exception ex)
            {
                LogFile.ShowError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Raised after Text has been updated from the control, with this item as sender and null
        /// event arguments.
        /// </summary>
        public event EventHandler TextChanged = null;
        private void item_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Text = ((AdvUITextBox)sender).Text;
                if (TextChanged != null)
                    TextChanged(this, null);
            }
            catch (Exception ex)
            {
                LogFile.ShowError(ex); ;
            }
        }

        #endregion
        public override void Dispose()
        {
            UIControl.TextChanged -= item_TextChanged;
            // deregister from event pump
            if (this.CardEnabled == true)
            {
                try
                {
                    // Removes the exact delegate stored at registration. Any error is logged
                    // rather than thrown, so base.Dispose still runs.
                    pCardEventInfo.RemoveEventHandler(pCardTarget, pCardDelegate);
                }
                catch (Exception e)
                {
                    LogFile.ReportError(e);
                }
            }
            base.Dispose();
        }
    }   

    /// <summary>
    /// Item contain date time picker
    /// </summary>
    public class DateTimeItem : TextBoxItem
    {
        private DateTimeForm pForm;
        /// <summary>
        /// Stays default(DateTime) until the picker is confirmed; typing in the box does not change
        /// it.
        /// </summary>
        private DateTime pDateTime;
        #region Properties
        public DateTime DateTimeValue { get { return pDateTime; } }
        #endregion
        /// <summary>
        /// Adds a click handler to the text box built by TextBoxItem, so that a tap opens the date
        /// picker.
        /// </summary>
        protected override UIControl CreateUIControl()
        {

            UIControl uiControl = base.CreateUIControl();
            uiControl.Click += new UIMouseEventHandler(uiControl_Click);
            return uiControl;
        }

        private void uiControl_Click(object sender, UIMouseEventArgs e)
        {
            try
            {
                pForm = new DateTimeForm(false);
                pForm.ShowDialog();
                pForm.Dispose();
                // A Cancel result leaves both the text and DateTimeValue unchanged. Otherwise the
                // form's Date text goes into the control, which through item_TextChanged also
                // updates Text.
                if (pForm.DialogResult != DialogResult.Cancel)
                {
                    UIControl.Text = pForm.Date;
                    pDateTime = pForm.DateTimeValue;
                }                 
            }
            catch (Exception ex)
            {
                LogFile.ShowError(ex);
            }
        }
        /// <summary>
        /// Removes only the click handler added here; TextBoxItem's Dispose handles the rest.
        /// </summary>
        public override void Dispose()
        {
            UIControl.Click -= uiControl_Click;
            base.Dispose();
        }  
    }


    /// <summary>
    /// Adds nothing to DateTimeItem; its constructor only calls the base one.
    /// </summary>
    public class DateTimeFromItem : DateTimeItem
    {
        public DateTimeFromItem(): base()
        {
            
        }
    }
}
