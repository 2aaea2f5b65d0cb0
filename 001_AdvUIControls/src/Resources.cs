namespace AdvUIControls
{
	/// <summary>
	/// The class that contains all static properties corresponding to all strings you need to localize.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Gets Cancel string.
		/// </summary>
		public static string Cancel
		{
			// Each property just forwards to the generated Resource class, so the text follows the
			// current UI culture.
			get
			{
				return Resource.Cancel;
			}
		}
		/// <summary>
		/// Gets DeletedElement string.
		/// </summary>
		public static string DeletedElement
		{
			get
			{
				return Resource.DeletedElement;
			}
		}
        /// <summary>
        /// Gets No string
        /// </summary>
        public static string No
        {
            get
            {
                return Resource.No;
            }
        }

		/// <summary>
		/// Gets Page string.
		/// </summary>
		public static string Page
		{
			get
			{
				return Resource.Page;
			}
		}

        /// <summary>
        /// Gets Yes string
        /// </summary>
        public static string Yes
        {
            get
            {
                return Resource.Yes;
            }
        }
	}
}
