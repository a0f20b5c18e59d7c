using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// FileMetadata describes a file from the SYMENIA database (not the one on disk)
	/// </summary>
	public class FileMetadata
	{
		public int Id;
		public int FolderId;
		public string Name;
		public int EditorId;
		public string Creator;
		public string Editor;
		public string FullPath;
		public int ProjectId;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public FileMetadata(int id, int fid, string name, int eid, string c, string e, string fp, int pid)
		{
			Set(id, fid, name, eid, c, e, fp, pid);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public FileMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, int fid, string name, int eid, string c, string e, string fp, int pid)
		{
			Id = id;
			FolderId = fid;
			Name = name;
			EditorId = eid;
			Creator = c;
			Editor = e;
			FullPath = fp;
			ProjectId = pid;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// Strings are length-prefixed UTF-8, and a null string field makes Write throw, so
			// fill every string before calling.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(FolderId);
			// Ints and strings alternate here, with FolderId before Name and EditorId after it. A
			// reader cannot group fields by type and must repeat this exact sequence.
			bw.Write(Name);
			bw.Write(EditorId);
			bw.Write(Creator);
			bw.Write(Editor);
			bw.Write(FullPath);
			bw.Write(ProjectId);
			// Closing also closes ms; ToArray still returns the written bytes afterwards.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// Arguments run left to right, so this call reads fields in the same order GetBytes
			// wrote them.
			Set(br.ReadInt32(),
				br.ReadInt32(),
				br.ReadString(),
				br.ReadInt32(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				br.ReadInt32());
		}
	}
}
