/*
 * Caches a Configuration in Instance on first read; it holds the executing assembly's name and a
 * folder path under EnvironmentInfo.Instance.PluginFolder named after it, both fixed at
 * construction. It also gives the primary screen's usable size.
 */
using System.Drawing;
using System.Windows.Forms;
using Path;
namespace Gui
{
    class Configuration
    {
        static Configuration instance;
        string applicationName;
        string applicationFolder;

        
        public Configuration()
        {           
            applicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            // ApplicationName reads the field set on the line above, so that assignment must come
            // first; a PluginFolder of "P" and name "Gui" gives "P\Gui".
            applicationFolder = EnvironmentInfo.Instance.PluginFolder + "\\" + this.ApplicationName;
        }
        public static Configuration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Configuration();

                }
                return instance;
            }
        }
        public string ApplicationName
        {
            get
            {
                return this.applicationName;
            }
        }
        public string ApplicationFolder
        {
            get
            {
                return this.applicationFolder;
            }
        }
        public Size GetWindowSize()
        {
           // The working area leaves out the taskbar and docked toolbars, so the size is smaller
           // than the full screen.
           Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            return new Size(workingArea.Width,workingArea.Height);
        }
    }
}
