using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// ProjectMetadata describes a project from the SYMENIA database
	/// </summary>
	public class ProjectMetadata
	{
		public int Id;
		public string Name;
		public string Creator;
		public int RootFolderId;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public ProjectMetadata(int id, string name, string c, int fid)
		{
			Set(id, name, c, fid);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public ProjectMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, string name, string c, int fid)
		{
			Id = id;
			Name = name;
			Creator = c;
			RootFolderId = fid;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// With Name "P1" and Creator "ab", the buffer is 4 + 3 + 3 + 4 = 14 bytes. Both
			// strings must be non-null.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(Name);
			bw.Write(Creator);
			bw.Write(RootFolderId);
			// ToArray is still valid after Close has closed ms.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// Left-to-right argument evaluation keeps these reads in the order Id, Name, Creator,
			// RootFolderId, which matches GetBytes.
			Set(br.ReadInt32(),
				br.ReadString(),
				br.ReadString(),
				br.ReadInt32());
		}

	} // ProjectMetadata class

} // SybeLix.Metadata namespace
