using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Start;
using Start.GUI;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// Boot jobs of Start.exe on the device tree laid by stubs/device/setup.sh.
    /// </summary>
    public class BootTests
    {
        private const string LaunchFile = "/nand_flash/System/launch.txt";
        private const string CheckFile = "/nand_flash/Public/Check.crx";
        private const string ToolsLog = "/Windows/tools.log";

        // Stands for the 5 s wait: the splash's armed timer ticks at once (its Tick, as the timer raises it).
        private static void Tick(SplashForm splash)
        {
            System.Windows.Forms.Timer timer = Members.Field<System.Windows.Forms.Timer>(splash, "WaitTimer");
            Assert.True(timer.Enabled, "the splash's timer is not armed");
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
        }

        private static string ToolCalls()
        {
            return File.Exists(ToolsLog) ? File.ReadAllText(ToolsLog) : "";
        }

        // After the splash, and on the menu's Continue, a valid Check.crx lets LaunchManager start the
        // program of launch.txt's mode (STANDALONE_UMF: the native framework) and the form closes.
        [Fact]
        public void SplashAndContinueLaunchTheModeOfLaunchFile()
        {
            string mode = File.ReadAllText(LaunchFile);
            File.WriteAllText(LaunchFile, LaunchManager.STANDALONE_UMF);
            try
            {
                foreach (Form form in new Form[] { new SplashForm(), new MainForm() })
                {
                    int before = ToolCalls().Length;
                    form.Show();
                    if (form is SplashForm)
                        Tick((SplashForm)form);
                    else
                        MenuTests.Press(form, "BtnContinue");
                    Assert.True(form.IsDisposed);
                    for (int i = 0; i < 50 && !ToolCalls().Substring(before).Contains("NativeFramework/Framework.exe"); i++)
                        Thread.Sleep(100);
                    Assert.Contains("NativeFramework/Framework.exe", ToolCalls().Substring(before));
                }
            }
            finally
            {
                File.WriteAllText(LaunchFile, mode);
            }
        }

        // A Check.crx that lists a missing module or a changed one, or one that is corrupt, fails the check
        // (its messages are closed) and keeps the splash open.
        [Fact]
        public void FailingCheckFileKeepsSplash()
        {
            byte[] check = File.ReadAllBytes(CheckFile);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        open.Close();
                        return;
                    }
                }
            };
            try
            {
                timer.Start();
                foreach (string module in new string[] { "\\nand_flash\\Public\\missing.exe", "\\nand_flash\\System\\launch.txt", null })
                {
                    if (module != null)
                        Cryptography.EncryptTextToFile("<Modules><Module Path=\"" + module + "\" Checksum=\"0\"/></Modules>", CheckFile);
                    else
                        File.WriteAllBytes(CheckFile, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 });
                    using (SplashForm splash = new SplashForm())
                    {
                        splash.Show();
                        Tick(splash);
                        Assert.False(splash.IsDisposed);
                        Assert.True(splash.Visible);
                        splash.Close();
                    }
                }
            }
            finally
            {
                timer.Dispose();
                File.WriteAllBytes(CheckFile, check);
            }
        }

        // The splash shows the IPv4 address of the adapter that is up, and the MAC is that adapter's.
        [Fact]
        public void SplashShowsTheAdapterThatIsUp()
        {
            Process ip = Process.Start(new ProcessStartInfo("ip", "-o -4 addr show up scope global") { RedirectStandardOutput = true, UseShellExecute = false });
            string[] first = (ip.StandardOutput.ReadLine() ?? "- - - 0.0.0.0/0").Split(new[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            ip.WaitForExit();
            using (SplashForm splash = new SplashForm())
                Assert.Equal("IP: " + first[3], Members.Field<Control>(splash, "pBtnIP").Text);
            if (first[1] != "-")
                Assert.Equal(File.ReadAllText("/sys/class/net/" + first[1] + "/address").Trim().ToUpper().Replace(':', '-'), NetworkInfo.GetMACString());
        }

        // The VNC password file goes to the RealVNC registry value and is deleted.
        [Fact]
        public void VncPasswordFileGoesToRegistry()
        {
            byte[] pwd = { 1, 2, 3, 4, 5, 6, 7, 8 };
            File.WriteAllBytes("/nand_flash/Extern/vncpwd.bin", pwd);
            Assert.True(VncManager.WriteVNCPassword());
            Assert.False(File.Exists("/nand_flash/Extern/vncpwd.bin"));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\RealVNC\\WinVNC4"))
                Assert.Equal(pwd, (byte[])key.GetValue("Password"));
        }

        // The maintenance password form refuses the entered password and never opens the menu.
        [Fact]
        public void PasswordFormRefuses()
        {
            string message = null;
            bool opened = true;
            Dialogs.Answer(() => opened = new PwdForm().ShowForm(), form =>
            {
                Members.Field<TextBox>(form, "pTxtUser").Text = "service";
                Members.Field<TextBox>(form, "pTxtPw").Text = "1234";
                MenuTests.Press(form, "pBtnNext");
                message = Members.Field<Label>(form, "pLblMsg").Text;
                MenuTests.Press(form, "pBtnBack");
            });
            Assert.False(opened);
            Assert.Equal(StartResourceManager.Instance.GetString("Wrong_pw"), message);
        }

        // Behind the password, the maintenance menu opens with its six groups.
        [Fact]
        public void MainFormShowsTheMenu()
        {
            using (MainForm menu = new MainForm())
            {
                menu.Show();
                Renvaren.Controls.OutlookControls.OutlookShortcutBar bar = Members.Field<Renvaren.Controls.OutlookControls.OutlookShortcutBar>(menu, "scbMenu");
                Assert.Equal(6, bar.Groups.Count);
                Assert.Equal(StartResourceManager.Instance.GetString("TestHW"), bar.Groups[5].Shortcuts[4].Text);
                menu.Close();
            }
        }

        // The info form shows the application code of build.xml and Start's version.
        [Fact]
        public void InfoFormShowsVersions()
        {
            using (InfoForm info = new InfoForm())
            {
                Assert.Equal("Terminal (1.0.0)", Members.Field<Label>(info, "txtSWcode").Text);
                Assert.Equal(typeof(InfoForm).Assembly.GetName().Version.ToString(), Members.Field<Label>(info, "txtSTARTcode").Text);
            }
        }
    }
}
