/*
 * Carries named packets over one TCP connection, each framed as a 4-byte length followed by the
 * compressed body built by Packet.GetNetData. Process drains whatever the socket has into a
 * TcpBuffer and queues each complete packet. Callers then use PacketCount, PeekPacket and
 * PopPacket, or call WaitForPacket to poll until enough packets arrive. A failure while sending or
 * processing closes the socket and rethrows.
 */
using System;
using System.IO;
using System.Collections;
using System.Net.Sockets;
using System.Text;

namespace SybeLix {
	public delegate void WaitForPacketProgress(TimeSpan span, int Timeout);
	public delegate void ProgressEvent(string strProgress);

	public class Connection {
		private TcpClient m_Socket;
		private ArrayList m_alPackets = new ArrayList();
		private TcpBuffer m_Buffer = new TcpBuffer(256 * 1024);
		private SybeLix.Log.LogClient m_Logger = new SybeLix.Log.LogClient("Network");
		
		public int Timeout = 15000;
		public bool Log = true;

		public int PacketCount() {
			return m_alPackets.Count;
		}

		public Packet PeekPacket() {
			if (m_alPackets.Count == 0)
				return null;

			return (Packet)m_alPackets[0];
		}

		public Packet PopPacket() {
			if (m_alPackets.Count == 0)
				return null;

			Packet p = (Packet)m_alPackets[0];
			m_alPackets.RemoveAt(0);
			return p;
		}

		public void Connect(string strServer, int iPort) {
			m_Socket = new TcpClient(strServer, iPort);
			m_bConnected = true;
		}
		
		public void Accept(TcpListener Listener) {
			m_Socket = Listener.AcceptTcpClient();
			m_Socket.ReceiveBufferSize = 256 * 1024;
			m_bConnected = true;
		}

		public void Send(Packet p) {
			Send(p.Name, p.Data);
		}

		public void Send(string Name, byte[] Data) {
			if(Log)
				m_Logger.Log("SEND: " + Name);

			try {
				NetworkStream ns = m_Socket.GetStream();
				byte[] b = Packet.GetNetData(Name, Data);
				// The length prefix comes from BitConverter, so it uses the machine's byte order,
				// as TcpBuffer does when it reads the prefix back.
				ns.Write(BitConverter.GetBytes(b.Length), 0, 4);
				ns.Write(b, 0, b.Length);
			} catch (Exception e) {
				Disconnect();
				throw e;
			}
		}

		public void Process() {
			try {
				m_Buffer.CopyFromStream(m_Socket.GetStream());
				// readable with nothing to read: the other end has closed the connection
				if(m_Socket.Client.Poll(0, SelectMode.SelectRead) && m_Socket.Available == 0)
					throw new Exception("Socket unexpectedly closed.");
				byte[] b;
				while((b = m_Buffer.ReadPacket()) != null) {
					Packet p = new Packet(b);
					if(Log)
						m_Logger.Log("RECV: " + p.Name);
					m_alPackets.Add(p);
				}
			} catch (Exception e) {
				Disconnect();
				throw e;
			}
		}

		public void Disconnect() {

			if(m_Socket != null)
				m_Socket.Close();
			m_bConnected = false;
		}

		bool m_bConnected = false;
		public bool Connected {
			get {
				return m_bConnected;
			}
		}

		#region TimeoutCode
		/// <summary>
		/// Calls Process about every millisecond until at least iCount packets are queued. PROGRESS
		/// packets at the head of the queue are consumed, passed to OnProgress, and restart the
		/// timeout clock, so a peer that keeps sending progress keeps the wait alive. After Timeout
		/// milliseconds with no progress, listeners get a -1 timeout, and the connection is closed
		/// before the exception is thrown.
		/// </summary>
		public void WaitForPacket(int iCount) {
			DateTime dtStart = DateTime.Now;
			DateTime dtTimeout = DateTime.Now;
			TimeSpan timeSpan = DateTime.Now - dtTimeout;
			/* Wait a maximum of 15 seconds. */
			while(timeSpan.TotalMilliseconds < Timeout) {
				Process();
				if (PacketCount() > 0) {
					// Only packets at the head of the queue count as progress; one queued behind
					// another packet stays and counts toward iCount.
					while (PeekPacket().Name == "PROGRESS") {
						Packet p = PopPacket();
						BinaryReader br = new BinaryReader(new MemoryStream(p.Data), Encoding.UTF8);
						Progress(br.ReadString());
						dtTimeout = DateTime.Now;
						if (PacketCount() == 0)
							break;
					}
				}
				
				if (PacketCount() >= iCount) {
					if(Log)
						m_Logger.Log((DateTime.Now - dtStart).TotalMilliseconds.ToString() + " ms response.");
					if(OnWaitForPacketProgress != null)
						OnWaitForPacketProgress(new TimeSpan(0), 0);
					Progress("Done.");
					return;
				} else {
					System.Threading.Thread.Sleep(1);
					timeSpan = DateTime.Now - dtTimeout;
					if(OnWaitForPacketProgress != null)
						OnWaitForPacketProgress(timeSpan, Timeout);
				}
			}
			if(OnWaitForPacketProgress != null)
				OnWaitForPacketProgress(new TimeSpan(0), -1);
			Disconnect();
			throw new Exception("Connection timed out.");
		}

		public event WaitForPacketProgress OnWaitForPacketProgress = null;
		public event ProgressEvent			OnProgress = null;

		public void Progress(string strProgress) {
			if(OnProgress != null)
				OnProgress(strProgress);
		}
		#endregion
	}
}
