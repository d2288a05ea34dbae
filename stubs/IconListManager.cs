// Replacement for the outside Etier.IconHelper library, which no registry serves. It holds only what
// the main window calls: one icon per file extension, added to the window's image list.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Etier.IconHelper
{
	public class IconReader
	{
		public enum IconSize { Large, Small }
	}

	public class IconListManager
	{
		private ImageList imageList;
		private IconReader.IconSize iconSize;
		private Hashtable extensionIndex = new Hashtable();

		public IconListManager(ImageList imageList, IconReader.IconSize iconSize)
		{
			this.imageList = imageList;
			this.iconSize = iconSize;
		}

		/// <summary>
		/// Adds the file's associated icon to the image list, once per extension, and returns its index.
		/// </summary>
		public int AddFileIcon(string filePath)
		{
			string extension = Path.GetExtension(filePath).ToLower();
			if (!extensionIndex.ContainsKey(extension))
			{
				Icon icon = Icon.ExtractAssociatedIcon(filePath);
				imageList.Images.Add(iconSize == IconReader.IconSize.Large ? icon.ToBitmap() : new Bitmap(icon.ToBitmap(), 16, 16));
				extensionIndex[extension] = imageList.Images.Count - 1;
			}
			return (int)extensionIndex[extension];
		}
	}
}
