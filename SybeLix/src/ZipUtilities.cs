/*
 * Compresses and decompresses whole byte arrays in memory with SharpZipLib gzip streams. Unzip
 * drains its input in 2048-byte reads until Read returns 0.
 */
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace SybeLix
{
	public class ZipUtilities
	{
		static bool Equals(byte[] a, byte[] b)
		{
			if(a.Length != b.Length) return false;

			for(int i=0; i<a.Length; i++)
			{
				if(a[i] != b[i]) return false;
			}

			return true;
		}

		public static byte[] Zip(byte[] bUnzipped)
		{
			MemoryStream ms = new MemoryStream();
			GZipOutputStream s = new GZipOutputStream(ms);
			s.Write(bUnzipped, 0, bUnzipped.Length);
			// Closing the gzip stream writes its trailer into ms, so ToArray has to come after
			// this call.
			s.Close();

			return ms.ToArray();
		}

		public static byte[] Unzip(byte[] bZipped)
		{
			MemoryStream ms = new MemoryStream(bZipped, 0, bZipped.Length);
			GZipInputStream s = new GZipInputStream(ms);

			MemoryStream msOut = new MemoryStream();

			byte[] temp = new byte[2048];
			int read = 0;

			do
			{
				read = s.Read(temp, 0, 2048);
				if(read > 0)
				{
					msOut.Write(temp, 0, read);
				}
			}
			while(read > 0);

			s.Close();
			return msOut.ToArray();
		}
	}
}
