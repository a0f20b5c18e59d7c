using System.IO;
using System.Text;

namespace SybeLix.Metadata
{
	/// <summary>
	/// UserMetadata describes a user from the database
	/// </summary>
	public class UserMetadata
	{
		public int Id;
		public string Login;
		public string Password;
		public int Administrator;

		public override string ToString()
		{
			// Only the value 1 adds the admin tag; any other value shows the plain login.
			if (Administrator == 1)
				return Login + " (Admin)";
			return Login;
		}

		/// <summary>
		/// Construct the class from values
		/// </summary>
		public UserMetadata(int id, string l, string p, int a)
		{
			Set(id, l, p, a);
		}
		/// <summary>
		/// Restore the class from a buffer
		/// </summary>
		/// <param name="br">The binary reader that describes the buffer</param>
		public UserMetadata(BinaryReader br)
			{SetBytes(br);}

		/// <summary>
		/// Set the values into the class
		/// </summary>
		public void Set(int id, string l, string p, int a)
		{
			Id = id;
			Login = l;
			Password = p;
			Administrator = a;
		}
		/// <summary>
		/// Serialize the values in this class to a buffer
		/// </summary>
		/// <returns>An array of bytes that represents this class</returns>
		public byte[] GetBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms, System.Text.Encoding.UTF8);
			// Password is not part of the buffer. Only Id, Login and Administrator are written, so
			// a restored instance never carries the password.
			bw.Write(Id);
			bw.Write(Login);
			bw.Write(Administrator);
			bw.Close();
			return ms.ToArray();
		}
		/// <summary>
		/// Restore the values in this class from a buffer
		/// </summary>
		/// <param name="br">A binary reader that describes the buffer</param>
		public void SetBytes(BinaryReader br)
		{
			// A literal fills the password slot, so only the three written fields are read, in
			// write order.
			Set(br.ReadInt32(),
				br.ReadString(),
				"",
				br.ReadInt32());
		}

	} // UserMetadata class

} // SybeLix.Metadata namespace
