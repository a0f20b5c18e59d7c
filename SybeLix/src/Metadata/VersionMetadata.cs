using System;
using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// VersionMetadata describes a version of a file from the SYMENIA database
	/// </summary>
	public class VersionMetadata
	{
		public int Id;
		public string Timestamp;
		public string Editor;
		public string Label;
		public int FileId;
		public string FullPath;
		public int ContentBegin;
		public int ContentLength;
		public int Action;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public VersionMetadata(int id, string ts, string ed, string lab, int fid, string p, int cb, int cl, int a)
		{
			Set(id, ts, ed, lab, fid, p, cb, cl, a);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public VersionMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, string ts, string ed, string lab, int fid, string p, int cb, int cl, int a)
		{
			Id = id;
			Timestamp = ts;
			Editor = ed;
			Label = lab;
			FileId = fid;
			FullPath = p;
			ContentBegin = cb;
			ContentLength = cl; 
			Action = a;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// Ints and strings alternate in this layout. Timestamp, Editor, Label and FullPath
			// must be non-null, or Write throws.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(Timestamp);
			bw.Write(Editor);
			bw.Write(Label);
			bw.Write(FileId);
			bw.Write(FullPath);
			bw.Write(ContentBegin);
			bw.Write(ContentLength);
			bw.Write(Action);
			// ToArray still works after Close has closed ms.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// The reads run left to right and must keep the exact order of GetBytes, including the
			// string FullPath between FileId and ContentBegin.
			Set(br.ReadInt32(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				
				br.ReadInt32(),
				br.ReadString(),
				br.ReadInt32(),
				br.ReadInt32(),
				br.ReadInt32());
		}
	}
}
