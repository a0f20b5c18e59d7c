using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// ProjectArchiveMetadata describes an instance of an archive for a project.
	/// </summary>
	public class ProjectArchiveMetadata
	{
		public int Id;
		public int ProjectId;
		public string Name;
		public string Creator;
		public string Archiver;
		public string Timestamp;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public ProjectArchiveMetadata(int id, int pid, string n, string c, string a, string ts)
		{
			Set(id, pid, n, c, a, ts);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public ProjectArchiveMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, int pid, string n, string c, string a, string ts)
		{
			Id = id;
			ProjectId = pid;
			Name = n;
			Creator = c;
			Archiver = a;
			Timestamp = ts;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// Two ints come first (8 bytes), then four length-prefixed UTF-8 strings. None of the
			// strings may be null when this runs.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(ProjectId);
			bw.Write(Name);
			bw.Write(Creator);
			bw.Write(Archiver);
			bw.Write(Timestamp);
			// Close also closes ms; ToArray still works on a closed MemoryStream.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// Reads run in argument order, left to right, which must stay the same as the writes
			// in GetBytes.
			Set(br.ReadInt32(),
				br.ReadInt32(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString());
		}

	} // ProjectArchiveMetadata class

} // SybeLix.Metadata namespace
