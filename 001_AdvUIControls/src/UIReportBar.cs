/*
 * Shows a status strip with network, printer, storage and card icons, a message, scale letters and
 * a clock in one row. The constructor builds the controls and fills in the clock once. Init must
 * then start the clock timer and subscribe to the statistic singleton's network event, which
 * Dispose removes. The network and message updates marshal through Invoke. A card icon set by
 * updateCard is cleared by cardTimer five seconds after the latest update.
 */
using Log;
using Network;
using Renvaren.UIElements;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignPatterns;

namespace AdvUIControls
{
    public class UIReportBar : UIUserPanel
    {
        public enum PrinterStatusEnum
        {
            OK,
            ERR,
            NONE
        }

        private delegate void setMsgDelegate(string msg);

        private delegate void setCardDelegate(int imgIndex);

        private IContainer components;

        private UIGridPanel uiGridPanel;

        private UIButton uiButtonNetwork;

        private Timer clockTimer;

        private Renvaren.Controls.ImageListEx imageListEx;

        private UILabel uiLabelMsg;

        private UIButton uiButtonClock;

        private UIButton uiButtonMainPrinter;

        private UIButton uiButtonStorageDevice;

        private UILabel uiLabelScaleA;

        private UILabel uiLabelScaleC;

        private UILabel uiLabelScaleB;

        private UIButton uiButtonCard;

        private Timer cardTimer;

        private UILabel uiLabelScaleD;

        private UILabel uiLabelScaleS;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            Singleton<Statistic>.Instance.NetworkConnected -= connected;
            base.Dispose(disposing);
        
        }

