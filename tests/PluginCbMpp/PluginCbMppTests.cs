/*
 * Runs the MPP plugin against the device tree and the scale service, whose registers a test can
 * override for the length of an action through Screens.WithScaleState. Dialogs.Run shows a screen
 * and returns its text. CallInternal reaches non-public members by reflection. The record tests
 * read today's .mpp file and the mpp.info index directly. Records pile up from test to test, so
 * tests compare line counts before and after instead of absolute counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using global::PluginCbMpp;
using Renvaren.UIElements;
using ScaleDefinition;
using Tests.BelneMex;
using Xunit;

namespace Tests.PluginCbMpp
{
    public class PluginCbMppTests
    {
        private static readonly string MppFolder = "/nand_flash/MPP";

        /// <summary>
        /// Today's record file, named from the local date in yyyy_MM_dd form.
        /// </summary>
        private static string TodayFile { get { return System.IO.Path.Combine(MppFolder, DateTime.Now.ToString("yyyy_MM_dd") + ".mpp"); } }

        /// <summary>
        /// Looks up the method by name and by the exact runtime types of the arguments, so ("2", 2)
        /// matches (string, int); a null argument cannot be passed. Instance methods run on the
        /// type's static Instance property. The inner exception is rethrown, so Assert.Throws sees
        /// the real exception type.
        /// </summary>
        private static object CallInternal(string type, string method, params object[] args)
        {
            MethodInfo m = typeof(MPP.MPP).Assembly.GetType(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance,
                null, args.Select(a => a.GetType()).ToArray(), null);
            object target = m.IsStatic ? null : typeof(MPP.MPP).Assembly.GetType(type).GetProperty("Instance").GetValue(null);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        [Fact]
        public void YearPasswordForm_RefusesThePassword()
        {
            // Starts with a non-empty user, so the check below shows the refusal clears it.
            string user = "previous";
            bool confirmed = false, passed = true;
            string texts = Dialogs.Run(() => passed = MPP.GraphicCommand.ShowYearPwdForm(ref user), top =>
            {
                // Once pressed, the form is closed if it is still there (a failed press).
                if (top.GetType().Name != "YearPwdForm" || confirmed) return false;
                confirmed = true;
                // Pressed from the message loop: the refusal box it opens needs the timer's next tick.
                top.BeginInvoke((MethodInvoker)(() => Members.Click((UIButton)top.Controls.Find("pBtnConfirm", true).Single())));
                return true;
            });
            // The confirm button was pressed, the password was refused, the user was cleared, and
            // the refusal box appeared.
            Assert.True(confirmed);
            Assert.False(passed);
            Assert.Equal(string.Empty, user);
            Assert.Contains("Wrong password", texts);
        }

        [Fact]
        public void MetrologyScreens_ShowTheScalesData()
        {
            // Writes a known event first, so the event screen has text to look for.
            global::PluginCbMpp.MetroLog.ConfigurationLogger.WriteLog("P2 metrology event", true);
            string info = Dialogs.Run(MPP.GraphicCommand.ShowMetroInfo);
            string seal = Dialogs.Run(MPP.GraphicCommand.ShowSeal);
            string events = Dialogs.Run(MPP.GraphicCommand.ShowEventLogger);
            string menu = Dialogs.Run(MPP.GraphicCommand.ShowMetroMenu);
            // Each value is read from one of the four screens captured above.
            Assert.Contains("AD1.04", info);
            Assert.Contains("DG2.10", info);
            Assert.Contains("Serial number: 00012345", seal);
            Assert.Contains("Scale 2: Max 600 kg, e = 0.1 kg", seal);
            Assert.Contains("P2 metrology event", events);
            Assert.Contains("MPP records", menu);
        }

        [Fact]
        public void CellDiagnostics_ReturnTheBoardsCells()
        {
            // Each line is "scale.register=value", and ';' separates the values of scale 2's three
            // cells.
            Screens.WithScaleState("2.CELLS=3\n2.CELLW=10.1;10.2;10.3\n2.CELLC=101;102;103\n2.CELLST=0;4;0\n", () =>
            {
                Assert.Equal(3, CallInternal("MPP.DigitalScale", "GetCellNo", "2"));
                // Cell 2 matches the second item of each list (10.2, 102, 4), so cells are
                // numbered from 1.
                IDCellStatus cell = (IDCellStatus)CallInternal("MPP.DigitalScale", "GetCellDiagnostic", "2", 2);
                Assert.Equal("10.2", cell.Weight);
                Assert.Equal("102", cell.InternalCount);
                Assert.Equal(4, cell.Status.Value);
                // Cell 4 is past the three cells, which gives null instead of an exception.
                Assert.Null(CallInternal("MPP.DigitalScale", "GetCellDiagnostic", "2", 4));
                // An unknown scale name throws InvalidNameException.
                Assert.Throws<MPP.InvalidNameException>(() => CallInternal("MPP.DigitalScale", "GetCellDiagnostic", "X", 1));
            });
        }

        [Fact]
        public void NewRecord_WritesOneChecksummedLineAndTheIndex_AndShowAllShowsIt()
        {
            // 0 when no record has been written today.
            int before = File.Exists(TodayFile) ? File.ReadAllLines(TodayFile).Length : 0;
            IMPPWeight weight = MPP.MPP.NewMPP("1");
            string[] lines = File.ReadAllLines(TodayFile);
            string[] fields = lines.Last().Split(';');
            Assert.Equal(MPPWeightStatus.Stable, weight.Status);
            Assert.Equal(before + 1, lines.Length);
            // 15 data fields and a checksum. The last field is the CRC16 of the first 15 joined
            // with ';'.
            Assert.Equal(16, fields.Length);
            Assert.Equal(weight.ID.ToString(), fields[0]);
            Assert.Equal(Cryptography.GetCRC16(string.Join(";", fields.Take(15))).ToString(), fields[15]);
            // The index's To value is the newest record's ID.
            Assert.Contains("<To>" + weight.ID + "</To>", File.ReadAllText(System.IO.Path.Combine(MppFolder, "mpp.info")));
            // The ShowAll row: ID, timestamp, then scale 1 and its net weight.
            Assert.Contains(weight.ID + "  " + weight.Time.ToString("yyyy/MM/dd HH:mm:ss") + "  1: N   12.345 kg", Dialogs.Run(MPP.MPP.ShowAll));
        }

        [Fact]
        public void ShowAll_ReportsATamperedLine()
        {
            IMPPWeight weight = MPP.MPP.NewMPP("1");
            string original = File.ReadAllText(TodayFile);
            // Changes the weight after this record's ID, so the stored checksum no longer matches.
            File.WriteAllText(TodayFile, original.Replace(weight.ID + ";   12.345 kg", weight.ID + ";   13.345 kg"));
            try
            {
                // ShowAll marks the changed record, and while the file fails its check no new
                // record is written.
                Assert.Contains(weight.ID + " ChecksumError", Dialogs.Run(MPP.MPP.ShowAll));
                Assert.Throws(typeof(MPP.MPP).Assembly.GetType("MPP.MPPException"), () => MPP.MPP.NewMPP("1"));
            }
            finally
            {
                // Restores the file even if an assertion fails, so later record tests read valid
                // lines.
                File.WriteAllText(TodayFile, original);
            }
        }

        [Fact]
        public void Delete_RemovesAnOlderDayFileAndLogsIt()
        {
            // Makes sure today's file and index exist before yesterday's entry is added.
            MPP.MPP.NewMPP("1");
            DateTime yesterday = DateTime.Now.AddDays(-1);
            string day = yesterday.ToString("yyyy_MM_dd");
            string index = System.IO.Path.Combine(MppFolder, "mpp.info");
            // Yesterday's file and a matching index entry are written by hand.
            File.WriteAllText(System.IO.Path.Combine(MppFolder, day + ".mpp"), "older day\r\n");
            File.WriteAllText(index, File.ReadAllText(index).Replace("<DocumentElement>",
                "<DocumentElement><MPPInfo><Date>" + day + "</Date><From>0</From><To>0</To><GlobalChecksum>-1</GlobalChecksum></MPPInfo>"));
            // The index is read again from disk on a lookup.
            CallInternal("MPP.MPPInfo", "GetFile", yesterday);

            MPP.MPP.Delete();

            Assert.False(File.Exists(System.IO.Path.Combine(MppFolder, day + ".mpp")));
            // Only the older day's file is removed; today's stays.
            Assert.True(File.Exists(TodayFile));
            // The deletion was written to the configuration log with the METRO tag.
            Assert.Contains("<METRO> [", File.ReadAllLines("/nand_flash/System/ConfigurationLog.txt").Last(l => l.Contains("MPP - delete file (Name:" + day + ".mpp")));
        }

        [Fact]
        public void NewRecord_OfAnUnstableScale_IsUnvalidatedAndNotStored()
        {
            int before = File.Exists(TodayFile) ? File.ReadAllLines(TodayFile).Length : 0;
            // The record comes back Unvalidated while the scale is not stable.
            Screens.WithScaleState("1.STABLE=0\n", () => Assert.Equal(MPPWeightStatus.Unvalidated, MPP.MPP.NewMPP("1").Status));
            // The line count did not change, so nothing was written to the file.
            Assert.Equal(before, File.Exists(TodayFile) ? File.ReadAllLines(TodayFile).Length : 0);
        }

        [Fact]
        public void ReplyWithAWrongCrc_IsRefused()
        {
            CbScaleCommunication.Scale scale = ScaleManager.Instance.ScaleListByName["2"];
            // A reply with a bad CRC throws, and the message says so.
            Screens.WithScaleState("2.CRC=BAD\n", () =>
                Assert.Equal("Checksum not verified!", Assert.ThrowsAny<Exception>(() => scale.GetValue("NET")).Message));
            // Once the override is gone, the same read succeeds.
            Assert.Equal("250.5", scale.GetValue("NET"));
        }
    }
}
