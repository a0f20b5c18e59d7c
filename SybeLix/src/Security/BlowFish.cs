using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace SybeLix.Security
{
	/// <summary>
	/// The Blowfish cipher keyed by a string. The same text under the same key always gives the
	/// same result, so an encrypted password can be compared with the stored one.
	/// </summary>
	public class BlowFish
	{
		private BlowfishEngine m_Engine = new BlowfishEngine();

		public BlowFish(string strKey)
		{
			m_Engine.Init(true, new KeyParameter(Encoding.UTF8.GetBytes(strKey)));
		}

		/// <summary>
		/// Encrypts the UTF-8 text block by block (the last block padded with zeros) and returns
		/// the cipher text as hexadecimal digits.
		/// </summary>
		public string encrypt(string strText)
		{
			byte[] bText = Encoding.UTF8.GetBytes(strText);
			int iBlock = m_Engine.GetBlockSize();
			byte[] bData = new byte[(bText.Length + iBlock - 1) / iBlock * iBlock];
			bText.CopyTo(bData, 0);

			StringBuilder sb = new StringBuilder();
			byte[] bOut = new byte[iBlock];
			for(int i = 0; i < bData.Length; i += iBlock)
			{
				m_Engine.ProcessBlock(bData, i, bOut, 0);
				foreach(byte b in bOut)
					sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
