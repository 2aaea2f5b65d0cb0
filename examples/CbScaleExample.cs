using System;
using System.Data;
using CbScale;

namespace Examples
{
    /// <summary>
    /// The scale facade, called as a plugin of managedframework calls it: the row checksums, the screens (CbScale's
    /// open BelneMex's and PluginCbMpp's), the year password and the legal weighing store. Close each screen to go on.
    /// </summary>
    internal static class CbScaleExample
    {
        public static void Run()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Article");
            table.Columns.Add("CHK", typeof(int));
            DataRow row = table.Rows.Add("Apples", 0);
            row["CHK"] = DataChecker.GetChecksum(row, "CHK");
            Console.WriteLine("checksum " + row["CHK"] + ", record checks: " + DataChecker.CheckRecord(row, "CHK"));
            row["Article"] = "Pears";
            Console.WriteLine("after a change, record checks: " + DataChecker.CheckRecord(row, "CHK"));

            GraphicCommand.ShowDiagnostic("2", true);
            Console.WriteLine("scale picked: " + GraphicCommand.ShowScaleSelection("1"));
            GraphicCommand.ShowEvents();
            GraphicCommand.ShowMetroMenu();
            string user = null;
            Console.WriteLine("year password passed: " + MPP.GraphicCommand.ShowYearPwdForm(ref user));

            Mpp.ShowAll();
            Mpp.Delete();
            Console.WriteLine("MPP day files but the latest deleted");
        }
    }
}
