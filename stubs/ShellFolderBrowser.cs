// Replacement for the outside JALVIVIK.Windows.Forms shell folder browser, which no registry serves.
// It holds only what the program calls and lets the user pick a folder with FolderBrowserDialog.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace JALVIVIK.Windows.Forms
{
	public class ShellFolderBrowser
	{
		/// <summary>The chosen folder, or "" when the user cancelled.</summary>
		public string FolderPath = "";

		public bool ShowDialog()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				bool chosen = dialog.ShowDialog() == DialogResult.OK;
				FolderPath = chosen ? dialog.SelectedPath : "";
				return chosen;
			}
		}
	}

	internal class UnManagedMethods
	{
		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		internal static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path);

		/// <summary>Frees a pidl with the shell allocator.</summary>
		internal static void SHMemFree(IntPtr pidl)
		{
			Marshal.FreeCoTaskMem(pidl);
		}
	}
}
