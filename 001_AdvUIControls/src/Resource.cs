namespace AdvUIControls
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class for looking up localized strings and images. It stays
    /// internal: a public one would clash with the other parts' own Resource classes.
    /// </summary>
    internal class Resource
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("AdvUIControls.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap Close
        {
            get { return (Bitmap)ResourceManager.GetObject("Close", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Deleted element.
        /// </summary>
        internal static string DeletedElement
        {
            get { return ResourceManager.GetString("DeletedElement", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to No.
        /// </summary>
        internal static string No
        {
            get { return ResourceManager.GetString("No", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to OK.
        /// </summary>
        internal static string Ok
        {
            get { return ResourceManager.GetString("Ok", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Page.
        /// </summary>
        internal static string Page
        {
            get { return ResourceManager.GetString("Page", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap Save
        {
            get { return (Bitmap)ResourceManager.GetObject("Save", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Back.
        /// </summary>
        internal static string uiButtonBack
        {
            get { return ResourceManager.GetString("uiButtonBack", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Save and Exit.
        /// </summary>
        internal static string uiButtonSaveExit
        {
            get { return ResourceManager.GetString("uiButtonSaveExit", resourceCulture); }
        }

        /// <summary>
        /// Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes
        {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }
    }
}
