/*
 * Gives the plugin's localized strings as static properties, each looking up its key in the
 * embedded resource set through one shared ResourceManager. Culture chooses the language; while it
 * is null the ResourceManager uses the current UI culture. Strings whose documented text contains
 * {0}-style placeholders are format patterns to pass to string.Format.
 */
using System.Globalization;
using System.Resources;

namespace PluginCbMpp.LanguageResources
{
    /// <summary>
    /// The plugin's texts (PluginCbMpp.LanguageResources.Resource.resources).
    /// </summary>
    internal class Resource
    {
        /// <summary>
        /// Created on first access to ResourceManager and reused for every lookup after that.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PluginCbMpp.LanguageResources.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Changing it affects only later lookups. Text already read, such as the Close caption
        /// MetroForm takes in its constructor, keeps the old language.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        private static string get(string name)
        {
            // ResourceManager.GetString returns null when the key is found neither in the
            // requested culture nor in its fallbacks.
            return ResourceManager.GetString(name, Culture);
        }

        /// <summary>Wrong password</summary>
        internal static string str_PwdWrong { get { return get("str_PwdWrong"); } }

        /// <summary>Close</summary>
        internal static string str_Close { get { return get("str_Close"); } }

        /// <summary>Metrology menu</summary>
        internal static string str_MetroMenu { get { return get("str_MetroMenu"); } }

        /// <summary>Metrology info</summary>
        internal static string str_MetroInfo { get { return get("str_MetroInfo"); } }

        /// <summary>Seal</summary>
        internal static string str_Seal { get { return get("str_Seal"); } }

        /// <summary>Event log</summary>
        internal static string str_EventLog { get { return get("str_EventLog"); } }

        /// <summary>MPP records</summary>
        internal static string str_MppRecords { get { return get("str_MppRecords"); } }

        /// <summary>Legal for trade: {0}</summary>
        internal static string str_LegalInstrument { get { return get("str_LegalInstrument"); } }

        /// <summary>NTEP: {0}</summary>
        internal static string str_LawNTEP { get { return get("str_LawNTEP"); } }

        /// <summary>Serial number: {0}</summary>
        internal static string str_SerialNumber { get { return get("str_SerialNumber"); } }

        /// <summary>Software: {0}</summary>
        internal static string str_Software { get { return get("str_Software"); } }

        /// <summary>Scale {0}: Max {1} {2}, e = {3} {2}</summary>
        internal static string str_ScaleLaw { get { return get("str_ScaleLaw"); } }

        /// <summary>Yes</summary>
        internal static string str_Yes { get { return get("str_Yes"); } }

        /// <summary>No</summary>
        internal static string str_No { get { return get("str_No"); } }
    }
}
