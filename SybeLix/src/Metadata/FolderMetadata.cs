using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// FolderMetadata describes a folder from the SYMENIA database (not the one on disk)
	/// </summary>
	public class FolderMetadata
	{
		public int Id;
		public string Name;
		public int ProjectId;
		public int ParentId;
		public string FullPath;
		public int FileCount;
		public int SubfolderCount;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public FolderMetadata(int id, string name, int pid, int parent, string path, int fc, int sfc)
		{
			Set(id, name, pid, parent, path, fc, sfc);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public FolderMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, string name, int pid, int parent, string path, int fc, int sfc)
		{
			Id = id;
			Name = name;
			ProjectId = pid;
			ParentId = parent;
			FullPath = path;
			FileCount = fc;
			SubfolderCount = sfc;
		}

		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// Five ints take 20 bytes. With Name "src" (1 + 3 bytes) and FullPath "/src" (1 + 4
			// bytes), the buffer is 29 bytes. String fields must not be null.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(Name);
			bw.Write(ProjectId);
			bw.Write(ParentId);
			bw.Write(FullPath);
			bw.Write(FileCount);
			bw.Write(SubfolderCount);
			// ToArray still works after Close has flushed and closed ms.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// Left-to-right argument evaluation makes these reads match the write order. Any
			// change to GetBytes must be mirrored here.
			Set(br.ReadInt32(),
				br.ReadString(),
				br.ReadInt32(),
				br.ReadInt32(),
				br.ReadString(),
				br.ReadInt32(),
				br.ReadInt32());
		}

	} // FolderMetadata class

} // SybeLix.Metadata namespace
