/*
 * Gives typed access to the library's localized interface strings. Each property looks up its own
 * name as a key in the embedded resource table, through one shared ResourceManager, so the text
 * follows the current UI culture.
 */
namespace DBLib.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings (DBLib.Localization.Resource.resx).
    /// </summary>
    internal class Resource {
        
        /// <summary>
        /// This stays null until the first lookup; ResourceManager creates it then, and every later
        /// call reuses it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals tests for null without any overloaded equality; the manager then
                // reads the table with this full base name from this assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DBLib.Localization.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string uiLabelCaption {
            get {
                // GetString uses the current UI culture and falls back to the neutral table; a key
                // found in neither gives null.
                return ResourceManager.GetString("uiLabelCaption");
            }
        }
        
        /// <summary>
        /// Every property below works the same way: the key equals the property name, so renaming a
        /// property needs the same key renamed in the resource files.
        /// </summary>
        internal static string uiLabelConnection {
            get {
                return ResourceManager.GetString("uiLabelConnection");
            }
        }
        
        internal static string uiButtonExit {
            get {
                return ResourceManager.GetString("uiButtonExit");
            }
        }
        
        internal static string uiButtonSave {
            get {
                return ResourceManager.GetString("uiButtonSave");
            }
        }
        
        internal static string uiLabelPath {
            get {
                return ResourceManager.GetString("uiLabelPath");
            }
        }
        
        internal static string uiLabelDataSource {
            get {
                return ResourceManager.GetString("uiLabelDataSource");
            }
        }
        
        internal static string uiLabelInitialCatalog {
            get {
                return ResourceManager.GetString("uiLabelInitialCatalog");
            }
        }
        
        internal static string uiLabelUserId {
            get {
                return ResourceManager.GetString("uiLabelUserId");
            }
        }
        
        internal static string uiLabelPassword {
            get {
                return ResourceManager.GetString("uiLabelPassword");
            }
        }
        
        internal static string btnTest {
            get {
                return ResourceManager.GetString("btnTest");
            }
        }
        
        internal static string advUILabel4 {
            get {
                return ResourceManager.GetString("advUILabel4");
            }
        }
        
        internal static string txt_ParamChanged {
            get {
                return ResourceManager.GetString("txt_ParamChanged");
            }
        }
        
        internal static string msg_ConnectionSuccessful {
            get {
                // The lookup runs again on every read, so a change of culture takes effect on the
                // next access.
                return ResourceManager.GetString("msg_ConnectionSuccessful");
            }
        }
    }
}
