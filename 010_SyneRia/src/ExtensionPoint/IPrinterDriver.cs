using System.Data;
using System.Xml;
using ManagedFramework.Device.Printer;
using ManagedFramework.Device.Printer.Command;
using PdfSharp.Drawing;

namespace PtPrint.ExtensionPoint
{
    public enum PrinterCheckType
    {
        OK,
        WARNING_DEVICE_NOT_PRESENT,
        WARNING_USER_ABORT
    }

    /// <summary>
    /// Page margins in millimetres and the orientation of a print.
    /// </summary>
    public class PageSettings
    {
        public int marginBottom;
        public int marginLeft;
        public int marginTop;
        public int marginRight;
        public Orientation orientation;
    }

    /// <summary>
    /// A printer driver of the PtPrint engine: it is initialized from its instance's settings,
    /// composes each layout command into the printer's items, then prints them.
    /// </summary>
    public interface IPrinterDriver
    {
        PrinterCheckType Initialize();
        PrinterCheckType Execute(string command, string filename);
        PrinterCheckType ToStartPrint();
        PrinterCheckType ToEndPrint();
        PrinterCheckType CheckPrinter();
        string ComposePrint(ICommand item, DataRow row);
        bool Dispenser { get; }
        void InitPageSettings(PageSettings pageSettings);
    }

    /// <summary>
    /// A print driver: draws one NEWPRINT item (its element) in the printable area of the page.
    /// lineY is the top of the current line in points, relative to the area; a Linefeed moves it.
    /// </summary>
    public interface IPrint
    {
        void Draw(XGraphics graphics, XRect area, XmlElement element, ref double lineY);
    }
}
