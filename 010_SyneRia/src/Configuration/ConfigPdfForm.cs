/*
 * Keeps PDF printer settings as ConfigPdf records in a repository. Instances lists their names,
 * CreateInstance stores a new record with defaults, and OpenInstance loads a record into pPdf and
 * binds a ConfigPdfPanel to it. Because the panel edits pPdf in place, SaveInstance only writes
 * that same object back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AdvUIControls;
using PluginPtPrint.DBStore.PluginPtPrint;

namespace SyneRia.Configuration
{
    /// <summary>
    /// PDF printers: the instances, each edited on a ConfigPdfPanel.
    /// </summary>
    public class ConfigPdfForm : ConfigInstanceForm
    {
        private ConfigPdfRepository pRepository = new ConfigPdfRepository();
        private ConfigPdf pPdf;

        protected override string ListTitle
        {
            get { return Resource.Resource.pLblTitleCfgPdfList; }
        }

        protected override List<string> Instances()
        {
            List<string> instances = new List<string>();
            List<ConfigPdf> pdfs = pRepository.ToList();
            // A null result from the repository is treated as no PDF printers.
            if (pdfs != null)
            {
                foreach (ConfigPdf pdf in pdfs)
                {
                    instances.Add(pdf.Instance);
                }
            }
            return instances;
        }

        /// <summary>
        /// A new instance writes "instance.pdf" files to the extern folder, sends nothing and uses
        /// the default print driver.
        /// </summary>
        protected override void CreateInstance(string instance)
        {
            ConfigPdf pdf = new ConfigPdf();
            pdf.Instance = instance;
            // For example, instance "Labels" gets the file name "Labels.pdf".
            pdf.param_FileName = instance + ".pdf";
            pdf.MemoryDevice = Path.EnvironmentInfo.Instance.ExternFolder;
            pdf.Overwrite = false;
            pdf.param_EnableMail = false;
            pdf.param_EnableFtp = false;
            pdf.param_PrintDriver = "Default";
            pRepository.Create(pdf);
        }

        protected override void DeleteInstance(string instance)
        {
            pRepository.Delete(pRepository.SelectByInstance(instance)[0]);
        }

        protected override Control OpenInstance(string instance)
        {
            // Takes the first record with this name and keeps it in pPdf for SaveInstance.
            pPdf = pRepository.SelectByInstance(instance)[0];
            ConfigPdfPanel panel = new ConfigPdfPanel();
            panel.Keyboard = new AdvKeyboard(this);
            panel.Init(pPdf);
            return panel;
        }

        protected override void SaveInstance()
        {
            // Writes back the object the panel's bindings have been editing since it was opened.
            pRepository.Update(pPdf);
        }
    }
}
