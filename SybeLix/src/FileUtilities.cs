using System;
using System.IO;
using System.Reflection;
using System.Collections;

namespace SybeLix
{
	public class FileUtilities
	{
		/// <summary>
		/// Return the string with a trailing backslash
		/// </summary>
		/// <param name="strPath">The path to slash-end</param>
		public static string SlashEnd(string strPath)
		{
			if (strPath.Length == 0)
				return strPath;
			if (strPath[strPath.Length - 1] == '\\')
				return strPath;
			else return strPath + '\\';
		}
		/// <summary>
		/// Trims off a slash off the end of a string
		/// </summary>
		public static string RemoveSlash(string strPath)
		{
			if (strPath.Length == 0)
				return strPath;
			if (strPath[strPath.Length - 1] == '\\')
				return strPath.Substring(0, strPath.Length - 1);
			else return strPath;
		}
		/// <summary>
		/// Extract the path from a full path (chop off the last portion)
		/// </summary>
		/// <param name="strFullPath">The full path</param>
		/// <returns>The resulting path</returns>
		public static string ExtractPath(string strFullPath)
		{
			if (strFullPath.IndexOf('\\') == -1)
				return "";
			else return strFullPath.Substring(0, strFullPath.LastIndexOf('\\')+1);
		}

		/// <summary>
		/// Get just the file extension
		/// </summary>
		/// <returns>File extension + "."</returns>
		public static string ExtractExtension(string strPath)
		{
			strPath = ExtractFilename(strPath);
			if (strPath.IndexOf('.') == -1)
				return "";
			else return strPath.Substring(strPath.LastIndexOf('.'));
		}

		/// <summary>
		/// Remove extension
		/// </summary>
		public static string RemoveExtension(string strPath)
		{
			string ext = ExtractExtension(strPath);
			return strPath.Substring(0,strPath.Length - ext.Length);
		}

		/// <summary>
		/// Extract just the filename from the path
		/// </summary>
		/// <param name="strFullPath">Full path</param>
		/// <returns>The filename</returns>
		public static string ExtractFilename(string strFullPath)
		{
			return strFullPath.Substring(strFullPath.LastIndexOf('\\')+1);
		}

		/// <summary>
		/// Read a file from disk, compress it, and return the bytestream
		/// </summary>
		/// <param name="strPath">The filename to read and compress</param>
		/// <returns>The buffer of bytes compressed</returns>
		public static Byte[] CompressedContent(string strPath)
		{
			//read file into memory
			FileStream fs = new FileStream(strPath, FileMode.Open, FileAccess.Read);
			byte[] bBuffer = new byte[fs.Length];
			fs.Read(bBuffer, 0 , (Int32) fs.Length);
			fs.Close();
			//compress and return the whole thing
			return ZipUtilities.Zip(bBuffer);
		}
		/// <summary>
		/// Decompress a buffer of bytes
		/// </summary>
		/// <param name="bCompressed">The compressed buffer</param>
		/// <returns>The decompressed buffer</returns>
		public static Byte[] DecompressContent(Byte[] bCompressed)
		{
			//decompress and return the whole thing
			return ZipUtilities.Unzip(bCompressed);
		}
		/// <summary>
		/// Return a UTF8 byte[] as a string
		/// </summary>
		/// <param name="bCompressed">A UTF8 buffer</param>
		/// <returns>A human-readable string</returns>
		public static string ContentString(Byte[] bCompressed)
		{
			Byte[] b = DecompressContent(bCompressed);
			return System.Text.UTF8Encoding.UTF8.GetString(b);
		}

		/// <summary>
		/// Write the compressed content to disk without changing the <see cref="FileAttributes.ReadOnly" /> attribute.
		/// </summary>
		/// <param name="bCompressed">the buffer to write</param>
		/// <param name="strPath">the path to write the file to</param>
		public static void WriteCompressedContentToDiskRetainingReadonlyAttribute(byte[] bCompressed, string strPath)
		{
			// store attributes (a file that is not there yet is written read-only, as a checked-in file)
			bool bFileWasReadonly = !File.Exists(strPath) || GetReadonly(strPath);
			// unset readonly flag
			if (File.Exists(strPath))
				SetReadonly(strPath, false);
			// write data
			WriteCompressedContentToDisk(bCompressed, strPath);
			// set readonly flag accordingly
			SetReadonly(strPath, bFileWasReadonly);
		}

