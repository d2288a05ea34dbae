using System;
using System.Runtime;
using System.Windows.Forms;

namespace JALVIVIK.Windows.Forms
{
	/// <summary>
	/// Event arguments class used when the selected folder has changed.
	/// </summary>
	public class FolderSelChangedEventArgs : EventArgs, IDisposable
	{
		/// <summary>
		/// Owned by this object: Dispose frees it, so neither property may be read afterwards.
		/// </summary>
		IntPtr pidlNewSelect;

		/// <summary>
		/// Initializes the FolderSelChangedEventArgs class.
		/// </summary>
		/// <param name="pidlNewSelect">Pidl of the newly selected folder.</param>
		internal FolderSelChangedEventArgs(IntPtr pidlNewSelect)
		{
			this.pidlNewSelect = pidlNewSelect;
		}

		/// <summary>
		/// Pidl of the newly selected folder.
		/// </summary>
		public IntPtr CurSelFolderPidl
		{
			get { return pidlNewSelect; }
		}

		/// <summary>
		/// Path of the newly selected folder.
		/// </summary>
		public string CurSelFolderPath
		{
			get
			{
				// 260 is the Windows MAX_PATH, the buffer size SHGetPathFromIDList writes into.
				System.Text.StringBuilder sb = new System.Text.StringBuilder(260);
				UnManagedMethods.SHGetPathFromIDList(pidlNewSelect, sb);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Frees the pidl passed into the FolderSelChangedEventArgs object.
		/// </summary>
		public void Dispose()
		{
			UnManagedMethods.SHMemFree(pidlNewSelect);
		}
	}
}