        /// <summary>
        /// The grid's Add takes column then row, and all children sit in row 0. Network, printer,
        /// storage and card take the four 40-pixel columns 0 to 3, the message takes the star-sized
        /// column 4, scales A, B, C, D and S take columns 5 to 9, and the clock takes the 50-pixel
        /// column 10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIReportBar));
            this.uiGridPanel = new Renvaren.UIElements.UIGridPanel();
            this.uiButtonNetwork = new Renvaren.UIElements.UIButton();
            this.imageListEx = new Renvaren.Controls.ImageListEx();
            this.uiLabelMsg = new Renvaren.UIElements.UILabel();
            this.uiButtonClock = new Renvaren.UIElements.UIButton();
            this.uiButtonMainPrinter = new Renvaren.UIElements.UIButton();
            this.uiButtonStorageDevice = new Renvaren.UIElements.UIButton();
            this.uiLabelScaleA = new Renvaren.UIElements.UILabel();
            this.uiLabelScaleC = new Renvaren.UIElements.UILabel();
            this.uiLabelScaleB = new Renvaren.UIElements.UILabel();
            this.uiButtonCard = new Renvaren.UIElements.UIButton();
            this.clockTimer = new System.Windows.Forms.Timer();
            this.cardTimer = new System.Windows.Forms.Timer();
            this.uiLabelScaleD = new Renvaren.UIElements.UILabel();
            this.uiLabelScaleS = new Renvaren.UIElements.UILabel();
            ((System.ComponentModel.ISupportInitialize)(this.imageListEx)).BeginInit();
            this.SuspendLayout();
            // 
            // uiGridPanel
            // 
            this.uiGridPanel.AllowedScrollDirection = Renvaren.UIElements.ScrollDirection.None;
            this.uiGridPanel.BorderColor = System.Drawing.Color.Transparent;
            this.uiGridPanel.BounceMode = Renvaren.UIElements.BounceMode.None;
            this.uiGridPanel.Children.Add(this.uiButtonNetwork, 0, 0);
            this.uiGridPanel.Children.Add(this.uiLabelMsg, 4, 0);
            this.uiGridPanel.Children.Add(this.uiButtonClock, 10, 0);
            this.uiGridPanel.Children.Add(this.uiButtonMainPrinter, 1, 0);
            this.uiGridPanel.Children.Add(this.uiButtonStorageDevice, 2, 0);
            this.uiGridPanel.Children.Add(this.uiLabelScaleA, 5, 0);
            this.uiGridPanel.Children.Add(this.uiLabelScaleC, 7, 0);
            this.uiGridPanel.Children.Add(this.uiLabelScaleB, 6, 0);
            this.uiGridPanel.Children.Add(this.uiButtonCard, 3, 0);
            this.uiGridPanel.Children.Add(this.uiLabelScaleD, 8, 0);
            this.uiGridPanel.Children.Add(this.uiLabelScaleS, 9, 0);
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(40D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(40D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(40D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(40D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(100D, Renvaren.UIElements.GridLineValueType.Star, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(25D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(25D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(25D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(25D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(25D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.Columns.Add(new Renvaren.UIElements.GridLinePosition(50D, Renvaren.UIElements.GridLineValueType.Pixel, true));
            this.uiGridPanel.EnableScroll = false;
            this.uiGridPanel.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 534, 38);
            this.uiGridPanel.Name = "uiGridPanel";
            this.uiGridPanel.ScrollBarsVisibility = System.Windows.Forms.ScrollBars.None;
            // 
            // uiButtonNetwork
            // 
            this.uiButtonNetwork.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonNetwork.BorderThickness = 0;
            this.uiButtonNetwork.DisabledBackground.BorderColor = System.Drawing.Color.Transparent;
            this.uiButtonNetwork.DisabledBackground.BorderThickness = 0;
            this.uiButtonNetwork.Enabled = false;
            this.uiButtonNetwork.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButtonNetwork.ForeColor = System.Drawing.Color.White;
            this.uiButtonNetwork.ImageList = this.imageListEx;
            this.uiButtonNetwork.ImageTransparentColor = System.Drawing.Color.White;
            this.uiButtonNetwork.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 40, 38);
            this.uiButtonNetwork.Name = "uiButtonNetwork";
            this.uiButtonNetwork.PressedContentOffset = 0;
            // 
            // imageListEx
            // 
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images1"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images2"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images3"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images4"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images5"))));
            this.imageListEx.Images.Add(((System.Drawing.Image)(resources.GetObject("imageListEx.Images6"))));
            this.imageListEx.ImageSize = new System.Drawing.Size(30, 30);
            // 
            // uiLabelMsg
            // 
            this.uiLabelMsg.AutoSize = false;
            this.uiLabelMsg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiLabelMsg.ForeColor = System.Drawing.Color.White;
            this.uiLabelMsg.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 199, 38);
            this.uiLabelMsg.Name = "uiLabelMsg";
            this.uiLabelMsg.TabIndex = 3;
            this.uiLabelMsg.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            // 
            // uiButtonClock
            // 
            this.uiButtonClock.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonClock.BorderThickness = 0;
            this.uiButtonClock.DisabledBackground.BorderColor = System.Drawing.Color.Transparent;
            this.uiButtonClock.DisabledBackground.BorderThickness = 0;
            this.uiButtonClock.DisabledText.ForeColor = System.Drawing.Color.White;
            this.uiButtonClock.Enabled = false;
            this.uiButtonClock.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uiButtonClock.ForeColor = System.Drawing.Color.White;
            this.uiButtonClock.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 50, 38);
            this.uiButtonClock.Name = "uiButtonClock";
            this.uiButtonClock.PressedContentOffset = 0;
            this.uiButtonClock.TabIndex = 1;
            // 
            // uiButtonMainPrinter
            // 
            this.uiButtonMainPrinter.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonMainPrinter.BorderThickness = 0;
            this.uiButtonMainPrinter.DisabledBackground.BorderColor = System.Drawing.Color.Transparent;
            this.uiButtonMainPrinter.DisabledBackground.BorderThickness = 0;
            this.uiButtonMainPrinter.Enabled = false;
            this.uiButtonMainPrinter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButtonMainPrinter.ForeColor = System.Drawing.Color.White;
            this.uiButtonMainPrinter.ImageIndex = -1;
            this.uiButtonMainPrinter.ImageList = this.imageListEx;
            this.uiButtonMainPrinter.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonMainPrinter.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 40, 38);
            this.uiButtonMainPrinter.Name = "uiButtonMainPrinter";
            this.uiButtonMainPrinter.PressedContentOffset = 0;
            this.uiButtonMainPrinter.TabIndex = 4;
            this.uiButtonMainPrinter.Visible = false;
            // 
            // uiButtonStorageDevice
            // 
            this.uiButtonStorageDevice.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonStorageDevice.BorderThickness = 0;
            this.uiButtonStorageDevice.DisabledBackground.BorderColor = System.Drawing.Color.Transparent;
            this.uiButtonStorageDevice.DisabledBackground.BorderThickness = 0;
            this.uiButtonStorageDevice.Enabled = false;
            this.uiButtonStorageDevice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButtonStorageDevice.ForeColor = System.Drawing.Color.White;
            this.uiButtonStorageDevice.ImageIndex = -1;
            this.uiButtonStorageDevice.ImageList = this.imageListEx;
            this.uiButtonStorageDevice.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonStorageDevice.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 40, 38);
            this.uiButtonStorageDevice.Name = "uiButtonStorageDevice";
            this.uiButtonStorageDevice.PressedContentOffset = 0;
            this.uiButtonStorageDevice.TabIndex = 4;
            // 
            // uiLabelScaleA
            // 
            this.uiLabelScaleA.AutoSize = false;
            this.uiLabelScaleA.BorderColor = System.Drawing.Color.Transparent;
            this.uiLabelScaleA.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabelScaleA.ForeColor = System.Drawing.Color.White;
            this.uiLabelScaleA.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 3, 3, 3, 3, 19, 32);
            this.uiLabelScaleA.Name = "uiLabelScaleA";
            this.uiLabelScaleA.RoundedCornerRadius = 5;
            this.uiLabelScaleA.TabIndex = 3;
            this.uiLabelScaleA.Text = "A";
            this.uiLabelScaleA.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            this.uiLabelScaleA.Visible = false;
            // 
            // uiLabelScaleC
            // 
            this.uiLabelScaleC.AutoSize = false;
            this.uiLabelScaleC.BorderColor = System.Drawing.Color.Transparent;
            this.uiLabelScaleC.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabelScaleC.ForeColor = System.Drawing.Color.White;
            this.uiLabelScaleC.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 3, 3, 3, 3, 19, 32);
            this.uiLabelScaleC.Name = "uiLabelScaleC";
            this.uiLabelScaleC.RoundedCornerRadius = 5;
            this.uiLabelScaleC.TabIndex = 3;
            this.uiLabelScaleC.Text = "C";
            this.uiLabelScaleC.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            this.uiLabelScaleC.Visible = false;
            // 
            // uiLabelScaleB
            // 
            this.uiLabelScaleB.AutoSize = false;
            this.uiLabelScaleB.BorderColor = System.Drawing.Color.Transparent;
            this.uiLabelScaleB.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabelScaleB.ForeColor = System.Drawing.Color.White;
            this.uiLabelScaleB.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 3, 3, 3, 3, 19, 32);
            this.uiLabelScaleB.Name = "uiLabelScaleB";
            this.uiLabelScaleB.RoundedCornerRadius = 5;
            this.uiLabelScaleB.TabIndex = 3;
            this.uiLabelScaleB.Text = "B";
            this.uiLabelScaleB.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            this.uiLabelScaleB.Visible = false;
            // 
            // uiButtonCard
            // 
            this.uiButtonCard.BackColor = System.Drawing.Color.Transparent;
            this.uiButtonCard.BorderThickness = 0;
            this.uiButtonCard.DisabledBackground.BorderColor = System.Drawing.Color.Transparent;
            this.uiButtonCard.DisabledBackground.BorderThickness = 0;
            this.uiButtonCard.Enabled = false;
            this.uiButtonCard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uiButtonCard.ForeColor = System.Drawing.Color.White;
            this.uiButtonCard.ImageIndex = -1;
            this.uiButtonCard.ImageList = this.imageListEx;
            this.uiButtonCard.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.uiButtonCard.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 40, 38);
            this.uiButtonCard.Name = "uiButtonCard";
            this.uiButtonCard.PressedContentOffset = 0;
            this.uiButtonCard.TabIndex = 5;
            // 
            // clockTimer
            // 
            this.clockTimer.Interval = 60000;
            this.clockTimer.Tick += new System.EventHandler(this.clockTimer_Tick);
            // 
            // cardTimer
            // 
            this.cardTimer.Interval = 5000;
            this.cardTimer.Tick += new System.EventHandler(this.cardTimer_Tick);
            // 
            // uiLabelScaleD
            // 
            this.uiLabelScaleD.AutoSize = false;
            this.uiLabelScaleD.BorderColor = System.Drawing.Color.Transparent;
            this.uiLabelScaleD.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabelScaleD.ForeColor = System.Drawing.Color.White;
            this.uiLabelScaleD.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 25, 38);
            this.uiLabelScaleD.Name = "uiLabelScaleD";
            this.uiLabelScaleD.RoundedCornerRadius = 5;
            this.uiLabelScaleD.TabIndex = 3;
            this.uiLabelScaleD.Text = "D";
            this.uiLabelScaleD.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            this.uiLabelScaleD.Visible = false;
            // 
            // uiLabelScaleS
            // 
            this.uiLabelScaleS.AutoSize = false;
            this.uiLabelScaleS.BorderColor = System.Drawing.Color.Transparent;
            this.uiLabelScaleS.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.uiLabelScaleS.ForeColor = System.Drawing.Color.White;
            this.uiLabelScaleS.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 25, 38);
            this.uiLabelScaleS.Name = "uiLabelScaleS";
            this.uiLabelScaleS.RoundedCornerRadius = 5;
            this.uiLabelScaleS.TabIndex = 3;
            this.uiLabelScaleS.Text = "S";
            this.uiLabelScaleS.TextAlignment = Renvaren.Drawing.Alignment.BottomLeft;
            this.uiLabelScaleS.Visible = false;
            // 
            // UIReportBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderColor = System.Drawing.Color.White;
            this.BorderThickness = 1;
            this.Children.Add(this.uiGridPanel);
            this.Size = new System.Drawing.Size(536, 40);
            ((System.ComponentModel.ISupportInitialize)(this.imageListEx)).EndInit();
            this.ResumeLayout();

        }

        public UIReportBar()
        {
            InitializeComponent();
            // Fills the clock text now so it is not blank until the first tick, which comes 60000
            // ms after Init.
            clockTimer_Tick(this, null);
        }

        public void Init()
        {
            clockTimer.Enabled = true;
            Singleton<Statistic>.Instance.NetworkConnected += connected;

        }

        private void checkMemDevice(int memDeviceNumber)
        {
            // A count of zero hides the storage icon by setting index -1, and any other count,
            // including a negative one, shows image 4.
            if (memDeviceNumber == 0)
            {
                this.uiButtonStorageDevice.ImageIndex = -1;
            }
            else
            {
                this.uiButtonStorageDevice.ImageIndex = 4;
            }
        }

        private void clockTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                uiButtonClock.Text = DateTime.Now.ToShortTimeString();
            }
            catch (Exception ex)
            {
                LogFile.StoreError(ex);
            }
        }

        public void UpdateClock()
        {
            clockTimer_Tick(this, null);
        }

        private void connected(object sender, NetworkConnectedArgs e)
        {
            // Turns the statistic's event args into the EventArgs handlers, which can re-invoke
            // themselves on the UI thread.
            if (e.Connected)
            {
                connected(sender, new EventArgs());
            }
            else
            {
                disconnected(sender, new EventArgs());
            }
        }


        private void connected(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(connected));
                }
                else if (uiButtonNetwork.ImageIndex != 0)
                {
                    uiButtonNetwork.ImageIndex = 0;
                }

            }
            catch (Exception ex)
            {
                LogFile.StoreError(ex);
            }
        }

        private void disconnected(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(disconnected));
                }
                else if (uiButtonNetwork.ImageIndex != 1)
                {
                    uiButtonNetwork.ImageIndex = 1;
                }
            }
            catch (Exception ex)
            {
                LogFile.StoreError(ex);
            }
        }

        /// <summary>
        /// Only the setter is overridden, so assigning Text routes the message through setMsg to
        /// the message label.
        /// </summary>
        public override string Text
        {
            set
            {
                setMsg(value);
            }
        }

        private void setMsg(string msg)
        {
            try
            {
                if (InvokeRequired)
                {
                    object[] args = new object[] { msg };
                    Invoke(new setMsgDelegate(setMsg), args);
                }
                else
                {
                    uiLabelMsg.Text = msg;
                    // Repaints the label at once rather than waiting for the next paint pass.
                    uiLabelMsg.Update();
                }
            }
            catch (Exception ex)
            {
                LogFile.StoreError(ex);
            }
        }

        private void setCurrentScale(UILabel item)
        {
            // The active scale is marked by inverting it to black on white, and hidden labels are
            // left untouched.
            if (item.Visible)
            {
                item.ForeColor = Color.Black;
                item.BackColor = Color.White;
            }
        }

        private void resetCurrentScale(UILabel item)
        {
            if (item.Visible)
            {
                item.ForeColor = Color.White;
                item.BackColor = Color.Black;
            }
        }

        private void updateCard(int imgIndex)
        {
            this.uiButtonCard.ImageIndex = imgIndex;
            // Turning the timer off and on restarts its 5000 ms count, so the icon stays for five
            // seconds after the last call.
            cardTimer.Enabled = false;
            cardTimer.Enabled = true;
        }

        private void cardTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself after one tick, and index -1 removes the card image.
            cardTimer.Enabled = false;
            this.uiButtonCard.ImageIndex = -1;
        }
    }
}
