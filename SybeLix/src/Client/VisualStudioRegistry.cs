/*
 * Reads and edits the external-tool lists that six product keys under the current user's
 * Software\Microsoft hold, each at a fixed version. RefreshSettings opens one ProductRegistry per
 * product. If the product, version or External Tools key cannot be opened, the constructor throws
 * and that product stays null, so callers must null-check each property. ExternalToolsRegistry
 * reads tools by index from numbered values (ToolArg0, ToolCmd0 and so on) with ToolNumKeys as the
 * count, and it writes through a separately opened writable key.
 */
using System;
using Microsoft.Win32;

namespace SybeLix.Client {
	public class VisualStudioRegistry {
		private RegistryKey m_rkSoftware;
		private RegistryKey m_rkMicrosoft;
		
		private ProductRegistry m_VBExpress;
		private ProductRegistry m_VCSExpress;
		private ProductRegistry m_VCExpress;
		private ProductRegistry m_VWDExpress;
		private ProductRegistry m_VS2003;
		private ProductRegistry m_VS2005;

		public VisualStudioRegistry() {
			RefreshSettings();
		}
		
		private void ClearSettings() {
			m_VBExpress = null;
			m_VCSExpress = null;
			m_VCExpress = null;
			m_VWDExpress = null;
			
			m_VS2003 = null;
			m_VS2005 = null;
			
			m_rkSoftware = null;
			m_rkMicrosoft = null;
		}
		
		/// <summary>
		/// Every field is cleared before reopening, so a product that has since gone reads as null
		/// instead of keeping its old instance. If Software or Microsoft cannot be opened, all
		/// products stay null.
		/// </summary>
		public void RefreshSettings() {
			ClearSettings();
			
			m_rkSoftware = Registry.CurrentUser.OpenSubKey("Software");
			if (m_rkSoftware == null)
				return;
			
			m_rkMicrosoft = m_rkSoftware.OpenSubKey("Microsoft");
			if (m_rkMicrosoft == null)
				return;
			
			// Create interfaces to each of the installed products.
			try {
				m_VCSExpress = new ProductRegistry(m_rkMicrosoft, "VCSExpress", "8.0");
			} catch (Exception) {}

			try {
				m_VBExpress = new ProductRegistry(m_rkMicrosoft, "VBExpress", "8.0");
			} catch (Exception) {}

			try {
				m_VCExpress = new ProductRegistry(m_rkMicrosoft, "VCExpress", "8.0");
			} catch (Exception) {}

			try {
				m_VWDExpress = new ProductRegistry(m_rkMicrosoft, "VWDExpress", "8.0");
			} catch (Exception) {}

			try {
				m_VS2003 = new ProductRegistry(m_rkMicrosoft, "VisualStudio", "7.1");
			} catch (Exception) {}

			try {
				m_VS2005 = new ProductRegistry(m_rkMicrosoft, "VisualStudio", "8.0");
			} catch (Exception) {}
		}
		
		public ProductRegistry VCSExpress { get { return m_VCSExpress; } }
		public ProductRegistry VCExpress { get { return m_VCExpress; } }
		public ProductRegistry VBExpress { get { return m_VBExpress; } }
		public ProductRegistry VWDExpress { get { return m_VWDExpress; } }
		public ProductRegistry VS2003 { get { return m_VS2003; } }
		public ProductRegistry VS2005 { get { return m_VS2005; } }
		
		public class ProductRegistry {
			public string			Name;
			public string			Version;
			
			public RegistryKey		rkProduct;
			public RegistryKey		rkVersion;
			public ExternalToolsRegistry	ExternalTools;

			public ProductRegistry(RegistryKey rkRoot, string strName, string strVersion) {
				Name = strName;
				Version = strVersion;
				
				// OpenSubKey returns null for a missing key. A missing product or version
				// therefore fails on the next call that uses the null key, and RefreshSettings
				// swallows that failure.
				rkProduct = rkRoot.OpenSubKey(strName);
				rkVersion = rkProduct.OpenSubKey(strVersion);
				
				ExternalTools = new ExternalToolsRegistry(rkVersion);
			}
		}
				
		public class ExternalToolsRegistry {
			public RegistryKey	rkExternalTools;
			private RegistryKey m_rkRoot;
			public ExternalToolsRegistry(RegistryKey rkRoot) {
				m_rkRoot = rkRoot;
				rkExternalTools = rkRoot.OpenSubKey("External Tools");
				if (rkExternalTools == null)
					throw new Exception("Invalid key.");
			}
			
