/*
 * Downloads a URL's body as a string with a five-second request timeout. The body is decoded with
 * the system's default encoding.
 */
using System.Net;
using System.Text;
using System.IO;

namespace SybeLix.Net {
	public class HTTPUtilities {
		public static string GetPage(string strURL) {
			StringBuilder sbPage = new StringBuilder();
			byte[] buff = new byte[8192];
			Decoder decoder = Encoding.Default.GetDecoder();
			char[] chars = new char[Encoding.Default.GetMaxCharCount(buff.Length)];

			HttpWebRequest req	= (HttpWebRequest)WebRequest.Create(strURL);
			req.Timeout			= 5000;
			
			using HttpWebResponse resp= (HttpWebResponse)req.GetResponse();
			using Stream stream		= resp.GetResponseStream();

			string tempString		= null;
			int NumBytesRead		= 0;
			do {
				NumBytesRead = stream.Read(buff, 0, buff.Length);
				if (NumBytesRead != 0) {
					// One Decoder is reused across reads, so a multi-byte character split between
					// two chunks is joined instead of garbled.
					tempString = new string(chars, 0, decoder.GetChars(buff, 0, NumBytesRead, chars, 0));
					sbPage.Append(tempString);
				}
			} while (NumBytesRead > 0);

			return sbPage.ToString();
		}
	}
}
