/*
 * Boot splash that initializes the update and process managers, shows date, seal status and IP,
 * then chooses between the password-protected menu and an automatic launch. If the VNC password is
 * written, VNC starts and the click path runs at once. Otherwise the five-second WaitTimer fires
 * startSystem, which checks a checksum and launches. A click on the form or its picture stops the
 * timer and asks for a password before opening MainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Start.GUI
{
    public partial class SplashForm : Form
    {
        public SplashForm()
        {
            try
            {
                InitializeComponent();
                pPicBackground.Enabled = true;
                Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                Bounds = workingArea;
                pLblMessage.Text = StartResourceManager.Instance.GetString("InitMessage");
                // A throw from either Init call skips the remaining label setup and goes straight
                // to the catch below.
                UpdateManager.Init();
                ProcessManager.Init();
                this.pDateTime.Text = DateTime.Now.ToString("yyyy MMM dd HH:mm");
                if (UpdateManager.IsSealed)
                {
                    this.pSealStatus.Text = StartResourceManager.Instance.GetString("Legal_device");
                }
                else
                {
                    this.pSealStatus.Text = StartResourceManager.Instance.GetString("NotLegal_device");
                }
                this.pBtnIP.Text = "IP: " + NetworkInfo.LocalIpAddress;
            }
            catch (Exception exc)
            {
                ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("InitError") + " " + exc.Message);
                MessageBox.Show(StartResourceManager.Instance.GetString("InitError"), "Start", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // OnClick raises the form's Click event, so SplashForm_Click runs synchronously
                // inside the constructor, before Application.Run has shown the splash.
                this.OnClick(null);
            }
            try
            {
                if (VncManager.WriteVNCPassword())
                {
                    ProcessManager.startVNC();
                    this.OnClick(null);
                }
                else
                    WaitTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("VNC_error"));
                ApplicationLogger.WriteLog(ex.Message);
                MessageBox.Show(StartResourceManager.Instance.GetString("VNC_error"), "VNC", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // A VNC failure falls back to the timed automatic launch rather than the menu.
                WaitTimer.Enabled = true;
            }
        }

        private void SplashForm_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Stopping the timer first keeps startSystem from firing while the password dialog
                // is open.
                WaitTimer.Enabled = false;
                OptManager.Init();
                PwdForm pwdForm = new PwdForm();
                if (!pwdForm.ShowForm())
                {
                    // When ShowForm returns false, re-enabling the timer restarts the full
                    // five-second countdown to the automatic launch.
                    WaitTimer.Enabled = true;
                    return;
                }
                ApplicationLogger.WriteLog("Start suspended");
                MainForm mainform = new MainForm();
                mainform.ShowDialog();
                // Runs only after MainForm's modal loop returns; closing the splash then ends
                // Application.Run.
                this.Close();
            }
            catch (Exception exc)
            {
                ApplicationLogger.WriteLog(StartResourceManager.Instance.GetString("InitError") + " " + exc.Message);
                MessageBox.Show(StartResourceManager.Instance.GetString("InitError"), "Start", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void startSystem(Object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            WaitTimer.Enabled = false;
            // Unhooking the handler makes the automatic launch run at most once; if CheckFile
            // returns false the splash stays open and only a click leads on.
            WaitTimer.Tick -= new EventHandler(this.startSystem);
            if (CheckSumManager.Instance.CheckFile())
            {
                LaunchManager.Launch();
                Cursor.Current = Cursors.Default;
                this.Close();
            }
        }
    }
}
