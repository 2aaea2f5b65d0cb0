/*
 * Looks up the display texts of the scale screens by key, with one read-only property per text.
 * Each property fetches its text again on every read instead of caching it. All lookups go through
 * get with the settable Culture, so changing Culture changes the language of every text read
 * afterwards. Several texts are composite format patterns with numbered placeholders, which
 * callers fill with string.Format.
 */
using System.Globalization;
using System.Resources;

namespace BelneMex.Resource
{
    /// <summary>
    /// The texts of the scale screens (BelneMex.Resource.Resource.resources).
    /// </summary>
    internal class Resource
    {
        /// <summary>
        /// Shared by all the text properties; it stays null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first access from the embedded resources named
                // BelneMex.Resource.Resource in this assembly, then kept for every later lookup.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelneMex.Resource.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, ResourceManager uses the calling thread's current UI culture. For a
        /// set culture, a key missing there falls back through the culture's parents to the neutral
        /// resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Every text property below passes its own name as the key string, so renaming a property
        /// must leave its key literal unchanged.
        /// </summary>
        private static string get(string name)
        {
            // Returns null when no resource set searched holds the key, so a missing text reaches
            // the screens as null instead of raising an error.
            return ResourceManager.GetString(name, Culture);
        }

        /// <summary>Sum settings</summary>
        internal static string SumSettings { get { return get("SumSettings"); } }

        /// <summary>Active</summary>
        internal static string val_DISTARA_Activate { get { return get("val_DISTARA_Activate"); } }

        /// <summary>Automatic only</summary>
        internal static string val_DISTARA_OnlyAuto { get { return get("val_DISTARA_OnlyAuto"); } }

        /// <summary>Preset only</summary>
        internal static string val_DISTARA_OnlyPred { get { return get("val_DISTARA_OnlyPred"); } }

        /// <summary>Not active</summary>
        internal static string val_DISTARA_Deactivate { get { return get("val_DISTARA_Deactivate"); } }

        /// <summary>Very quick</summary>
        internal static string val_NCSTAB_VeryQuick { get { return get("val_NCSTAB_VeryQuick"); } }

        /// <summary>Quick</summary>
        internal static string val_NCSTAB_Quick { get { return get("val_NCSTAB_Quick"); } }

        /// <summary>Slow</summary>
        internal static string val_NCSTAB_Slow { get { return get("val_NCSTAB_Slow"); } }

        /// <summary>Very slow</summary>
        internal static string val_NCSTAB_VerySlow { get { return get("val_NCSTAB_VerySlow"); } }

        /// <summary>FIR high, yes</summary>
        internal static string val_FIRHISI { get { return get("val_FIRHISI"); } }

        /// <summary>FIR high, no</summary>
        internal static string val_FIRHINO { get { return get("val_FIRHINO"); } }

        /// <summary>FIR low, yes</summary>
        internal static string val_FIRLOSI { get { return get("val_FIRLOSI"); } }

        /// <summary>FIR low, no</summary>
        internal static string val_FIRLONO { get { return get("val_FIRLONO"); } }

        /// <summary>Advanced</summary>
        internal static string val_FIRAdvanced { get { return get("val_FIRAdvanced"); } }

        /// <summary>No</summary>
        internal static string val_MultipleTare_NO { get { return get("val_MultipleTare_NO"); } }

        /// <summary>Scale settings</summary>
        internal static string ScaleSettings { get { return get("ScaleSettings"); } }

        /// <summary>Parameters</summary>
        internal static string Parameters { get { return get("Parameters"); } }

        /// <summary>Stability</summary>
        internal static string Stability { get { return get("Stability"); } }

        /// <summary>Tare</summary>
        internal static string Tare { get { return get("Tare"); } }

        /// <summary>Scale</summary>
        internal static string Scale { get { return get("Scale"); } }

        /// <summary>Close</summary>
        internal static string Close { get { return get("Close"); } }

        /// <summary>Cancel</summary>
        internal static string Cancel { get { return get("Cancel"); } }

        /// <summary>Select</summary>
        internal static string Select { get { return get("Select"); } }

        /// <summary>Scale selection</summary>
        internal static string ScaleSelection { get { return get("ScaleSelection"); } }

        /// <summary>Diagnostic - scale {0}</summary>
        internal static string Diagnostic { get { return get("Diagnostic"); } }

        /// <summary>Not a digital scale</summary>
        internal static string NotDigital { get { return get("NotDigital"); } }

        /// <summary>Cell {0}: {1}  count {2}  status {3}</summary>
        internal static string CellLine { get { return get("CellLine"); } }
    }
}
