/*
 * Loads the images of AdvUIDataManager.Resources.Resource from this assembly through a
 * ResourceManager that is created on first access and then reused. The getters pass no culture, so
 * each lookup uses the current UI culture.
 */
namespace AdvUIDataManager.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized images (AdvUIDataManager.Resources.Resource.resx).
    /// </summary>
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AdvUIDataManager.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap barcode_reader {
            get {
                // The cast requires the stored object to be a Bitmap.
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("barcode_reader")));
            }
        }
    }
}
