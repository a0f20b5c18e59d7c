/*
 * Fetches small shell icons through Shell32 for a path, for a file extension and for a fixed index
 * in shell32.dll, and returns them as Icon objects or as indexes into one shared ImageList.
 * ExtIcons builds that list lazily, starting with the startup folder's closed icon at index 0 and
 * its open icon at index 1. GetExtIconIndex appends one icon for each new extension and remembers
 * its index in a static Hashtable, so the index for an extension stays the same for the life of
 * the process.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace SybeLix.Client {
	public class ShellIcons {
		[DllImport("Shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbfileInfo, SHGFI uFlags);

		[DllImport("Shell32.dll", CharSet=CharSet.Auto)]
		public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)] 
		private struct SHFILEINFO {
			public SHFILEINFO(bool b) {
				hIcon = IntPtr.Zero; iIcon = 0; dwAttributes = 0; szDisplayName = ""; szTypeName= "";
			}
			public IntPtr	hIcon;
			public int		iIcon; 
			public uint		dwAttributes;  
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string	szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string	szTypeName;
		}; 

		private enum SHGFI {
			SHGFI_ICON			= 0x100,
			SHGFI_DISPLAYNAME		= 0x200,
			SHGFI_TYPENAME			= 0x400,
			SHGFI_ATTRIBUTES		= 0x800,
			SHGFI_ICONLOCATION		= 0x1000,
			SHGFI_EXETYPE			= 0x2000,
			SHGFI_SYSICONINDEX		= 0x4000,
			SHGFI_LINKOVERLAY		= 0x8000,
			SHGFI_SELECTED			= 0x10000,
			SHGFI_ATTR_SPECIFIED	= 0x20000,
			SHGFI_LARGEICON			= 0x0,
			SHGFI_SMALLICON			= 0x1,
			SHGFI_OPENICON			= 0x2,
			SHGFI_SHELLICONSIZE		= 0x4,
			SHGFI_PIDL				= 0x8,
			SHGFI_USEFILEATTRIBUTES = 0x10,
		} 

		/// <summary>
		/// Asks SHGetFileInfo for the small icon of strPath and adds the open-state flag when
		/// selected is true. The returned Icon wraps the shell handle left in info.hIcon.
		/// </summary>
		public static Icon GetIcon(string strPath, bool selected) {
			SHFILEINFO info = new SHFILEINFO(true); 
			int cbFileInfo = Marshal.SizeOf(info); 
			SHGFI flags;
			if(!selected)
				flags = SHGFI.SHGFI_ICON | SHGFI.SHGFI_SMALLICON; 
			else
				flags = SHGFI.SHGFI_ICON | SHGFI.SHGFI_SMALLICON | SHGFI.SHGFI_OPENICON; 
			SHGetFileInfo(strPath, 256, out info, (uint)cbFileInfo, flags); 

			return Icon.FromHandle(info.hIcon);
		}

		private static Hashtable m_htExtIcons = new Hashtable();
		private static ImageList m_ilExtIcons = null;
		
		public static ImageList ExtIcons {
			get {
				if (m_ilExtIcons == null) {
					m_ilExtIcons = new ImageList();
					m_ilExtIcons.ImageSize = new Size(16, 16);
					m_ilExtIcons.ColorDepth = ColorDepth.Depth32Bit;
					m_ilExtIcons.Images.Add(GetIcon(Application.StartupPath, false));
					m_ilExtIcons.Images.Add(GetIcon(Application.StartupPath, true));
				}

				return m_ilExtIcons;
			}
		}

		/// <summary>
		/// Returns the cached index when there is one. Otherwise it makes sure an empty file named
		/// "temp" plus the extension exists in the startup folder (".txt" gives
		/// StartupPath\temp.txt), so the shell has a real file to read an icon from. It then stores
		/// that icon's position. Keys use the Hashtable's default string comparison, so ".TXT" and
		/// ".txt" get separate entries.
		/// </summary>
		public static int GetExtIconIndex(string strExtension) {
			if (m_htExtIcons.ContainsKey(strExtension))
				return (int)m_htExtIcons[strExtension];
			
			string strTemp = Application.StartupPath + "\\temp" + strExtension;
			if(!File.Exists(strTemp)) {
				File.Create(strTemp).Close();
			}
			Icon i = GetIcon(strTemp, false);
			// Reading ExtIcons creates the list first if it does not exist yet, so the first
			// extension added lands at index 2, after the two folder icons.
			ExtIcons.Images.Add(i);
			m_htExtIcons.Add(strExtension, ExtIcons.Images.Count - 1);

			return ExtIcons.Images.Count - 1;
		}

		public static Icon GetDesktopIcon() {
			IntPtr[] l = new IntPtr[1];
			IntPtr[] s = new IntPtr[1];
			ExtractIconEx(Environment.SystemDirectory + "\\shell32.dll", 34, l, s, 1);
			return Icon.FromHandle(s[0]);
		}
	}
}
