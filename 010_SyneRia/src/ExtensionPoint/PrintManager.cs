using System.Collections.Generic;

namespace PtPrint.ExtensionPoint
{
    /// <summary>
    /// The print drivers by name; "Default" draws the items as the layout places them.
    /// </summary>
    public class PrintManager
    {
        private Dictionary<string, IPrint> pPrintList = new Dictionary<string, IPrint>();

        private PrintManager()
        {
            pPrintList.Add("Default", new DefaultPrint());
        }

        public Dictionary<string, IPrint> PrintList
        {
            get { return pPrintList; }
        }

        public List<string> DriversName
        {
            get { return new List<string>(pPrintList.Keys); }
        }
    }
}
