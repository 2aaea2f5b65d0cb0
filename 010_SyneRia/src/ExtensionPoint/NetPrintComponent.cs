using System.Xml;
using DesignPatterns;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace PtPrint.ExtensionPoint
{
    /// <summary>
    /// Prints the items of a composed layout (a run of &lt;Item CommandName="NEWPRINT"&gt;
    /// elements) through a print driver. Driver "PDF" writes them to an A4 PDF file; a Cut starts a
    /// new page.
    /// </summary>
    public class NetPrintComponent
    {
        public int w_marginBottom = 10;
        public int w_marginLeft = 10;
        public int w_marginTop = 10;
        public int w_marginRight = 10;
        public string w_orientation = "Portrait";

        private string pDriver;
        private string pFileName;
        private PdfDocument pDocument;

        static NetPrintComponent()
        {
            GlobalFontSettings.FontResolver = new FontResolver();
        }

        public NetPrintComponent(string driver, string ipAddress, string port, string fileName)
        {
            pDriver = driver;
            pFileName = fileName;
        }

        /// <summary>
        /// Adds the items to the document (one is started when none is open); with close the
        /// document is written to the file. A null print driver means "Default".
        /// </summary>
        public PrinterCheckType GeneratePrinting(string instance, bool close, string command, IPrint printDriver)
        {
            if (printDriver == null)
            {
                printDriver = Singleton<PrintManager>.Instance.PrintList["Default"];
            }
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<Items>" + command + "</Items>");
            if (pDocument == null)
            {
                pDocument = new PdfDocument();
                pDocument.Info.Title = instance;
            }
            XGraphics graphics = NewPage();
            XRect area = new XRect(XUnit.FromMillimeter(w_marginLeft).Point, XUnit.FromMillimeter(w_marginTop).Point,
                graphics.PageSize.Width - XUnit.FromMillimeter(w_marginLeft + w_marginRight).Point,
                graphics.PageSize.Height - XUnit.FromMillimeter(w_marginTop + w_marginBottom).Point);
            double lineY = 0;
            foreach (XmlElement item in xml.DocumentElement.SelectNodes("Item[@CommandName='NEWPRINT']"))
            {
                XmlElement element = (XmlElement)item.FirstChild;
                if (element.Name == "Cut")
                {
                    graphics.Dispose();
                    graphics = NewPage();
                    lineY = 0;
                }
                else
                {
                    printDriver.Draw(graphics, area, element, ref lineY);
                }
            }
            graphics.Dispose();
            if (close)
            {
                pDocument.Save(pFileName);
                pDocument = null;
            }
            return PrinterCheckType.OK;
        }

        private XGraphics NewPage()
        {
            PdfPage page = pDocument.AddPage();
            page.Size = PageSize.A4;
            page.Orientation = w_orientation == "Landscape" ? PageOrientation.Landscape : PageOrientation.Portrait;
            return XGraphics.FromPdfPage(page);
        }
    }
}
