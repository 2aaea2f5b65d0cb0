/*
 * Returns the localized texts of the MPP settings screen and its option values, with one property
 * per resource entry named exactly like its key. The ResourceManager is built lazily on first
 * access from the TransmissionManager.Localization.Resource resources of this assembly and is then
 * reused. No culture is passed to GetString, so each lookup follows the calling thread's current
 * UI culture and falls back to the neutral resources.
 */
namespace TransmissionManager.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings (TransmissionManager.Localization.Resource.resx).
    /// </summary>
    internal class Resource {
        
        /// <summary>
        /// Shared by all the properties; it stays null until ResourceManager is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created only while the field is still null, so every later read
                // returns the same instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TransmissionManager.Localization.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// The names val_Standard, val_Spec, val_NumeroTerminale and val_NumeroMatricola match the
        /// TipoRispostaType members, one text per reply type.
        /// </summary>
        internal static string val_Standard {
            get {
                // Returns null when no resource set holds the key, so a missing entry shows as
                // null text instead of raising an error.
                return ResourceManager.GetString("val_Standard");
            }
        }
        
        internal static string val_Spec {
            get {
                return ResourceManager.GetString("val_Spec");
            }
        }
        
        internal static string val_NumeroTerminale {
            get {
                return ResourceManager.GetString("val_NumeroTerminale");
            }
        }
        
        internal static string val_NumeroMatricola {
            get {
                return ResourceManager.GetString("val_NumeroMatricola");
            }
        }
        
        internal static string val_Serial {
            get {
                return ResourceManager.GetString("val_Serial");
            }
        }
        
        /// <summary>
        /// val_Key and val_EndOperation share their names with the RichiestaPesaturaType and
        /// TrasmissioneDatiType members that are the defaults of those settings.
        /// </summary>
        internal static string val_Key {
            get {
                return ResourceManager.GetString("val_Key");
            }
        }
        
        internal static string val_EndOperation {
            get {
                return ResourceManager.GetString("val_EndOperation");
            }
        }
        
        internal static string lblDataTransmission {
            get {
                return ResourceManager.GetString("lblDataTransmission");
            }
        }
        
        internal static string lblMemoriseTare {
            get {
                return ResourceManager.GetString("lblMemoriseTare");
            }
        }
        
        internal static string lblTransmission {
            get {
                return ResourceManager.GetString("lblTransmission");
            }
        }
        
        internal static string lblWeighingRequest {
            get {
                return ResourceManager.GetString("lblWeighingRequest");
            }
        }
        
        internal static string pBtnCancel {
            get {
                return ResourceManager.GetString("pBtnCancel");
            }
        }
        
        internal static string pBtnSave {
            get {
                return ResourceManager.GetString("pBtnSave");
            }
        }
        
        internal static string pLblNr {
            get {
                return ResourceManager.GetString("pLblNr");
            }
        }
        
        internal static string pLblResponse {
            get {
                return ResourceManager.GetString("pLblResponse");
            }
        }
        
        internal static string pLblTitleCfgMppForm {
            get {
                return ResourceManager.GetString("pLblTitleCfgMppForm");
            }
        }
    }
}
