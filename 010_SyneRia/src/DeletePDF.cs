/*
 * Opens a new DeletePDFForm window through a static call.
 */
using System.Windows.Forms;


namespace SyneRia
{
    public class DeletePDF
   {

        public DeletePDF() { }
        public static void Execute()
        {
            DeletePDFForm df = new DeletePDFForm();
            // Show is modeless, so Execute returns while the form stays open.
            df.Show();
        }
    }
}
