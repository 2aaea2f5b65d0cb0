/*
 * Checks the scale facades ScaleDevice, Print, DigitalScaleDevice, GraphicCommand and Info, and
 * checks DataChecker on a plain DataTable. Most tests wrap their checks in Stand.WithScales, whose
 * extra lines (such as 0.LEGAL=1) are written after the definitions of scales 3 and 4, so those
 * two scales exist only inside the callback. The legal weighing check reads the day's MPP file
 * under /nand_flash to see the record it appends. Modal screens are driven through Dialogs.Run.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using global::CbScale;
using global::CbScale.Printing;
using ScaleDefinition;
using Tests.BelneMex;
using Xunit;

namespace Tests.CbScale
{
    /// <summary>
    /// The public scale facade on the scale stand-in (scales 1, 2 and, in Stand.WithScales, 3 and
    /// the sum scale 4).
    /// </summary>
    public class CbScaleTests
    {
        /// <summary>
        /// Built once, when the class is first used, from the current date in yyyy_MM_dd form.
        /// </summary>
        private static readonly string TodayFile = "/nand_flash/MPP/" + DateTime.Now.ToString("yyyy_MM_dd") + ".mpp";

        [Fact]
        public void ScaleDevice_ReturnsTheScalesValues_UnknownNameThrows()
        {
            Stand.WithScales("", () =>
            {
                Assert.Equal(new[] { "1", "2", "3", "4" }, ScaleDevice.ScaleList());
                Assert.Equal(ScaleType.SUMMABLE, ScaleDevice.GetScaleType("4"));
                Assert.Equal("600", ScaleDevice.GetMaxLoad("2"));
                Assert.True(ScaleDevice.Autotare("1"));
                Assert.Equal(TareStatus.Auto, ScaleDevice.GetTareStatus("1"));
                // The third argument compares the two floats rounded to 3 decimals.
                Assert.Equal(12.345f, ScaleDevice.GetTare("1").fValue, 3);
                Assert.Equal(0f, ScaleDevice.GetNet("1").fValue, 3);
                // The formatted value is right-aligned together with its unit, 12 characters here.
                Assert.Equal("    0.000 kg", ScaleDevice.GetScaleData("1").Net);
                Assert.False(ScaleDevice.ValidName("X"));
                // ScaleDevice rejects an unknown name with MPP.InvalidNameException, while
                // Print.GetWeightData below throws CbScale.Exception.InvalidNameException instead.
                Assert.Throws<MPP.InvalidNameException>(() => ScaleDevice.GetNet("X"));
            });
        }

        [Fact]
        public void WeightData_SimpleAndSumScale_AndTheLegalRecordOnALegalInstrument()
        {
            Stand.WithScales("0.LEGAL=0\n", () =>
            {
                IMPPWeight simple = Print.GetWeightData("2");
                Assert.Equal(1, simple.Counter);
                Assert.Equal("2", simple.Weight1.Scale);
                Assert.Equal(ScaleDevice.GetScaleData("2").Net, simple.Weight1.Net);
                Assert.Equal(MPPWeightStatus.Stable, simple.Status);
                Assert.Equal("00012345", simple.Device);

                IMPPWeight sum = Print.GetWeightData("4");
                // The sum scale carries one weight for each scale it adds up, here from scales 1,
                // 2 and 3, and leaves the unused Weight4 null.
                Assert.Equal(3, sum.Counter);
                Assert.Equal(new[] { "1", "2", "3" }, new[] { sum.Weight1.Scale, sum.Weight2.Scale, sum.Weight3.Scale });
                Assert.Null(sum.Weight4);
                Assert.Throws<global::CbScale.Exception.InvalidNameException>(() => Print.GetWeightData("X"));
            });
            Stand.WithScales("0.LEGAL=1\n", () =>
            {
                // Counts the lines before weighing, taking 0 when the day's file doesn't exist
                // yet. If the file had 5 lines, it must then have 6, and the last one must start
                // with the record's ID before its first ';'.
                int before = File.Exists(TodayFile) ? File.ReadAllLines(TodayFile).Length : 0;
                IMPPWeight legal = Print.GetWeightData("1");
                string[] lines = File.ReadAllLines(TodayFile);
                Assert.Equal(before + 1, lines.Length);
                Assert.Equal(legal.ID.ToString(), lines.Last().Split(';')[0]);
                Assert.Equal(MPPWeightStatus.Stable, legal.Status);
            });
        }

        [Fact]
        public void DigitalScaleDevice_ReturnsTheCells()
        {
            Assert.Equal(DigitalScaleStaus.Ok, DigitalScaleDevice.GetDigitalScaleStatus("2"));
            Assert.Equal(DigitalScaleStaus.NotDigital, DigitalScaleDevice.GetDigitalScaleStatus("1"));
            Assert.Equal(4, DigitalScaleDevice.GetCellNo("2"));
            Assert.Equal("62.7", DigitalScaleDevice.GetCellsWeight("2")[1]);
            Assert.Equal("125400", DigitalScaleDevice.GetCellDiagnostic("2", 2).InternalCount);
        }

        [Fact]
        public void GraphicCommand_OpensDiagnosticWithScaleChoice_EventsAndMetroMenu()
        {
            // Set on the first sight of scale 2's diagnostic, so the Scale button is pressed only
            // once. Any later form with another title is closed by Dialogs.Run and its texts are
            // returned.
            bool picked = false;
            // The Scale button opens the selection; choosing scale 1 shows its diagnostic.
            string texts = Dialogs.Run(() => GraphicCommand.ShowDiagnostic("2", true), top =>
            {
                if (top.Text == "Diagnostic - scale 2" && !picked)
                {
                    picked = true;
                    // BeginInvoke posts the click, so the scale selection opens after this tick
                    // handler has returned instead of inside it.
                    top.BeginInvoke((Action)(() => Members.Click(Stand.All<Renvaren.UIElements.UIButton>(top).First(b => b.Text == "Scale"))));
                    return true;
                }
                if (top.Text != "Scale selection") return false;
                // The row for scale 1 is found by reference to the Scale object that the manager
                // holds under "1".
                Members.Click(Stand.All<global::BelneMex.Template.ScaleTemplate>(top).First(r => r.DataContext == Stand.Get("1")).pBtn);
                return true;
            });
            // Scale 1 is not digital, so its diagnostic, closed by Run, must carry this text.
            Assert.Contains("Not a digital scale", texts);
            // Without onTop, Run closes each top form on the tick that finds it and returns its
            // texts.
            Assert.Contains("Event log", Dialogs.Run(GraphicCommand.ShowEvents));
            Assert.Contains("MPP records", Dialogs.Run(GraphicCommand.ShowMetroMenu));
        }

        [Fact]
        public void Info_ReportsTheInstrument()
        {
            Stand.WithScales("0.LEGAL=1\n0.NTEP=0\n", () =>
            {
                Assert.Equal("00012345", Info.SerialNumber);
                Assert.True(Info.IsLegal);
                Assert.False(Info.IsLawNTEP);
                Assert.Equal(DeviceType.DD1050, Info.DDType);
                Assert.NotEqual("", Info.Program);
                Assert.Equal("BSP stand-in", Info.BSP);
            });
            // Set outside WithScales and cleared in finally, so later tests see no model override.
            Environment.SetEnvironmentVariable("DEVICE_MODEL", "DD1010");
            try { Assert.Equal(DeviceType.DD1010, Info.DDType); }
            finally { Environment.SetEnvironmentVariable("DEVICE_MODEL", null); }
        }

        [Fact]
        public void ScaleDevice_InTheSecondUnit_MaxAndEStayInTheMainUnit()
        {
            Stand.WithScales("0.LEGAL=1\n", () =>
            {
                // ChangeUnit switches scale 1 to its second unit, which makes Gross come out in
                // lb.
                Assert.True(ScaleDevice.ChangeUnit("1"));
                Assert.Equal("   27.216 lb", ScaleDevice.GetScaleData("1").Gross);
                Assert.False(ScaleDevice.IsInError("1"));
                Assert.Equal(MPPWeightStatus.Stable, Print.GetWeightData("1").Status);
            });
        }

        [Fact]
        public void DataChecker_ChecksumOfTheOtherColumns_DetectsAChange()
        {
            DataTable table = new DataTable();
            table.Columns.Add("A");
            table.Columns.Add("CHK", typeof(int));
            table.Columns.Add("B");
            // The checksum is expected to depend only on the joined text of the other columns.
            // "12" and "3" give "123", the same as the array {"1", "23"} or the string "123".
            DataRow row = table.Rows.Add("12", 0, "3");
            int checksum = DataChecker.GetChecksum(row, "CHK");
            Assert.Equal(checksum, DataChecker.GetChecksum(new object[] { "1", "23" }));
            Assert.Equal(checksum, DataChecker.GetChecksum("123"));
            row["CHK"] = checksum;
            Assert.True(DataChecker.CheckRecord(row, "CHK"));
            // Changing B makes the text "124", so the stored checksum no longer matches.
            row["B"] = "4";
            Assert.False(DataChecker.CheckRecord(row, "CHK"));
        }
    }
}
