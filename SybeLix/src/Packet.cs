/*
 * A named message whose Data is built by appending values through a UTF-8 BinaryWriter. GetNetData
 * writes the name followed by the data and compresses the result. The byte-array constructor
 * reverses this and takes everything after the name as Data.
 */
using System.IO;
using System.Text;

namespace SybeLix {
	public class Packet {

		public Packet(byte[] buf) {
			
			buf = ZipUtilities.Unzip(buf);

			MemoryStream ms = new MemoryStream(buf);
			BinaryReader br = new BinaryReader(ms, Encoding.UTF8);
			
			Name = br.ReadString();
			Data = br.ReadBytes((int)(ms.Length - ms.Position));

			br.Close();
		}
		
		public Packet(string strName) {
			Name = strName;
		}
		
		public string Name;
		public byte[] Data = null;
		private MemoryStream m_msLocked = null;
		/// <summary>
		/// Lock starts a fresh stream holding the existing Data, and Unlock copies it back, so each
		/// Append rewrites the whole payload. MemoryStream.ToArray still works after Close.
		/// </summary>
		public BinaryWriter Lock() {
			m_msLocked = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(m_msLocked, Encoding.UTF8);
			if (Data != null)
				bw.Write(Data);
			return bw;
		}
		
		public void Unlock() {
			m_msLocked.Close();
			Data = m_msLocked.ToArray();
			m_msLocked = null;
		}

		public void Append(string s) {
			Lock().Write(s);
			Unlock();
		}
		
		public void Append(int i) {
			Lock().Write(i);
			Unlock();
		}
		
		public void Append(byte[] b) {
			Lock().Write(b);
			Unlock();
		}

		public static byte[] GetNetData(string strName, byte[] bData) {
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms, Encoding.UTF8);
			bw.Write(strName);
			if (bData != null)
				bw.Write(bData);
			
			bw.Close();
			
			return ZipUtilities.Zip(ms.ToArray());
		}
	}
}
