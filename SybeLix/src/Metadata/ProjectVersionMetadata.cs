using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// ProjectVersionMetadata describes a project version item from the SYMENIA database
	/// </summary>
	public class ProjectVersionMetadata
	{
		public int Id;
		public int ProjectId;
		public string Label;
		public string User;
		public string Timestamp;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public ProjectVersionMetadata(int id, int pid, string lab, string u, string ts)
		{
			Set(id, pid, lab, u, ts);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public ProjectVersionMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, int pid, string lab, string u, string ts)
		{
			Id = id;
			ProjectId = pid;
			Label = lab;
			User = u;
			Timestamp = ts;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// The buffer holds two 4-byte ints followed by three length-prefixed UTF-8 strings.
			// Label, User and Timestamp must be non-null.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(ProjectId);
			bw.Write(Label);
			bw.Write(User);
			bw.Write(Timestamp);
			// ToArray still returns the bytes after Close has closed ms.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// Arguments are read left to right. The blank lines change nothing, and the read order
			// must still match GetBytes.
			Set(br.ReadInt32(),
				
				br.ReadInt32(),
				
				
				br.ReadString(),
				br.ReadString(),
				br.ReadString());
		}
	}
}
