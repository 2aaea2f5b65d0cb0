/*
 * xUnit tests that put the themed controls, message boxes, date and time pickers and report bar
 * into real forms and check what they return, show or write. Modal dialogs go through Answer,
 * which starts a WinForms timer before showing the dialog so that its Tick runs inside the
 * dialog's modal loop and acts on the newest open form; Press builds on Answer to click a button
 * by its text. The date-time test reads the device clock through the coredll GetSystemTime
 * P/Invoke and afterwards writes the host's UTC time back with SetSystemTime. Shared state that a
 * test changes, the colour set and Console.Out, is put back in finally blocks.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AdvUIControls;
using AdvUIControls.DateTimeComponent;
using AdvUIControls.Drawing;
using AdvUIControls.Messagebox;
using Renvaren.Controls.OutlookControls;
using Xunit;

namespace Tests.AdvUIControls
{
    /// <summary>
    /// 001's themed controls, message boxes, pickers and status bar, driven as a user would: the
    /// dialogs are answered from a timer inside their own modal loop.
    /// </summary>
    public class AdvUIControlsTests
    {
        /// <summary>
        /// Field order matters: Sequential layout gives the eight ushort fields the order the
        /// native SYSTEMTIME structure expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("coredll.dll")]
        private static extern void GetSystemTime(ref SYSTEMTIME st);

        [DllImport("coredll.dll")]
        private static extern uint SetSystemTime(ref SYSTEMTIME st);

        private static void Tap(Form form, string name)
        {
            Members.Click(form.Controls.Find(name, true).Single());
        }

        /// <summary>
        /// Shows a dialog through show(); once it is up, act plays the user. A dialog still open on
        /// the next tick is closed and the test fails.
        /// </summary>
        private static T Answer<T>(Func<T> show, Action<Form> act)
        {
            Exception failure = null;
            int ticks = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    // The last entry in Application.OpenForms is taken as the dialog that show()
                    // just opened modally.
                    Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                    try
                    {
                        // Only the first tick plays the user. If the dialog is still up on a later
                        // tick, about 300 ms on, the throw goes to the catch, which records it and
                        // closes the box so that show() can return.
                        if (ticks++ > 0)
                            throw new InvalidOperationException("The dialog was left open.");
                        act(box);
                    }
                    catch (Exception e)
                    {
                        // Keeps the first exception, so an error raised by act is not replaced by
                        // the later "left open" one.
                        failure = failure ?? e;
                        box.Close();
                    }
                };
                timer.Start();
                // show() blocks in the dialog's modal loop, and that is where the timer's ticks
                // run.
                T result = show();
                // The failure was caught inside the tick, so it is thrown here after the dialog is
                // gone; this is how it reaches xUnit.
                if (failure != null)
                    throw failure;
                return result;
            }
        }

        /// <summary>
        /// Single throws inside the tick when the box has no Button with that text, or more than
        /// one; Answer then closes the box and fails the test.
        /// </summary>
        private static DialogResult Press(string answer, Func<DialogResult> show)
        {
            return Answer(show, box => ((Button)box.Controls.Cast<Control>().Single(c => c is Button && c.Text == answer)).PerformClick());
        }

        [Fact]
        public void ThemedControlsFollowColourSetAndBeepOnPress()
        {
            ColorScheme saved = ColorsSet.CurrentColorSet;
            TextWriter console = Console.Out;
            StringWriter bell = new StringWriter();
            using (Form form = new Form())
            {
                AdvUIElementPanelControl panel = new AdvUIElementPanelControl { AutoColors = true, Dock = DockStyle.Fill };
                AdvUIButton button = new AdvUIButton { AutoColors = true, Text = "OK" };
                AdvUILabel label = new AdvUILabel { AutoColors = true, Text = "Label" };
                panel.Children.Add(button);
                panel.Children.Add(label);
                form.Controls.Add(panel);
                form.Show();
                try
                {
                    // Assigning a new scheme is expected to recolour every control with AutoColors
                    // on at once, with no further call.
                    ColorsSet.CurrentColorSet = new ColorScheme { ButtonBack = Color.Orange, DataForeColor = Color.Navy, WindowBack = Color.Olive };
                    Assert.Equal(Color.Orange, button.BackColor);
                    Assert.Equal(Color.Navy, label.ForeColor);
                    Assert.Equal(Color.Olive, panel.BackColor);
                    // With AutoColors on, an explicit ForeColor does not stick: the label keeps
                    // the scheme's Navy.
                    label.ForeColor = Color.Red;
                    Assert.Equal(Color.Navy, label.ForeColor);

                    // OnMouseDown is protected, so it is called through reflection. The press is
                    // expected to write the bell character to Console.Out, which is captured by
                    // the StringWriter.
                    Console.SetOut(bell);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                        .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                }
                finally
                {
                    // Done in finally so that a failed assertion does not leave other tests with
                    // the captured console or the test colour set.
                    Console.SetOut(console);
                    ColorsSet.CurrentColorSet = saved;
                }
            }
            // Exactly one "\a" means one beep for one press.
            Assert.Equal("\a", bell.ToString());
        }

        [Fact]
        public void MessageBoxesReturnThePressedAnswer()
        {
            Assert.Equal(DialogResult.No, Press("No", () => YesNoCancelMessage.ShowDialog("Save the changes?")));
            Assert.Equal(DialogResult.Cancel, Press("Cancel", () => YesNoCancelMessage.ShowDialog("Save the changes?")));
            Assert.Equal(DialogResult.OK, Press("OK", () => OkMessage.ShowDialog("Connection successful")));
            Assert.Equal(DialogResult.Yes, Press("Yes", () => YesNoMessage.ShowDialog("Device not found: use the extern folder?")));
        }

        [Fact]
        public void DateTimePickerReturnsThePickAndSetsTheClock()
        {
            DateTime day = new DateTime(2031, 5, 17);
            int minute = -1;
            using (DateTimeForm form = new DateTimeForm(true))
            {
                DialogResult result = Answer(form.ShowDialog, f =>
                {
                    // The calendar is set directly, and the time part is then changed through the
                    // time editor's buttons.
                    f.Controls.Find("monthCalendar", true).OfType<OutlookMonthCalendar>().Single().Value = day;
                    // The minute is read from the form's short-time text ("t" pattern of the
                    // current culture) before the increment.
                    minute = DateTime.ParseExact(form.Time, "t", CultureInfo.CurrentCulture).Minute;
                    Tap(f, "maskedTextBoxTime");
                    Tap(f, "imageButtonIncMM");
                    Tap(f, "imageButtonCloseTime");
                    Tap(f, "btnOk");
                });
                // DateTimeForm(true) is expected to set the device clock on OK, so the clock is
                // read right after the dialog closes.
                SYSTEMTIME clock = new SYSTEMTIME();
                GetSystemTime(ref clock);
                DateTime device = new DateTime(clock.wYear, clock.wMonth, clock.wDay, clock.wHour, clock.wMinute, clock.wSecond, DateTimeKind.Utc);

                // Puts the clock back to the host's current UTC time so that the rest of the run
                // is not left in 2031; milliseconds stay zero.
                DateTime now = DateTime.UtcNow;
                SYSTEMTIME host = new SYSTEMTIME { wYear = (ushort)now.Year, wMonth = (ushort)now.Month, wDay = (ushort)now.Day, wHour = (ushort)now.Hour, wMinute = (ushort)now.Minute, wSecond = (ushort)now.Second };
                SetSystemTime(ref host);

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(day, form.DateTimeValue.Date);
                // The minute wraps on its own: for example, 59 becomes (59 + 1) % 60 = 0.
                Assert.Equal((minute + 1) % 60, form.DateTimeValue.Minute);
                Assert.Equal(form.DateTimeValue.ToString(), form.Date);
                // The device clock must be 0 to 10 seconds after the picked value in UTC, which
                // shows that the pick was written to the clock and the clock kept running.
                Assert.InRange((device - form.DateTimeValue.ToUniversalTime()).TotalSeconds, 0, 10);
            }
        }

        [Fact]
        public void TimePickerReturnsThePick()
        {
            using (TimeForm form = new TimeForm())
            {
                string shown = null;
                DialogResult result = Answer(form.ShowDialog, f =>
                {
                    shown = form.Time;
                    Tap(f, "maskedTextBoxTime");
                    Tap(f, "imageButtonIncMM");
                    Tap(f, "imageButtonCloseTime");
                    Tap(f, "btnOk");
                });
                Assert.Equal(DialogResult.OK, result);
                DateTime before = DateTime.ParseExact(shown, "t", CultureInfo.CurrentCulture);
                // Worked case: shown "10:59" gives 10:59, then AddHours(10).AddMinutes(0) gives
                // "10:00", so the increment wraps the minute without carrying into the hour.
                Assert.Equal(before.Date.AddHours(before.Hour).AddMinutes((before.Minute + 1) % 60).ToString("t"), form.Time);
            }
        }

        [Fact]
        public void DatePickerReturnsThePick()
        {
            DateTime day = new DateTime(2030, 2, 3);
            using (DateForm form = new DateForm())
            {
                form.Date = day.ToShortDateString();
                // The save-and-exit button confirms the preset date, and the test expects
                // DialogResult.Yes from it, not OK.
                DialogResult result = Answer(form.ShowDialog, f => Tap(f, "imageButtonSaveAndExit"));
                Assert.Equal(DialogResult.Yes, result);
                Assert.Equal(day, form.DateTimeValue);
                Assert.Equal(day.ToShortDateString(), form.Date);
            }
        }

        [Fact]
        public void ReportBarShowsClockAndNetworkState()
        {
            using (Form form = new Form())
            {
                // The clock text is sampled before and after construction, and either value is
                // accepted in case a minute boundary falls in between.
                string before = DateTime.Now.ToShortTimeString();
                UIReportBar bar = new UIReportBar();
                string after = DateTime.Now.ToShortTimeString();
                form.Controls.Add(bar);
                form.Show();
                Renvaren.UIElements.UIButton clock = (Renvaren.UIElements.UIButton)bar.Controls.Find("uiButtonClock", true).Single();
                Renvaren.UIElements.UIButton network = (Renvaren.UIElements.UIButton)bar.Controls.Find("uiButtonNetwork", true).Single();
                Assert.Contains(clock.Text, new[] { before, after });

                bar.Init();
                // Image 0 is expected when the Ethernet adapter has an address, and 1 when it has
                // none.
                int expected = Network.NetInfo.GetEthIpAddress().Length > 0 ? 0 : 1;
                // Polls for up to 15 seconds while pumping messages, because the network image may
                // change only after Init returns.
                DateTime limit = DateTime.Now.AddSeconds(15);
                while (network.ImageIndex != expected && DateTime.Now < limit)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(expected, network.ImageIndex);
            }
        }
    }
}
