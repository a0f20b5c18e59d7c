/*
 * Wraps a Connection in a blocking request/reply client for a server that stores users, projects,
 * folders, files and their versions. Most public methods do the same steps: build a named Packet,
 * append their arguments in a fixed order, send it, wait for one reply and pop it. A reply named
 * ERROR puts its message in ServerError and the method returns false; any other reply's bytes are
 * parsed with a BinaryReader into values handed back through ref parameters. Connect must run
 * first, because it consumes the server's opening packet. The batch methods send several requests
 * between BEGIN and COMMIT, then read one reply per request into per-index results and
 * ServerErrors.
 */
using System;
using System.IO;
using System.Text;

using SybeLix;
using SybeLix.Metadata;
using SybeLix.Client;
using SybeLix.Security;
using SybeLix.Log;

namespace SybeLix.Client
{
	public class Client
	{
		/// <summary>
		/// Growable string list indexed like an array, used to hold one server error message per
		/// batch index. Reads and writes both enlarge the storage on demand, so any non-negative
		/// index is valid.
		/// </summary>
		public class StringArray
		{
			/// <summary>
			/// Starts with 20 slots; unset slots stay null and are reported as empty strings by the
			/// indexer.
			/// </summary>
			private string[] m_aStrings = new string[20];
			/// <summary>
			/// Doubles the capacity until idx fits, copying the old contents each time. Example:
			/// idx 50 grows 20 to 40, then 40 to 80, and stops because 50 &lt; 80. A negative idx
			/// never enters the loop, so the array access that follows throws
			/// IndexOutOfRangeException.
			/// </summary>
			private void EnsureSize(int idx)
			{
				while(idx >= m_aStrings.Length)
				{
					string[] aStrings = m_aStrings;
					m_aStrings = new string[aStrings.Length * 2];
					aStrings.CopyTo(m_aStrings, 0);
				}
			}
			/// <summary>
			/// Reading an index grows the storage just like writing does, so a read past the
			/// current end allocates space instead of throwing.
			/// </summary>
			public string this[int idx]
			{
				get
				{
					EnsureSize(idx);
					// Maps never-assigned slots to "" so callers never receive null.
					if(m_aStrings[idx] == null) return "";
					return m_aStrings[idx];
				}
				set
				{
					EnsureSize(idx);
					m_aStrings[idx] = value;
				}
			}
		}

		/// <summary>
		/// Re-raised from the Connection's event of the same name by
		/// m_Connection_OnWaitForPacketProgress; null while nobody has subscribed.
		/// </summary>
		public event WaitForPacketProgress OnWaitForPacketProgress = null;
		/// <summary>
		/// Re-raised from the Connection's progress event by m_Connection_OnProgress.
		/// </summary>
		public event ProgressEvent OnProgress = null;
		/// <summary>
		/// The single transport for all requests; every method sends on it and pops replies from it
		/// in the order they arrive.
		/// </summary>
		Connection m_Connection = new Connection();
		/// <summary>
		/// Server identifier read during Connect; reset to "" by Disconnect.
		/// </summary>
		string m_strServer = "";
		SybeLix.Log.LogClient m_Logger = new LogClient("SYMENIA Client");
		
		/// <summary>
		/// Filled by a successful Login from the server's reply, with Password then overwritten by
		/// the plain password the caller gave.
		/// </summary>
		public UserMetadata User = null;
		/// <summary>
		/// Message from the most recent ERROR reply to a single request. It is only overwritten by
		/// the next error and is not cleared on success, so read it only right after a call returns
		/// false.
		/// </summary>
		public string ServerError = "";
		/// <summary>
		/// Per-index error messages from the batch methods, keyed by the same index as the input
		/// arrays; entries from earlier batches remain until overwritten.
		/// </summary>
		public StringArray ServerErrors = new StringArray();

