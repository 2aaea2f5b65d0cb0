using System;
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
    /// Boot jobs of Start.exe (S1-S3, S14) on the device tree laid by stubs/device/setup.sh.
    /// </summary>
    public class BootTests
    {
        private const string LaunchFile = "/nand_flash/System/launch.txt";
        private const string CheckFile = "/nand_flash/Public/Check.crx";
        private const string ToolsLog = "/Windows/tools.log";

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static string ToolCalls()
        {
            return File.Exists(ToolsLog) ? File.ReadAllText(ToolsLog) : "";
        }

        // S1: after the splash, a valid Check.crx lets LaunchManager start the program of launch.txt's
        // mode (STANDALONE_UMF: the native framework) and the splash closes.
        [Fact]
        public void SplashLaunchesTheModeOfLaunchFile()
        {
            string mode = File.ReadAllText(LaunchFile);
            File.WriteAllText(LaunchFile, LaunchManager.STANDALONE_UMF);
            try
            {
                int before = ToolCalls().Length;
                SplashForm splash = new SplashForm();
                splash.Show();
                Call(splash, "startSystem", null, EventArgs.Empty);
                Assert.True(splash.IsDisposed);
                for (int i = 0; i < 50 && !ToolCalls().Substring(before).Contains("NativeFramework/Framework.exe"); i++)
                    Thread.Sleep(100);
                Assert.Contains("NativeFramework/Framework.exe", ToolCalls().Substring(before));
            }
            finally
            {
                File.WriteAllText(LaunchFile, mode);
            }
        }

        // S1: a Check.crx that lists a missing module fails the check (its message is closed) and
        // keeps the splash open.
        [Fact]
        public void FailingCheckFileKeepsSplash()
        {
            byte[] check = File.ReadAllBytes(CheckFile);
            Cryptography.EncryptTextToFile("<Modules><Module Path=\"\\nand_flash\\Public\\missing.exe\" Checksum=\"0\"/></Modules>", CheckFile);
            SplashForm splash = new SplashForm();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        timer.Stop();
                        open.Close();
                        return;
                    }
                }
            };
            try
            {
                splash.Show();
                timer.Start();
                Call(splash, "startSystem", null, EventArgs.Empty);
                Assert.False(splash.IsDisposed);
                Assert.True(splash.Visible);
            }
            finally
            {
                timer.Stop();
                File.WriteAllBytes(CheckFile, check);
                splash.Close();
            }
        }

        // S2: the VNC password file goes to the RealVNC registry value and is deleted.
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

        // S3: the maintenance password form refuses the entered password and never opens the menu.
        [Fact]
        public void PasswordFormRefuses()
        {
            PwdForm form = new PwdForm();
            string message = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                timer.Stop();
                ((TextBox)Field(form, "pTxtUser")).Text = "service";
                ((TextBox)Field(form, "pTxtPw")).Text = "1234";
                Call(form, "pBtnNext_Click", null, EventArgs.Empty);
                message = ((Label)Field(form, "pLblMsg")).Text;
                Call(form, "pBtnBack_Click", null, EventArgs.Empty);
            };
            timer.Start();
            Assert.False(form.ShowForm());
            Assert.Equal(StartResourceManager.Instance.GetString("Wrong_pw"), message);
        }

        // S3: behind the password, the maintenance menu opens with its six groups.
        [Fact]
        public void MainFormShowsTheMenu()
        {
            using (MainForm menu = new MainForm())
            {
                menu.Show();
                Renvaren.Controls.OutlookControls.OutlookShortcutBar bar = (Renvaren.Controls.OutlookControls.OutlookShortcutBar)Field(menu, "scbMenu");
                Assert.Equal(6, bar.Groups.Count);
                Assert.Equal(StartResourceManager.Instance.GetString("TestHW"), bar.Groups[5].Shortcuts[4].Text);
                menu.Close();
            }
        }

        // S14: the info form shows the application code of build.xml and Start's version.
        [Fact]
        public void InfoFormShowsVersions()
        {
            using (InfoForm info = new InfoForm())
            {
                Assert.Equal("Terminal (1.0.0)", ((Label)Field(info, "txtSWcode")).Text);
                Assert.Equal(typeof(InfoForm).Assembly.GetName().Version.ToString(), ((Label)Field(info, "txtSTARTcode")).Text);
            }
        }
    }
}
