/*
 * Sends timestamped log lines to a log server on local port 32219, as packets named after this
 * client. A client that fails to connect stays in a static list, so ConnectAll can retry it later.
 * While the client is disconnected, Log drops messages silently.
 */
using System;
using System.Net.Sockets;
using System.Collections;

namespace SybeLix.Log {
	public class LogClient {
		public const int Port = 32219;

		private string m_strName;
		
		private Connection m_Connection = null;
		
		public LogClient(string strName) {
			m_strName = strName;
		}
		
		public bool Connect() {
			if (m_Connection != null)
				if (m_Connection.Connected)
					return true;
			
			try {
				if (!m_alWantConnection.Contains(this))
					m_alWantConnection.Add(this);
				
				if (m_Connection == null) {
					m_Connection = new Connection();
					// Logging is turned off on this connection, so its own sends do not produce
					// further log messages.
					m_Connection.Log = false;
				}
				
				m_Connection.Connect("localhost", Port);

				return true;
			} catch (Exception) {}
			
			return false;
		}
		
		private static ArrayList m_alWantConnection = new ArrayList();
		public static void ConnectAll() {
			foreach (LogClient lc in m_alWantConnection)
				lc.Connect();
		}
		
		public void Log(string strLog) {
			if (m_Connection == null)
				Connect();

			if (!m_Connection.Connected)
				return;
			
			try {
				Packet p = new Packet(m_strName);
				p.Append(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"));
				p.Append(strLog);
				m_Connection.Send(p);
			} catch (Exception) {}
		}
	}
}