			/// <summary>
			/// Any failure reading ToolNumKeys, such as a missing value or one that is not stored
			/// as an integer, gives 0.
			/// </summary>
			public int ToolCount {
				get {
					try {
						return (int)rkExternalTools.GetValue("ToolNumKeys");
					} catch (Exception) {}
					
					return 0;
				}
				
			}

			public ExternalTool this[int idx] {
				get {
					return new ExternalTool(rkExternalTools, idx);
				}
			}
			
			/// <summary>
			/// Compares titles exactly, case included, and returns the first match, or null when no
			/// tool matches.
			/// </summary>
			public ExternalTool this[string strTitle] {
				get {
					int count = ToolCount;

					for (int i = 0; i < count; i++) {
						ExternalTool t = this[i];
						if (t.Title == strTitle)
							return t;
					}
					
					return null;
				}
			}
			
			/// <summary>
			/// Appends at the next free slot: with 3 tools, the new one is written as ToolArg3
			/// through ToolOpt3 and ToolNumKeys becomes 4.
			/// </summary>
			public void AddTool(ExternalTool t) {
				int count = ToolCount;
				RegistryKey	rk = m_rkRoot.OpenSubKey("External Tools", true);
				rk.SetValue("ToolNumKeys", count + 1);
				rk.SetValue("ToolArg" + count, t.Arguments);
				rk.SetValue("ToolCmd" + count, t.CommandLine);
				rk.SetValue("ToolDir" + count, t.WorkingDirectory);
				rk.SetValue("ToolTitle" + count, t.Title);
				rk.SetValue("ToolOpt" + count, t.Options);
				rk.Close();
			}
			
			/// <summary>
			/// Shifts every later tool down one slot and then deletes the last slot's values. For
			/// count 4 and idx 1, slots 2 and 3 are copied to 1 and 2, ToolNumKeys becomes 3, and
			/// the slot-3 values are removed.
			/// </summary>
			public void DeleteTool(int idx) {
				int count = ToolCount;
				RegistryKey	rk = m_rkRoot.OpenSubKey("External Tools", true);
				rk.SetValue("ToolNumKeys", count - 1);
				
				for(int i = idx + 1; i < count; i++)  {
					rk.SetValue("ToolArg" + (i - 1), rk.GetValue("ToolArg" + i));
					rk.SetValue("ToolCmd" + (i - 1), rk.GetValue("ToolCmd" + i));
					rk.SetValue("ToolDir" + (i - 1), rk.GetValue("ToolDir" + i));
					rk.SetValue("ToolTitle" + (i - 1), rk.GetValue("ToolTitle" + i));
					rk.SetValue("ToolOpt" + (i - 1), rk.GetValue("ToolOpt" + i));
				}

				rk.DeleteValue("ToolArg" + (count - 1));
				rk.DeleteValue("ToolCmd" + (count - 1));
				rk.DeleteValue("ToolDir" + (count - 1));
				rk.DeleteValue("ToolTitle" + (count - 1));
				rk.DeleteValue("ToolOpt" + (count - 1));
				
				rk.Close();
			}

			public class ExternalTool {
				/// <summary>
				/// Builds a tool that is not yet stored, marked by Index -1.
				/// </summary>
				public ExternalTool(string args, string cmd, string dir, string title, int opt) {
					Arguments = args;
					CommandLine = cmd;
					WorkingDirectory = dir;
					Title = title;
					Options = opt;
					Index = -1;
				}

				/// <summary>
				/// Reads slot idx from the External Tools key. A missing ToolOpt value makes the
				/// int cast throw.
				/// </summary>
				public ExternalTool(RegistryKey rkRoot, int idx) {
					Index = idx;
					Arguments		= (string)rkRoot.GetValue("ToolArg" + idx);
					CommandLine		= (string)rkRoot.GetValue("ToolCmd" + idx);
					WorkingDirectory= (string)rkRoot.GetValue("ToolDir" + idx);
					Title			= (string)rkRoot.GetValue("ToolTitle" + idx);
					Options			= (int)rkRoot.GetValue("ToolOpt" + idx);
				}

				public int		Index;
				public string	Arguments;
				public string	CommandLine;
				public string	WorkingDirectory;
				public string	Title;
				public int		Options;
				
			}
		}		
	}
}
