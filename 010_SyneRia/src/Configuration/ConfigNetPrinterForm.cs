/*
 * Lists the instance names of the network printers in the repository and opens each one on a
 * ConfigNetPrinterPanel. The panel loads and saves the printer's settings itself. The form keeps
 * the open panel in pPanel so that Save reaches the same object the user edited.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AdvUIControls;
using PluginPtPrint.DBStore.PluginPtPrint;

namespace SyneRia.Configuration
{
    /// <summary>
    /// Network printers: the instances, each edited on a ConfigNetPrinterPanel.
    /// </summary>
    public class ConfigNetPrinterForm : ConfigInstanceForm
    {
        private ConfigNetPrinterRepository pRepository = new ConfigNetPrinterRepository();
        private ConfigNetPrinterPanel pPanel;

        protected override string ListTitle
        {
            get { return Resource.Resource.pLblTitleCfgPrinterList; }
        }

        protected override List<string> Instances()
        {
            List<string> instances = new List<string>();
            List<ConfigNetPrinter> printers = pRepository.ToList();
            // A null result from the repository is treated as no printers.
            if (printers != null)
            {
                foreach (ConfigNetPrinter printer in printers)
                {
                    instances.Add(printer.Instance);
                }
            }
            return instances;
        }

        /// <summary>
        /// The panel stores the new instance with its defaults when it opens it.
        /// </summary>
        protected override void CreateInstance(string instance)
        {
        }

        protected override void DeleteInstance(string instance)
        {
            // Deletes the first record SelectByInstance returns for that name.
            pRepository.Delete(pRepository.SelectByInstance(instance)[0]);
        }

        protected override Control OpenInstance(string instance)
        {
            // A new panel is built on each open. The keyboard is given before Init, and the panel
            // replaces the one kept from the previous open.
            pPanel = new ConfigNetPrinterPanel();
            pPanel.Keyboard = new AdvKeyboard(this);
            pPanel.Init(instance);
            return pPanel;
        }

        protected override void SaveInstance()
        {
            // Saves the panel opened last, which is the one the detail page is showing.
            pPanel.Save();
        }
    }
}