		/// <summary>
		/// Hooks the Connection's two events before any request can run, so progress during Connect
		/// already reaches this object's subscribers; also connects the logger.
		/// </summary>
		public Client()
		{
			m_Connection.OnWaitForPacketProgress += new WaitForPacketProgress(m_Connection_OnWaitForPacketProgress);
			m_Connection.OnProgress += new ProgressEvent(m_Connection_OnProgress);
			m_Logger.Connect();
		}
		/// <summary>
		/// Opens the transport, then blocks until the server's first packet arrives. That packet's
		/// data starts with a length-prefixed string that becomes Server. Skipping this read would
		/// leave the packet queued, and the next request would pop it as its own reply.
		/// </summary>
		public void Connect(string strServer, int iPort)
		{
			m_Logger.Log("Connecting to "+strServer+":"+iPort.ToString());
			m_Connection.Connect(strServer, iPort);

			m_Logger.Log("Getting server GUID");
			m_Connection.WaitForPacket(1);
			Packet p = m_Connection.PopPacket();
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			// BinaryReader here uses its default UTF-8 encoding and reads a length-prefixed
			// string.
			m_strServer = br.ReadString();
			br.Close();

			m_Logger.Log("Success.");
		}
		/// <summary>
		/// Logs only while connected but always calls Disconnect on the transport and clears the
		/// server identifier, so calling it twice is tolerated on this side.
		/// </summary>
		public void Disconnect()
		{
			if(Connected)
			{
				m_Logger.Log("Disconnecting from "+m_strServer);
			}
			m_Connection.Disconnect();
			m_strServer = "";
		}
		public string Server
		{
			get
			{
				return m_strServer;
			}
		}
		public bool Connected
		{
			get
			{
				return m_Connection.Connected;
			}
		}
		/// <summary>
		/// Passed straight through to the Connection; the value governs how long WaitForPacket
		/// blocks before giving up.
		/// </summary>
		public int Timeout
		{
			get
			{
				return m_Connection.Timeout;
			}
			set
			{
				m_Connection.Timeout = value;
			}
		}

		/// <summary>
		/// Decodes an ERROR reply whose data is a UTF-8 length-prefixed string and stores it in
		/// ServerError.
		/// </summary>
		private void SetServerError(byte[] bData)
		{
			MemoryStream ms = new MemoryStream(bData);
			BinaryReader br = new BinaryReader(ms, Encoding.UTF8);
			ServerError = br.ReadString();
			br.Close();
		}

		/// <summary>
		/// Same decoding as the single-request version, but stores the message under a batch index
		/// in ServerErrors, growing that list as needed.
		/// </summary>
		private void SetServerError(int idx, byte[] bData)
		{
			MemoryStream ms = new MemoryStream(bData);
			BinaryReader br = new BinaryReader(ms, Encoding.UTF8);
			ServerErrors[idx] = br.ReadString();
			br.Close();
		}

