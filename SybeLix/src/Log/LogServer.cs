/*
 * Listens on the loopback address at LogClient.Port. Each Process call accepts at most one pending
 * client, then reads every connected one and raises OnLogReceived with the packet name, the time
 * string and the message. Packets are popped even when no handler is attached, so those messages
 * are lost.
 */
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Collections;

namespace SybeLix.Log {
	public class LogServer {
		public delegate void LogReceived(string strName, string strTime, string strLog);
		public event LogReceived OnLogReceived;

		private ArrayList m_alClients = new ArrayList();
		private TcpListener m_Listener;
		
		public LogServer() {
			m_Listener = new TcpListener(IPAddress.Loopback, LogClient.Port);
			m_Listener.Start();
		}
		
		public void Process() {
			if (m_Listener.Pending()) {
				Connection c = new Connection();
				c.Log = false;
				c.Accept(m_Listener);
				m_alClients.Add(c);
			}
			
			foreach (Connection c in m_alClients.ToArray()) {
				// a client that has gone away is dropped; the others go on being heard
				try {
					c.Process();
				} catch (System.Exception) {
					m_alClients.Remove(c);
					continue;
				}
				while (c.PacketCount() > 0) {
					Packet p = c.PopPacket();

					if (OnLogReceived != null) {
						BinaryReader br = new BinaryReader(new MemoryStream(p.Data), Encoding.UTF8);
						OnLogReceived(p.Name, br.ReadString(), br.ReadString());
						br.Close();
					}
				}
			}				
		}
	}
}
