/*
 * Takes a one-time snapshot of a directory tree. The constructor walks every subdirectory
 * recursively and stores each file's name, size and write time in a Hashtable keyed by its
 * upper-cased full path. FindFile then looks paths up without checking case and without reading
 * the disk again.
 */
using System;
using System.IO;
using System.Collections;

namespace SybeLix
{
	public class CachedFile
	{
		public string FullName;
		public string Name;
		public long Length;
		public DateTime LastWriteTime;
		public CachedFile(FileInfo fi)
		{
			FullName = fi.FullName;
			Length = fi.Length;
			Name = fi.Name;
			LastWriteTime = fi.LastWriteTime;
		}
	}

	public class CachedDirectory
	{
		public Hashtable Files;
		public CachedDirectory(string strPath)
		{
			Files = new Hashtable();
			CacheDirectory(new DirectoryInfo(strPath));
		}

		void CacheDirectory(DirectoryInfo di)
		{
			foreach(FileInfo fi in di.GetFiles())
			{
				Files.Add(fi.FullName.ToUpper(), new CachedFile(fi));
			}
			foreach(DirectoryInfo diChild in di.GetDirectories())
			{
				CacheDirectory(diChild);
			}
		}

		public CachedFile FindFile(string strPath)
		{
			// The path passed in must match FileInfo.FullName except for letter case. For example,
			// a relative path or one with a trailing separator will return null.
			if (Files.ContainsKey(strPath.ToUpper()))
				return (CachedFile) Files[strPath.ToUpper()];
			return null;
		}

	}
}