		/// <summary>
		/// Request layout: login, encrypted password, administrator flag as an int. Reply: any
		/// packet not named ERROR counts as success, and its data is ignored.
		/// </summary>
		public bool AddUser(string strLogin, string strPassword, int iAdministrator)
		{
			m_Logger.Log("AddUser");
			// All four password-handling methods build the same BlowFish instance from the same
			// key string, so the server must decrypt with the matching key.
			SybeLix.Security.BlowFish fish = new BlowFish("BLOWFISH_KEY_PLACEHOLDER");
			Packet p = new Packet("ADDUSER");
			p.Append(strLogin);
			// The password is encrypted with one trailing space added; for "abc" the cipher input
			// is "abc ".
			p.Append(fish.encrypt(strPassword+" "));
			p.Append(iAdministrator);
			m_Connection.Send(p);
			// Blocks until one packet is queued, then pops it; this one-request/one-reply pairing
			// is what keeps later replies matched to their requests.
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Like AddUser, but the user id goes first so the server knows which record to change.
		/// </summary>
		public bool UpdateUser(int iUserId, string strLogin, string strPassword, int iAdministrator)
		{
			m_Logger.Log("UpdateUser");
			SybeLix.Security.BlowFish fish = new BlowFish("BLOWFISH_KEY_PLACEHOLDER");
			Packet p = new Packet("UPDATEUSER");
			p.Append(iUserId);
			p.Append(strLogin);
			p.Append(fish.encrypt(strPassword+" "));
			p.Append(iAdministrator);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends only the user id; the reply carries no data beyond its name.
		/// </summary>
		public bool DeleteUser(int iUserId)
		{
			m_Logger.Log("DeleteUser");
			Packet p = new Packet("DELETEUSER");
			p.Append(iUserId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reply data is an Int32 count followed by that many user records, each consumed in
		/// sequence by the UserMetadata constructor from the shared reader. On an ERROR reply
		/// aUsers is left untouched.
		/// </summary>
		public bool GetUsers(ref UserMetadata[] aUsers)
		{
			m_Logger.Log("GetUsers");
			Packet p = new Packet("USERS");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			// A negative count from the server makes the array allocation throw OverflowException.
			aUsers = new UserMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aUsers.Length; idx++)
			{
				aUsers[idx] = new UserMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// On success the reply data is one user record, which becomes User. The caller's plain
		/// password is kept on it, while the encrypted form is what went over the wire.
		/// </summary>
		public bool Login(string strLogin, string strPassword)
		{
			m_Logger.Log("Login");
			SybeLix.Security.BlowFish fish = new BlowFish("BLOWFISH_KEY_PLACEHOLDER");
			Packet p = new Packet("LOGIN");
			p.Append(strLogin);
			p.Append(fish.encrypt(strPassword+" "));
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			User = new UserMetadata(br);
			User.Password = strPassword;
			br.Close();
			return true;
		}

		/// <summary>
		/// BEGIN, COMMIT and ROLLBACK each send an empty request and expect a single reply; the
		/// batch methods below use the first two to bracket their requests.
		/// </summary>
		public bool BeginTransaction()
		{
			m_Logger.Log("BeginTransaction");
			Packet p = new Packet("BEGIN");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		public bool CommitTransaction()
		{
			m_Logger.Log("CommitTransaction");
			Packet p = new Packet("COMMIT");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		public bool RollbackTransaction()
		{
			m_Logger.Log("RollbackTransaction");
			Packet p = new Packet("ROLLBACK");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Request layout: project id, then label string.
		/// </summary>
		public bool AddProjectVersion(int iProjectId, string strLabel)
		{
			m_Logger.Log("AddProjectVersion");
			Packet p = new Packet("ADDPROJECTVERSION");
			p.Append(iProjectId);
			p.Append(strLabel);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// iLimit is sent to the server unchanged; how it caps the list is decided there. The reply
		/// is a count-prefixed list of version records.
		/// </summary>
		public bool GetProjectVersions(int iProjectId, int iLimit, ref ProjectVersionMetadata[] aVersions)
		{
			m_Logger.Log("GetProjectVersions");
			Packet p = new Packet("PROJECTVERSIONS");
			p.Append(iProjectId);
			p.Append(iLimit);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aVersions = new ProjectVersionMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aVersions.Length; idx++)
			{
				aVersions[idx] = new ProjectVersionMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// The reply data is exactly one project record, read straight from the start of the
		/// stream.
		/// </summary>
		public bool GetProjectInfo(int iProjectId, ref ProjectMetadata pm)
		{
			m_Logger.Log("GetProjectInfo");
			Packet p = new Packet("PROJECTINFO");
			p.Append(iProjectId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			pm = new ProjectMetadata(br);
			br.Close();
			return true;
		}

		/// <summary>
		/// The timestamp is sent as a string exactly as given, with no parsing or formatting here.
		/// The reply is a count-prefixed list of VersionMetadata records.
		/// </summary>
		public bool GetProjectVersionAtTime(int iProjectId, string strTimestamp, ref VersionMetadata[] aContent)
		{
			m_Logger.Log("GetProjectVersionAtTime");
			Packet p = new Packet("DATEDPROJECTVERSION");
			p.Append(iProjectId);
			p.Append(strTimestamp);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aContent = new VersionMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aContent.Length; idx++)
			{
				aContent[idx] = new VersionMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// Same reply layout as GetProjectVersionAtTime, selected by a project version id instead
		/// of a project id plus timestamp.
		/// </summary>
		public bool GetProjectVersion(int iProjectVersionId, ref VersionMetadata[] aContent)
		{
			m_Logger.Log("GetProjectVersion");
			Packet p = new Packet("PROJECTVERSION");
			p.Append(iProjectVersionId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aContent = new VersionMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aContent.Length; idx++)
			{
				aContent[idx] = new VersionMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// Reads the count once into iSize and loops on it; the result matches the array-length
		/// loops used in the other list readers.
		/// </summary>
		public bool GetProjects(ref ProjectMetadata[] aProjects)
		{
			m_Logger.Log("GetProjects");
			Packet p = new Packet("PROJECTS");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			int iSize = br.ReadInt32();
			aProjects = new ProjectMetadata[iSize];
			for(int idx = 0; idx < iSize; idx++)
			{
				aProjects[idx] = new ProjectMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// On success the new id is taken from the first four bytes of the reply data. BitConverter
		/// uses the machine's byte order, while the other readers use BinaryReader, which always
		/// reads little-endian.
		/// </summary>
		public bool AddProject(string strProject, ref int iProjectId)
		{
			m_Logger.Log("AddProject");
			Packet p = new Packet("ADDPROJECT");
			p.Append(strProject);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			iProjectId = BitConverter.ToInt32(p.Data, 0);
			return true;
		}

		public bool RenameProject(int iProjectId, string strNewName)
		{
			m_Logger.Log("RenameProject");
			Packet p = new Packet("RENAMEPROJECT");
			p.Append(iProjectId);
			p.Append(strNewName);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Request is the project id alone; RestoreProject sends the same id under RESTOREPROJECT.
		/// </summary>
		public bool ArchiveProject(int iProjectId)
		{
			m_Logger.Log("ArchiveProject");
			Packet p = new Packet("ARCHIVEPROJECT");
			p.Append(iProjectId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Updates the caller's FileMetadata objects in place. The request is written through the
		/// packet's locked writer as a count and then each file's Id. The reply has no count of its
		/// own: SetBytes is called once per input file, in input order, so the server must answer
		/// in that same order. An empty array sends a count of 0 and reads nothing.
		/// </summary>
		public bool RefreshFiles(FileMetadata[] aFiles)
		{
			m_Logger.Log("RefreshFiles");
			Packet p = new Packet("FILEINFO");
			BinaryWriter w = p.Lock();
			w.Write(aFiles.Length);
			for(int idx = 0; idx < aFiles.Length; idx++)
			{
				w.Write(aFiles[idx].Id);
			}
			// Unlock must come before Send so the bytes written through the locked writer are part
			// of the sent packet.
			p.Unlock();
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			for(int idx = 0; idx < aFiles.Length; idx++)
			{
				aFiles[idx].SetBytes(br);
			}
			br.Close();
			return true;
		}

		public bool RollbackToVersion(int iVersionId)
		{
			m_Logger.Log("RollbackToVersion");
			// Request is a single version id; the packet name differs from the method name.
			Packet p = new Packet("ROLLBACKFILE");
			p.Append(iVersionId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the raw reply bytes as the file content, with no length prefix stripped.
		/// </summary>
		public bool GetLatestVersion(int iFileId, ref byte[] bContent)
		{
			m_Logger.Log("GetLatestVersion");
			Packet p = new Packet("GET");
			p.Append(iFileId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			bContent = p.Data;
			return true;
		}

		/// <summary>
		/// Batch form of GetLatestVersion over the window starting at iStart, of at most iCount
		/// entries, clipped to the array end. Result arrays are sized to the whole input; entries
		/// outside the window stay false and null. Example: five ids, iStart 1, iCount 2 handles
		/// indexes 1 and 2 only. If BEGIN or COMMIT fails, all results stay false and ServerError
		/// holds the reason.
		/// </summary>
		public bool[] GetLatestVersionFiles(int[] aFileIds, ref byte[][] bContent, int iStart, int iCount)
		{
			m_Logger.Log("GetLatestVersionFiles");
			bool[] aRval = new bool[aFileIds.Length];
			bContent = new byte[aFileIds.Length][];
			if(!BeginTransaction()) return aRval;
			// All GET requests go out before any reply is read; the code pipelines them instead of
			// doing one round trip per file.
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				Packet p = new Packet("GET");
				p.Append(aFileIds[idx]);
				m_Connection.Send(p);
			}
			if(!CommitTransaction()) return aRval;
			// Replies are popped in the same order the requests were sent and matched to indexes
			// purely by position.
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				m_Connection.WaitForPacket(1);
				Packet p = m_Connection.PopPacket();
				if(p.Name == "ERROR")
				{
					// Per-file errors go to ServerErrors at the file's own index, so one failing
					// file does not stop the rest.
					SetServerError(idx, p.Data);
					aRval[idx] = false;
				}
				else
				{
					bContent[idx] = p.Data;
					aRval[idx] = true;
				}
			}
			return aRval;
		}

		/// <summary>
		/// Request is the file id; on success the reply's raw bytes become the checked-out content.
		/// </summary>
		public bool CheckOut(int iFileId, ref byte[] bContent)
		{
			m_Logger.Log("CheckOut");
			Packet p = new Packet("CHECKOUT");
			p.Append(iFileId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			bContent = p.Data;
			return true;
		}

		/// <summary>
		/// Same windowed, pipelined batch pattern as GetLatestVersionFiles, using CHECKOUT
		/// requests.
		/// </summary>
		public bool[] CheckOutFiles(int[] aFileIds, ref byte[][] bContent, int iStart, int iCount)
		{
			m_Logger.Log("CheckOutFiles");
			bool[] aRval = new bool[aFileIds.Length];
			bContent = new byte[aFileIds.Length][];
			if(!BeginTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				Packet p = new Packet("CHECKOUT");
				p.Append(aFileIds[idx]);
				m_Connection.Send(p);
			}
			if(!CommitTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				m_Connection.WaitForPacket(1);
				Packet p = m_Connection.PopPacket();
				if(p.Name == "ERROR")
				{
					SetServerError(idx, p.Data);
					aRval[idx] = false;
				}
				else
				{
					bContent[idx] = p.Data;
					aRval[idx] = true;
				}
			}
			return aRval;
		}

		/// <summary>
		/// Same request shape as CheckOut; the reply's raw bytes are handed back as content.
		/// </summary>
		public bool UnCheckOut(int iFileId, ref byte[] bContent)
		{
			m_Logger.Log("UnCheckOut");
			Packet p = new Packet("UNCHECKOUT");
			p.Append(iFileId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			bContent = p.Data;
			return true;
		}

		/// <summary>
		/// Same windowed batch pattern, using UNCHECKOUT requests.
		/// </summary>
		public bool[] UnCheckOutFiles(int[] aFileIds, ref byte[][] bContent, int iStart, int iCount)
		{
			m_Logger.Log("UnCheckOutFiles");
			bool[] aRval = new bool[aFileIds.Length];
			bContent = new byte[aFileIds.Length][];
			if(!BeginTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				Packet p = new Packet("UNCHECKOUT");
				p.Append(aFileIds[idx]);
				m_Connection.Send(p);
			}
			if(!CommitTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				m_Connection.WaitForPacket(1);
				Packet p = m_Connection.PopPacket();
				if(p.Name == "ERROR")
				{
					SetServerError(idx, p.Data);
					aRval[idx] = false;
				}
				else
				{
					bContent[idx] = p.Data;
					aRval[idx] = true;
				}
			}
			return aRval;
		}

		/// <summary>
		/// Request layout: file id, label, content length as Int32, then the content bytes. A null
		/// bContent throws before anything is sent.
		/// </summary>
		public bool CheckIn(int iFileId, string strLabel, byte[] bContent)
		{
			m_Logger.Log("CheckIn");
			Packet p = new Packet("CHECKIN");
			p.Append(iFileId);
			p.Append(strLabel);
			p.Append(bContent.Length);
			p.Append(bContent);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Windowed batch of CHECKIN requests that all share one label. bContent is indexed with
		/// the same idx as aFileIds, so it must be at least as long as the window's end. Replies
		/// carry no data; only success flags are set.
		/// </summary>
		public bool[] CheckInFiles(int[] aFileIds, string strLabel, byte[][] bContent, int iStart, int iCount)
		{
			m_Logger.Log("CheckInFiles");
			bool[] aRval = new bool[aFileIds.Length];
			if(!BeginTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				Packet p = new Packet("CHECKIN");
				p.Append(aFileIds[idx]);
				p.Append(strLabel);
				p.Append(bContent[idx].Length);
				p.Append(bContent[idx]);
				m_Connection.Send(p);
			}
			if(!CommitTransaction()) return aRval;
			for(int idx = iStart; idx < aFileIds.Length && idx - iStart < iCount; idx++)
			{
				m_Connection.WaitForPacket(1);
				Packet p = m_Connection.PopPacket();
				if(p.Name == "ERROR")
				{
					SetServerError(idx, p.Data);
					aRval[idx] = false;
				}
				else
				{
					aRval[idx] = true;
				}
			}
			return aRval;
		}

		/// <summary>
		/// Returns the raw bytes of one stored version, picked by version id.
		/// </summary>
		public bool GetVersion(int iVersionId, ref byte[] bContent)
		{
			m_Logger.Log("GetVersion");
			Packet p = new Packet("GETVERSION");
			p.Append(iVersionId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			bContent = p.Data;
			return true;
		}

		/// <summary>
		/// Same request shape as GetVersion, but the server answers with the version before the
		/// given one.
		/// </summary>
		public bool GetPriorVersion(int iVersionId, ref byte[] bContent)
		{
			m_Logger.Log("GetPriorVersion");
			Packet p = new Packet("GETPRIORVERSION");
			p.Append(iVersionId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			bContent = p.Data;
			return true;
		}

		/// <summary>
		/// The reply is a count-prefixed list of VersionMetadata records for one file.
		/// </summary>
		public bool GetVersions(int iFileId, int iLimit, ref VersionMetadata[] aVersions)
		{
			m_Logger.Log("GetVersions");
			Packet p = new Packet("VERSIONS");
			p.Append(iFileId);
			p.Append(iLimit);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			int iSize = br.ReadInt32();
			aVersions = new VersionMetadata[iSize];
			for(int idx = 0; idx < iSize; idx++)
			{
				aVersions[idx] = new VersionMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// The reply is a count-prefixed list of FileMetadata records for the folder id sent.
		/// </summary>
		public bool GetCurrentUserCheckedOutFiles(int iFolderId, ref FileMetadata[] aFiles)
		{
			m_Logger.Log("GetCurrentUserCheckedOutFiles");
			Packet p = new Packet("CHECKEDOUT");
			p.Append(iFolderId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			int iSize = br.ReadInt32();
			aFiles = new FileMetadata[iSize];
			for(int idx = 0; idx < iSize; idx++)
			{
				aFiles[idx] = new FileMetadata(br);
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// The reply is an Int32 count followed by that many length-prefixed UTF-8 strings.
		/// </summary>
		public bool GetLabelsSince(int iProjectId, string strTimestamp, ref string[] aLabels)
		{
			m_Logger.Log("GetLabelsSince");
			Packet p = new Packet("LABELSSINCE");
			p.Append(iProjectId);
			p.Append(strTimestamp);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			int iSize = br.ReadInt32();
			aLabels = new string[iSize];
			for(int idx = 0; idx < iSize; idx++)
			{
				aLabels[idx] = br.ReadString();
			}
			br.Close();
			return true;
		}

		/// <summary>
		/// Same request and reply layout as GetCurrentUserCheckedOutFiles, under the NOTCHECKEDOUT
		/// name.
		/// </summary>
		public bool GetCurrentUserNotCheckedOutFiles(int iFolderId,  ref FileMetadata[] aFiles)
		{
			m_Logger.Log("GetCurrentUserNotCheckedOutFiles");
			Packet p = new Packet("NOTCHECKEDOUT");
			p.Append(iFolderId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			int iSize = br.ReadInt32();
			aFiles = new FileMetadata[iSize];
			for(int idx = 0; idx < iSize; idx++)
			{
				aFiles[idx] = new FileMetadata(br);
			}
			br.Close();
			return true;
		}

		public bool ArchiveFile(int iFileId)
		{
			m_Logger.Log("ArchiveFile");
			Packet p = new Packet("ARCHIVE");
			p.Append(iFileId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// bForce picks the request: FORCEFILE carries the project id, ADD carries the folder id,
		/// and only one of the two ids is sent. The packet name is changed before anything is
		/// appended. Both forms then send the file name, the content length and the content bytes.
		/// </summary>
		public bool AddFile(int iProjectId, int iFolderId, string strFile, byte[] bContent, bool bForce)
		{
			m_Logger.Log("AddFile");
			Packet p = new Packet("ADD");
			if(bForce) 
			{
				p.Name = "FORCEFILE";
				p.Append(iProjectId);
			}
			else
			{
				p.Append(iFolderId);
			}
			p.Append(strFile);
			p.Append(bContent.Length);
			p.Append(bContent);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Windowed batch version of AddFile. aContent is indexed with the same idx as aFiles.
		/// bForce applies to every file in the window.
		/// </summary>
		public bool[] AddFiles(int iProjectId, int iFolderId, string[] aFiles, byte[][] aContent, int iStart, int iCount, bool bForce)
		{
			m_Logger.Log("AddFiles");
			bool[] aRval = new bool[aFiles.Length];
			if(!BeginTransaction()) return aRval;
			for(int idx = iStart; idx < aFiles.Length && idx - iStart < iCount; idx++)
			{
				Packet p = new Packet("ADD");
				if(bForce) 
				{
					p.Name = "FORCEFILE";
					p.Append(iProjectId);
				}
				else
				{
					p.Append(iFolderId);
				}
				p.Append(aFiles[idx]);
				p.Append(aContent[idx].Length);
				p.Append(aContent[idx]);
				m_Connection.Send(p);
			}
			if(!CommitTransaction()) return aRval;
			for(int idx = iStart; idx < aFiles.Length && idx - iStart < iCount; idx++)
			{
				m_Connection.WaitForPacket(1);
				Packet p = m_Connection.PopPacket();
				if(p.Name == "ERROR")
				{
					SetServerError(idx, p.Data);
					aRval[idx] = false;
				}
				else
				{
					aRval[idx] = true;
				}
			}
			return aRval;
		}

		/// <summary>
		/// Request layout: file id, then the new name string.
		/// </summary>
		public bool RenameFile(int iFileId, string strNewFilename)
		{
			m_Logger.Log("RenameFile");
			Packet p = new Packet("RENAMEFILE");
			p.Append(iFileId);
			p.Append(strNewFilename);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Request layout: file id, then target folder id.
		/// </summary>
		public bool MoveFile(int iFileId, int iFolderId)
		{
			m_Logger.Log("MoveFile");
			Packet p = new Packet("MOVEFILE");
			p.Append(iFileId);
			p.Append(iFolderId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The reply data is a single FileMetadata record for the path within the given project.
		/// The reader is not closed here, unlike in most readers above.
		/// </summary>
		public bool FindFile(int iProjectId, string strFullPath, ref FileMetadata file)
		{
			m_Logger.Log("FindFile");
			Packet p = new Packet("FINDFILE");
			p.Append(iProjectId);
			p.Append(strFullPath);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			file = new FileMetadata(br);
			return true;
		}

		/// <summary>
		/// bDeep only swaps the packet name to DEEPFILES; the request body stays the same. The
		/// reply is a count-prefixed FileMetadata list.
		/// </summary>
		public bool GetFolderFiles(int iFolderId, bool bDeep, ref FileMetadata[] aFiles)
		{
			m_Logger.Log("GetFolderFiles");
			Packet p = new Packet("FILES");
			if(bDeep) p.Name = "DEEPFILES";
			p.Append(iFolderId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aFiles = new FileMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aFiles.Length; idx++)
			{
				aFiles[idx] = new FileMetadata(br);
			}
			return true;
		}

		/// <summary>
		/// The reply is a count-prefixed list of FolderMetadata records under the given parent in
		/// the given project.
		/// </summary>
		public bool GetSubfolders(int iProjectId, int iParentId, ref FolderMetadata[] aFolders)
		{
			m_Logger.Log("GetSubfolders");
			Packet p = new Packet("SUBFOLDERS");
			p.Append(iProjectId);
			p.Append(iParentId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aFolders = new FolderMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aFolders.Length; idx++)
			{
				aFolders[idx] = new FolderMetadata(br);
			}
			return true;
		}

		/// <summary>
		/// Takes no arguments; the reply has the same count-prefixed folder layout as
		/// GetSubfolders.
		/// </summary>
		public bool GetRootFolders(ref FolderMetadata[] aFolders)
		{
			m_Logger.Log("Get Root Folders");
			Packet p = new Packet("ROOTFOLDERS");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aFolders = new FolderMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aFolders.Length; idx++)
			{
				aFolders[idx] = new FolderMetadata(br);
			}
			return true;
		}

		/// <summary>
		/// Request layout: project id, parent folder id, folder name.
		/// </summary>
		public bool AddFolder(int iProjectId, int iParentId, string strName)
		{
			m_Logger.Log("AddFolder");
			Packet p = new Packet("ADDFOLDER");
			p.Append(iProjectId);
			p.Append(iParentId);
			p.Append(strName);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		public bool RenameFolder(int iFolderId, string strName)
		{
			m_Logger.Log("RenameFolder");
			Packet p = new Packet("RENAMEFOLDER");
			p.Append(iFolderId);
			p.Append(strName);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sends both project id and folder id, in that order.
		/// </summary>
		public bool DeleteFolder(int iProjectId, int iFolderId)
		{
			m_Logger.Log("DeleteFolder");
			Packet p = new Packet("DELETEFOLDER");
			p.Append(iProjectId);
			p.Append(iFolderId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		public bool MoveFolder(int iFolderId, int iParentId)
		{
			m_Logger.Log("MoveFolder");
			Packet p = new Packet("MOVEFOLDER");
			p.Append(iFolderId);
			p.Append(iParentId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// On success the reply's first Int32 becomes iFolderId; on an ERROR reply iFolderId keeps
		/// the caller's value.
		/// </summary>
		public bool ForcePath(int iProjectId, string strPath, ref int iFolderId)
		{
			m_Logger.Log("ForcePath");
			Packet p = new Packet("FORCEPATH");
			p.Append(iProjectId);
			p.Append(strPath);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			iFolderId = br.ReadInt32();
			return true;
		}

		public bool RestoreProject(int iProjectId)
		{
			m_Logger.Log("RestoreProject");
			Packet p = new Packet("RESTOREPROJECT");
			p.Append(iProjectId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Request is the file id alone; RestoreFiles handles several ids in one request.
		/// </summary>
		public bool RestoreFile(int iFileId)
		{
			m_Logger.Log("RestoreFile");
			Packet p = new Packet("RESTOREFILE");
			p.Append(iFileId);
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike the windowed batch methods, all ids go in one packet (count, then ids) and one
		/// reply covers them all, so there are no per-file results.
		/// </summary>
		public bool RestoreFiles(int[] aFileIds)
		{
			m_Logger.Log("RestoreFiles");
			Packet p = new Packet("RESTOREFILES");
			BinaryWriter w = p.Lock();
			w.Write(aFileIds.Length);
			for(int idx = 0; idx < aFileIds.Length; idx++)
			{
				w.Write(aFileIds[idx]);
			}
			p.Unlock();
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The reply is a count-prefixed list of ProjectArchiveMetadata records.
		/// </summary>
		public bool GetArchivedProjects(ref ProjectArchiveMetadata[] aProjects)
		{
			m_Logger.Log("GetArchivedProjects");
			Packet p = new Packet("ARCHIVEDPROJECTS");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aProjects = new ProjectArchiveMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aProjects.Length; idx++)
			{
				aProjects[idx] = new ProjectArchiveMetadata(br);
			}
			return true;
		}

		/// <summary>
		/// The reply is a count-prefixed list of FileArchiveMetadata records.
		/// </summary>
		public bool GetArchivedFiles(ref FileArchiveMetadata[] aFiles)
		{
			m_Logger.Log("GetArchivedFiles");
			Packet p = new Packet("ARCHIVEDFILES");
			m_Connection.Send(p);
			m_Connection.WaitForPacket(1);
			p = m_Connection.PopPacket();
			if(p.Name == "ERROR")
			{
				SetServerError(p.Data);
				return false;
			}
			MemoryStream ms = new MemoryStream(p.Data);
			BinaryReader br = new BinaryReader(ms);
			aFiles = new FileArchiveMetadata[br.ReadInt32()];
			for(int idx = 0; idx < aFiles.Length; idx++)
			{
				aFiles[idx] = new FileArchiveMetadata(br);
			}
			return true;
		}

		/// <summary>
		/// Sends an empty KEEPALIVE packet and returns at once, without waiting for or popping any
		/// reply.
		/// </summary>
		public void SendKeepAlive()
		{
			Packet p = new Packet("KEEPALIVE");
			m_Connection.Send(p);
		}

		/// <summary>
		/// Forwards the Connection's wait progress (elapsed time and timeout) to this object's
		/// subscribers. The null check skips the call when nobody is subscribed, since invoking a
		/// null event would throw.
		/// </summary>
		private void m_Connection_OnWaitForPacketProgress(TimeSpan tsElapsed, int iTimeout)
		{
			if(OnWaitForPacketProgress != null)
			{
				OnWaitForPacketProgress(tsElapsed, iTimeout);
			}
		}

		/// <summary>
		/// Forwards the Connection's progress text unchanged, with the same null check for no
		/// subscribers.
		/// </summary>
		private void m_Connection_OnProgress(string strProgress)
		{
			if(OnProgress != null)
			{
				OnProgress(strProgress);
			}
		}
	}
}