		/// <summary>
		/// Write the compressed content to disk
		/// </summary>
		/// <param name="bCompressed">the buffer to write</param>
		/// <param name="strPath">the path to write the file to</param>
		public static void WriteCompressedContentToDisk(byte[] bCompressed, string strPath)
		{
			FileStream fs = new FileStream(strPath,FileMode.Create,FileAccess.Write);
			byte[] bUncompressed = DecompressContent(bCompressed);
			fs.Write(bUncompressed,0,bUncompressed.Length);
			fs.Close();
		}

		/// <summary>
		/// Set the readonly bit of file attributes
		/// </summary>
		/// <param name="strPath">the path to check out</param>
		/// <param name="bReadonly">to set read-only bit</param>
		public static void SetReadonly(string strPath, bool bReadonly)
		{
			FileAttributes fa = File.GetAttributes(strPath);
			if (bReadonly)
				// add the readonly bit
				File.SetAttributes(strPath,fa | FileAttributes.ReadOnly);
			else
				// remove the readonly bit
				File.SetAttributes(strPath,fa & ~FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Get the read-only attribute of a file
		/// </summary>
		/// <param name="strPath">Path to the file</param>
		/// <returns>true if ReadOnly bit is set, false if it's clear</returns>
		public static bool GetReadonly(string strPath)
		{
			FileAttributes fa = File.GetAttributes(strPath);
			return (fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
		}

		/// <summary>
		/// From strPath, make sure this full directory structure exists.
		/// The path must be a file path, not a directory path
		/// </summary>
		public static void ForceDirectoryPath(string strPath)
		{
			strPath = strPath.Substring(0, strPath.LastIndexOf('\\'));
			Directory.CreateDirectory(strPath);
		}

		/// <summary>
		/// Reads the embedded resource in the calling Assembly
		/// </summary>
		/// <param name="strName">Unqualified name of the resource</param>
		/// <returns>The text of the resource</returns>
		public static string ReadEmbeddedResource(string strName)
		{
			Assembly myass = System.Reflection.Assembly.GetCallingAssembly();
			Stream s = myass.GetManifestResourceStream(myass.GetName().Name + "." + strName);
			string strRetVal = new StreamReader(s).ReadToEnd();
			s.Close();
			return strRetVal;
		}


		/// <summary>
		/// Finds all files of given filter(s, delimited by spaces), with optional directory exclusion
		/// </summary>
		/// <param name="strRootPath">The path to begin the search</param>
		/// <param name="strFileFilters">File filters (i.e. *.cs *.txt)</param>
		/// <param name="strExclude">An optional exclusion string, usually "BACKUP"</param>
		/// <returns>An ArrayList of FileSystemInfo objects representing matching files</returns>
		public static ArrayList FindFilesDeep(string strRootPath, string strFileFilters, string strExclude)
		{
			// matching files
			ArrayList alRetVal = new ArrayList();
			// this should be a directory
			DirectoryInfo diRoot = new DirectoryInfo(strRootPath);
			// split up filters
			string[] saFilters = strFileFilters.Split(' ');
			ArrayList alDirectories = new ArrayList();

			// start search with root
			alDirectories.Add(diRoot);
			DirectoryInfo diTest = null;
			// iterate through directories (alDirectories gets appended)
			for(int i = 0; i < alDirectories.Count; i++)
			{
				// find child directories
				try
				{
					diTest = (DirectoryInfo) alDirectories[i];
					foreach(DirectoryInfo diChild in diTest.GetDirectories())
					{
						alDirectories.Add(diChild);
					}
				}
				catch(Exception){}
				// find applicable files
				try
				{
					foreach(string strFilter in saFilters)
					{
						foreach(FileInfo fiMatch in diTest.GetFiles(strFilter))
						{
							// if we're supposed to exclude a path and this file does not fall within it
							// (the exclusion is written with backslashes, as a Windows path)
							if (strExclude == "" || fiMatch.FullName.Replace('/', '\\').IndexOf(strExclude) == -1)
								alRetVal.Add(fiMatch);
						}
					}
				}
				catch(Exception){}
			}
			return alRetVal;
		}
	}
}
