/*
 * A borderless 640 by 480 form, built entirely in code, that lists PDF files for deletion. The
 * list gathers *.pdf files from the extern folder and from the MemoryDevice folder of every
 * ConfigPdf row. It is filled when the form is constructed and filled again after each delete, so
 * it always shows what is on disk at that moment. Delete removes the checked files, Delete all
 * removes every listed file, and Esc closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PluginPtPrint.DBStore.PluginPtPrint;

namespace SyneRia
{
    /// <summary>
    /// Lists the PDF files of the PDF printers' folders and of the extern folder, and deletes the
    /// chosen ones or all.
    /// </summary>
    public class DeletePDFForm : Form
    {
        private Label pLblTitle;
        private CheckedListBox pLstPdf;
        private Button pBtnDelete;
        private Button pBtnDeleteAll;
        private Button pBtnClose;

        public DeletePDFForm()
        {
            Font = new Font("Tahoma", 14F, FontStyle.Regular);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = new Rectangle(0, 0, 640, 480);
            BackColor = Color.WhiteSmoke;

            pLblTitle = new Label();
            pLblTitle.Text = Resource.Resource.uiCaptionDeletePDF;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);
            pLblTitle.Bounds = new Rectangle(5, 5, 630, 30);
            pLstPdf = new CheckedListBox();
            pLstPdf.Name = "pLstPdf";
            // With CheckOnClick, a single tap toggles an item's check, with no separate selection
            // step first.
            pLstPdf.CheckOnClick = true;
            pLstPdf.Bounds = new Rectangle(5, 40, 630, 370);
            pBtnDelete = NewButton("pBtnDelete", Resource.Resource.uiButtonDelete, new Rectangle(5, 420, 200, 55));
            pBtnDelete.Click += new EventHandler(pBtnDelete_Click);
            pBtnDeleteAll = NewButton("pBtnDeleteAll", Resource.Resource.uiButtonDeleteAll, new Rectangle(220, 420, 200, 55));
            pBtnDeleteAll.Click += new EventHandler(pBtnDeleteAll_Click);
            pBtnClose = NewButton("pBtnClose", "Esc", new Rectangle(535, 420, 100, 55));
            pBtnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { pLblTitle, pLstPdf, pBtnDelete, pBtnDeleteAll, pBtnClose });
            // Building the form reads the database and the folders right away.
            LoadList();
        }

        private void LoadList()
        {
            List<string> folders = new List<string>();
            // The extern folder is listed first, so its files come first in the list.
            folders.Add(Path.EnvironmentInfo.Instance.ExternFolder);
            List<ConfigPdf> pdfs = new ConfigPdfRepository().ToList();
            // A null list means there are no PDF printer rows, and only the extern folder is
            // searched.
            if (pdfs != null)
            {
                foreach (ConfigPdf pdf in pdfs)
                {
                    folders.Add(pdf.MemoryDevice);
                }
            }
            pLstPdf.Items.Clear();
            foreach (string folder in folders)
            {
                // Printers whose folder is unset or missing on disk are skipped instead of
                // throwing.
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    // GetFiles returns full paths from the top folder only. The full path is what
                    // gets listed and later deleted.
                    foreach (string file in Directory.GetFiles(folder, "*.pdf"))
                    {
                        // Two printers sharing a folder would otherwise list each of its files
                        // twice.
                        if (!pLstPdf.Items.Contains(file))
                        {
                            pLstPdf.Items.Add(file);
                        }
                    }
                }
            }
        }

        private void pBtnDelete_Click(object sender, EventArgs e)
        {
            // File.Delete does not change the list being iterated over, and it does not throw for
            // a file that is already gone. LoadList then rebuilds the list from disk.
            foreach (string file in pLstPdf.CheckedItems)
            {
                File.Delete(file);
            }
            LoadList();
        }

        private void pBtnDeleteAll_Click(object sender, EventArgs e)
        {
            // Deletes every listed file, whether it is checked or not.
            foreach (string file in pLstPdf.Items)
            {
                File.Delete(file);
            }
            LoadList();
        }

        private Button NewButton(string name, string text, Rectangle bounds)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Bounds = bounds;
            button.BackColor = Color.White;
            return button;
        }
    }
}
