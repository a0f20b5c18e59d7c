using System;
using System.Collections;
using System.Net.Sockets;
using SybeLix.Metadata;

namespace SybeLix.Server
{
	public delegate void ClientDisconnectedEvent(Client cClosed);
	public delegate void ReceivedRequestEvent(Client c, Packet pRequest);

	/// <summary>
	/// The server's end of one client connection. While the client has a transaction open, its
	/// requests are held unanswered until COMMIT hands them on in order, or ROLLBACK drops them.
	/// While a COMMIT replays them, their answers are held too, until ReleaseAnswers.
	/// </summary>
	public class Client
	{
		private Connection m_Connection = new Connection();
		private ArrayList m_alTransaction = null;
		private ArrayList m_alAnswers = null;

		public UserMetadata User = null;
		public DateTime LastKeepAlive = DateTime.Now;

		public event ClientDisconnectedEvent OnDisconnected = null;
		public event ReceivedRequestEvent OnReceivedRequest = null;

		public Client(TcpListener Listener)
		{
			m_Connection.Accept(Listener);
		}

		public void Send(Packet p)
		{
			// progress goes out at once, so that the client keeps waiting
			if(m_alAnswers != null && p.Name != "PROGRESS")
				m_alAnswers.Add(p);
			else
				m_Connection.Send(p);
		}

		public bool Connected
		{
			get { return m_Connection.Connected; }
		}

		public void HoldAnswers()
		{
			m_alAnswers = new ArrayList();
		}

		/// <summary>
		/// Sends the answers held since HoldAnswers, or drops them.
		/// </summary>
		public void ReleaseAnswers(bool bSend)
		{
			ArrayList alAnswers = m_alAnswers;
			m_alAnswers = null;
			if(bSend)
			{
				foreach(Packet p in alAnswers)
					m_Connection.Send(p);
			}
		}

		/// <summary>
		/// Reads what has arrived and hands each request on; a connection that has dropped is
		/// reported through OnDisconnected.
		/// </summary>
		public void Process()
		{
			try
			{
				m_Connection.Process();
			}
			catch(Exception)
			{
				if(OnDisconnected != null)
					OnDisconnected(this);
				return;
			}

			Packet p;
			while((p = m_Connection.PopPacket()) != null)
			{
				if(InTransaction && p.Name != "BEGIN" && p.Name != "COMMIT" && p.Name != "ROLLBACK")
					m_alTransaction.Add(p);
				else if(OnReceivedRequest != null)
					OnReceivedRequest(this, p);
			}
		}

		public void Disconnect()
		{
			m_Connection.Disconnect();
		}

		public bool InTransaction
		{
			get { return m_alTransaction != null; }
		}

		public void BeginTransaction()
		{
			m_alTransaction = new ArrayList();
		}

		public void CommitTransaction()
		{
			ArrayList alRequests = m_alTransaction;
			m_alTransaction = null;
			foreach(Packet p in alRequests)
			{
				if(OnReceivedRequest != null)
					OnReceivedRequest(this, p);
			}
		}

		public void RollbackTransaction()
		{
			m_alTransaction = null;
		}
	}
}
