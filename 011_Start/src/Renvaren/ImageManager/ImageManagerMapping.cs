using System;
using System.Drawing;

namespace Renvaren.ImageManager
{
	/// <summary>
	/// Represents image mapping.
	/// </summary>
	class ImageManagerMapping
	{
		ImageManagerMappingType m_type;
		Size m_dpi;
		string m_imagePath;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="type">Type of the mapping.</param>
		/// <param name="dpi">Resolution of the source image in inches.</param>
		/// <param name="imagePath">Path to the image.</param>
		public ImageManagerMapping( ImageManagerMappingType type, Size dpi, string imagePath )
		{
			m_type = type;
			m_dpi = dpi;
			m_imagePath = imagePath;
		}

		public ImageManagerMappingType Type
		{
			get { return m_type; }
		}

		public Size Dpi
		{
			get { return m_dpi; }
		}

		public string ImagePath
		{
			get { return m_imagePath; }
		}
	}

}
