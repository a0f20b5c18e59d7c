using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// FileArchiveMetadata describes a version of an archive from the SYMENIA database
	/// </summary>
	public class FileArchiveMetadata
	{
		public int Id;
		public int FileId;
		public int ProjectId;
		public string Project;
		public string Name;
		public string Creator;
		public string Archiver;
		public string Timestamp;
		public string FullPath;

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public FileArchiveMetadata(int id, int fid, int pid, string p, string n, string c, string a, string ts, string fp)
		{
			Set(id, fid, pid, p, n, c, a, ts, fp);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public FileArchiveMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, int fid, int pid, string p, string n, string c, string a, string ts, string fp)
		{
			Id = id;
			FileId = fid;
			ProjectId = pid;
			Project = p;
			Name = n;
			Creator = c;
			Archiver = a;
			Timestamp = ts;
			FullPath = fp;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			// Each string is written as a length prefix plus its UTF-8 bytes, so "abc" takes 4
			// bytes; each int takes 4. Every string field must be non-null, because
			// BinaryWriter.Write throws on null.
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			bw.Write(Id);
			bw.Write(FileId);
			bw.Write(ProjectId);
			bw.Write(Project);
			bw.Write(Name);
			bw.Write(Creator);
			bw.Write(Archiver);
			bw.Write(Timestamp);
			bw.Write(FullPath);
			// Close flushes the writer and closes ms too; ToArray still works on a closed
			// MemoryStream.
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// C# evaluates arguments left to right, so these reads follow the order written in
			// GetBytes. If either side is reordered, every later field is misread.
			Set(br.ReadInt32(),
				br.ReadInt32(),
				br.ReadInt32(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString(),
				br.ReadString());
		}

	} // FileArchiveMetadata class

} // SybeLix.Metadata namespace
