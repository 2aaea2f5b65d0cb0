/*
 * Full-screen step for optional cards that, when OptManager reports a reboot is needed, applies
 * the choice and restarts the device. The constructor shows the option panel. The Next button
 * either closes the form, or swaps to the message panel, writes the registry through OptManager,
 * logs the install and reboots. If any of those steps throws, it shows the error and closes the
 * form instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Start.GUI
{
    public partial class OptManagerForm : Form
    {
        public OptManagerForm()
        {
            InitializeComponent();

            Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            Location = new Point(
            (workingArea.Width - this.Width) / 2,
            (workingArea.Height - this.Height) / 2);
            // Makes the form cover the primary screen's working area rather than keeping the
            // designer's 640x480 client size.
            Bounds =  workingArea;
            pPnlOpt.Visible = true;
            pPnlMsg.Visible = false;
            pPnlMsg.ProgressBarVisible = false;
            Cursor.Current = Cursors.Default;
        }


        private void pBtnNext_Click(object sender, EventArgs e)
        {
            if (OptManager.Instance.RebootRequierd())
            {
                pBtnNext.Visible = false;
                pPnlOpt.Visible = false;
                pPnlMsg.Visible = true;
                pPnlMsg.ProgressBarVisible = false;
                pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Opt_install");
                // The work below runs synchronously on the UI thread, so Refresh is needed to
                // paint the new message before the blocking registry and restart calls.
                Refresh();
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    OptManager.Instance.UpdateRegistry();
                    ConfigurationLogger.WriteLog("Optional cards installation",false);
                    ApplicationLogger.WriteLog("Optional cards installation");
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Opt_ok");
                    Refresh();
                    // The one-second pause keeps the success message visible before the restart,
                    // as the matching pause in the catch does for the error text.
                    System.Threading.Thread.Sleep(1000);
                    ProcessManager.restartSystem();
                }
                catch (Exception ex)
                {
                    ApplicationLogger.WriteLog("Optional cards installation failed: " + ex.Message);
                    pPnlMsg.LabelText = StartResourceManager.Instance.GetString("Opt_err") + ex.Message;
                    Refresh();
                    System.Threading.Thread.Sleep(1000);
                    this.Close();
                }
                finally
                {
                    // Restores the button and cursor whether the install succeeded or threw.
                    pBtnNext.Visible = true;
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                this.Close();
            }
        }
    }
}
