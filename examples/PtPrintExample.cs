using System;
using System.Data;
using System.IO;
using System.Linq;
using ManagedFramework.Device.Printer;
using ManagedFramework.Device.Printer.Command;
using ManagedFramework.Device.Printer.Field;
using PluginPtPrint.DBStore.PluginPtPrint;
using PtPrint.ExtensionPoint;
using SyneRia.HppclPrinter;
using SyneRia.PdfPrinter;

namespace Examples
{
    /// <summary>
    /// 010's printers, driven as the PtPrint print engine drives a printer driver it has loaded: one print of a
    /// layout on a data row.
    /// </summary>
    internal static class PtPrintExample
    {
        private static DataRow Row()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Article");
            table.Columns.Add("Price");
            table.Columns.Add("Code");
            return table.Rows.Add("Apples", "2,50", "400638133393");
        }

        private static ICommand[] Layout()
        {
            Barcode barcode = new Barcode { Type = BarcodeType.IndicodEan13, PositionX = 10, PositionY = 30 };
            barcode.FieldsList.Add(new ValueBarcode { Name = "Code" });
            return new ICommand[]
            {
                new SingleField { Field = new DirectValue { Value = "Receipt" }, FontName = FontName.Tahoma, FontSize = 14, FontFormat = FontFormat.Bold, PositionX = 10 },
                new DoubleField { Left = new Value { Name = "Article" }, Right = new Value { Name = "Price" }, FontSize = 12, PositionXLeft = 10, PositionXRight = 120, PositionY = 10, Separator = " " },
                new Line { Character = "-", Len = 20, FontSize = 10, PositionX = 10, PositionY = 20 },
                barcode,
                new Feed { Value = 14 },
            };
        }

        /// <summary>
        /// The PDF printer of the instance "Example", as its settings screen (Printers, PDF) saves it: files on the
        /// SD card, no mail, no FTP.
        /// </summary>
        public static void Pdf()
        {
            ConfigPdf config = new ConfigPdf { Instance = "Example", param_FileName = "example", MemoryDevice = "\\Storage Card", Overwrite = true,
                param_EnableMail = false, param_EnableFtp = false, param_PrintDriver = "Default" };
            ConfigPdfRepository configs = new ConfigPdfRepository();
            configs.Delete(config);
            configs.Create(config);

            IPrinterDriver driver = new PdfPrinterDriver("PtPrint", "Example");
            Console.WriteLine("Initialize: " + driver.Initialize());
            driver.InitPageSettings(new PageSettings { marginLeft = 15, marginTop = 15, orientation = Orientation.Portrait });
            DataRow row = Row();
            string command = string.Concat(Layout().Select(c => driver.ComposePrint(c, row)));
            Console.WriteLine("Execute: " + driver.Execute(command, null));
            Console.WriteLine("ToEndPrint: " + driver.ToEndPrint());
            Console.WriteLine("/Storage Card/example.pdf: " + new FileInfo("/Storage Card/example.pdf").Length + " bytes");
        }

        /// <summary>
        /// The HP-PCL parser, as an HP-PCL driver (none is in the code) composes each command into the printer's items.
        /// </summary>
        public static void Pcl()
        {
            HppclPrinterParser parser = new HppclPrinterParser();
            DataRow row = Row();
            ICommand[] layout = Layout();
            Console.WriteLine(HppclPrinterParser.GetCommand(HppclPrinterParser.CommandType.StartPrint));
            Console.WriteLine(parser.printSingleField(layout[0], row));
            Console.WriteLine(parser.printDoubleField(layout[1], row));
            Console.WriteLine(parser.printLine(layout[2]));
            Console.WriteLine(parser.printBarcode(layout[3], row));
            Console.WriteLine(parser.printFeed(layout[4]));
            Console.WriteLine(parser.printCut(new Cut { Type = CutType.Full }));
            Console.WriteLine(HppclPrinterParser.GetCommand(HppclPrinterParser.CommandType.StopPrint));
        }
    }
}
