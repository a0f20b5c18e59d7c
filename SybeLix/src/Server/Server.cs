/*
 * Runs a polled TCP server for a versioned file store with users, projects, folders, checkouts and
 * labelled project versions. Start opens the listener and the database, and Process is then called
 * over and over to accept a connection, service each client, drop idle ones and flush the
 * database; Stop disconnects every client. Each client's requests reach ReceivedRequest, which
 * checks the login, decodes the payload for one named command and answers with ACK or ERROR
 * packets, plus PROGRESS packets that include database progress through m_ProcessingClient. An
 * ordinary request runs inside its own database transaction. BEGIN, ROLLBACK and COMMIT manage a
 * client-side transaction whose operations are replayed under one database transaction when
 * committed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using SybeLix.Metadata;

namespace SybeLix.Server
{
	/// <summary>
	/// The listener, database, client list and transaction flag are shared by the polling methods
	/// and the request handler, so Start must run before Process, Stop or any request.
	/// </summary>
	public class Server
	{
		/// <summary>
		/// Holds a Client for each accepted connection. Entries are added in Process and removed in
		/// ClientDisconnected when a client raises OnDisconnected.
		/// </summary>
		private System.Collections.ArrayList m_alClients = new System.Collections.ArrayList();
		private TcpListener m_Listener;
		private Database m_DB;
		/// <summary>
		/// Read only for the greeting, which sends the LocalServerGUID value to each new
		/// connection.
		/// </summary>
		private Settings m_Settings = new Settings();
		/// <summary>
		/// True only while a COMMIT replays a client's operations. While it is set, ReceivedRequest
		/// neither opens nor commits a per-request transaction and rethrows exceptions instead of
		/// rolling back, so one database transaction covers the whole replay.
		/// </summary>
		private bool m_bProcessingClientTransaction = false;

		/// <summary>
		/// Binds on every local interface at iPort. The progress handler is attached after
		/// OpenDatabase, so progress raised while opening is not forwarded.
		/// </summary>
		public void Start(int iPort)
		{
			m_Listener = new TcpListener(IPAddress.Any, iPort);
			m_Listener.Start();

			m_DB = new Database();
			m_DB.OpenDatabase();
			m_DB.OnProgress += new ProgressEvent(m_DB_OnProgress);
		}

		/// <summary>
		/// The client whose request is being handled, so m_DB_OnProgress knows where to send
		/// database progress text. It is null until the first request arrives and then keeps its
		/// last value between requests.
		/// </summary>
		private Client m_ProcessingClient;

		/// <summary>
		/// Does one step of the server loop. It accepts at most one pending connection, lets every
		/// client process its input, disconnects stale clients and flushes the database, and the
		/// caller repeats it as often as it wants the server to react.
		/// </summary>
		public void Process()
		{
			Client cNew;
			// Pending does not block, so when no connection is waiting the method goes straight to
			// servicing the existing clients.
			if(m_Listener.Pending())
			{
				cNew = new Client(m_Listener);
				cNew.OnDisconnected += new ClientDisconnectedEvent(this.ClientDisconnected);
				cNew.OnReceivedRequest += new ReceivedRequestEvent(this.ReceivedRequest);
				m_alClients.Add(cNew);

				// The first packet a client gets is GUID, carrying this server's configured
				// identifier, and it is sent before any request from that client is handled.
				Packet pGreeting = new Packet("GUID");
				pGreeting.Append(m_Settings["LocalServerGUID"]);
				cNew.Send(pGreeting);
			}

			// Counts are read again on each pass, so the loop sees the list as it stands after
			// each client's Process call.
			for(int iClient = 0; iClient < m_alClients.Count; iClient++)
			{
				cNew = (Client)m_alClients[iClient];
				cNew.Process();

				// if client has not sent a packet in 20 minutes assume they crashed and drop them
				if((DateTime.Now - cNew.LastKeepAlive).TotalMinutes > 20)
				{
					// The test uses TotalMinutes as a fraction. If the last packet came at 10:00,
					// a call at 10:20:30 gives 20.5 and drops the client, while a call at 10:20:00
					// gives exactly 20 and keeps it.
					cNew.Disconnect();
				}
			}

			// commit any pending changes to disk
			m_DB.FlushContentToDisk();
		}

		/// <summary>
		/// Disconnects each client before stopping the listener, so no new connection is accepted
		/// while the list is being emptied.
		/// </summary>
		public void Stop()
		{
			Client cDisc;
			for(int iClient = 0; iClient < m_alClients.Count; iClient++)
			{
				cDisc = (Client)m_alClients[iClient];
				cDisc.Disconnect();
			}

			m_Listener.Stop();
		}

		/// <summary>
		/// Handler for a client's OnDisconnected event, wired in Process. It removes that client
		/// from the polling list. ArrayList.Remove does nothing if the client is not in the list.
		/// </summary>
		public void ClientDisconnected(Client cClosed)
		{
			m_alClients.Remove(cClosed);
		}

		/// <summary>
		/// Builds an ERROR packet whose body is the message text, for the client to display or log.
		/// </summary>
		private void SendError(Client c, string err)
		{
			Packet pError = new Packet("ERROR");
			pError.Append(err);

			c.Send(pError); 
		}

		/// <summary>
		/// An ACK with an empty body signals success for commands that return no data.
		/// </summary>
		private void SendAck(Client c)
		{
			Packet pAck = new Packet("ACK");

			c.Send(pAck);
		}

		/// <summary>
		/// Disconnects the first connected client logged in as iUserId. Clients that have not
		/// logged in are skipped because their User is null.
		/// </summary>
		public void DisconnectUser(int iUserId)
		{
			foreach(Client c in m_alClients)
			{
				if(c.User != null && c.User.Id == iUserId)
				{
					c.Disconnect();
					// Returning at once means the enumerator is never advanced after Disconnect.
					// It also means a second session of the same user stays connected.
					return;
				}
			}
		}

		/// <summary>
		/// Handles one client packet. It sends PROGRESS with the command name, refreshes the
		/// keepalive time and enforces login. For a known command it decodes the payload in the
		/// order the client wrote it, runs the database work and replies with ACK (sometimes with
		/// data) or ERROR. All replies are written to c. Exceptions roll back the per-request
		/// transaction and are reported as ERROR, unless a client COMMIT replay is in progress.
		/// </summary>
		public void ReceivedRequest(Client c, Packet pRequest)
		{
			// Only the keys are used, as the set of command names that get a payload reader and a
			// database transaction. Names outside the set get "not recognized" without the
			// database being touched.
			System.Collections.Hashtable hashCommand = new System.Collections.Hashtable(102, 0.5f);

			hashCommand.Add("LOGIN", 0);
			hashCommand.Add("DISCONNECT", 1);
			hashCommand.Add("ADDUSER", 2);
			hashCommand.Add("DELETEUSER", 3);
			hashCommand.Add("UPDATEUSER", 4);
			hashCommand.Add("USERS", 5);

			hashCommand.Add("BEGIN", 6);
			hashCommand.Add("COMMIT", 7);
			hashCommand.Add("ROLLBACK", 8);

			hashCommand.Add("RESTOREFILE", 9);
			hashCommand.Add("RESTOREFILES", 10);
			hashCommand.Add("RESTOREPROJECT", 11);
			hashCommand.Add("ARCHIVEDPROJECTS", 12);
			hashCommand.Add("ARCHIVEDFILES", 13);

			hashCommand.Add("ADDPROJECT", 14);
			hashCommand.Add("RENAMEPROJECT", 15);
			hashCommand.Add("ARCHIVEPROJECT", 16);
			hashCommand.Add("PROJECTS", 17);
			hashCommand.Add("ROOTFOLDERS", 18);

			hashCommand.Add("DATEDPROJECTVERSION", 19);
			hashCommand.Add("PROJECTVERSION", 20);
			hashCommand.Add("PROJECTVERSIONS", 21);
			hashCommand.Add("ADDPROJECTVERSION", 22);

			hashCommand.Add("PROJECTINFO", 23);

			hashCommand.Add("LABELSSINCE", 24);

			hashCommand.Add("RENAMEFILE", 25);
			hashCommand.Add("FILEINFO", 26);

			hashCommand.Add("GET", 27);
			hashCommand.Add("GETVERSION", 28);
			hashCommand.Add("GETPRIORVERSION", 29);
			hashCommand.Add("ROLLBACKFILE", 30);
			hashCommand.Add("VERSIONS", 31);

			hashCommand.Add("FILES", 32);
			hashCommand.Add("FINDFILE", 33);
			hashCommand.Add("DEEPFILES", 34);

			hashCommand.Add("ADD", 35);
			hashCommand.Add("ARCHIVE", 36);
			hashCommand.Add("MOVEFILE", 37);
			hashCommand.Add("FORCEFILE", 38);

			hashCommand.Add("CHECKOUT", 39);
			hashCommand.Add("UNCHECKOUT", 40);
			hashCommand.Add("CHECKIN", 41);
			hashCommand.Add("CHECKEDOUT", 42);
			hashCommand.Add("NOTCHECKEDOUT", 43);

			hashCommand.Add("ADDFOLDER", 44);
			hashCommand.Add("SUBFOLDERS", 45);
			hashCommand.Add("FORCEPATH", 46);
			hashCommand.Add("DELETEFOLDER", 47);
			hashCommand.Add("RENAMEFOLDER", 48);
			hashCommand.Add("MOVEFOLDER", 49);

			try
			{
				// Set before anything else so that database progress raised during this request
				// goes to this client.
				m_ProcessingClient = c;

				// let our client know what command we're processing in case the request
				// is something time consuming we can let the client know what we are doing on
				// roundtrips
				SendProgress(c, pRequest.Name);

				// our keepalive resets the timer used to drop clients that crash
				// we update it before and after each command is sent since a command
				// may take a long time.  the only thing that matters here is that if we
				// keep getting packets we shouldn't disconnect.
				c.LastKeepAlive = DateTime.Now;

				// KEEPALIVE is handled before the login check, so even a client that has not
				// logged in can reset its idle timer. It gets only the PROGRESS packet and nothing
				// else.
				if(pRequest.Name == "KEEPALIVE")
				{
					// do nothing
				}
				else if(c.User == null && pRequest.Name  != "LOGIN")
				{
					// Until a LOGIN succeeds and sets c.User, every command except LOGIN is
					// refused. This is why the case bodies below can use c.User.Id without a null
					// check.
					SendError(c, "User not logged in.");
				}
				else if(hashCommand.Contains(pRequest.Name))
				{
					// Payload fields are read in the order the client wrote them. ReadString
					// expects the length-prefixed string form that BinaryWriter produces, decoded
					// as UTF-8. If the payload is short, ReadInt32 throws, and the general catch
					// handler reports the failure.
					System.IO.BinaryReader br = new System.IO.BinaryReader(new System.IO.MemoryStream(pRequest.Data), System.Text.Encoding.UTF8);

					int iId;
					int iUserId;
					int iVersionId;
					int iParentId;
					int iFolderId;
					int iNewFolderId;
					int iFileId;
					int iCount;
					int iProjectId;
					int iAccessLevel;

					string strName;
					string strOldName;
					string strEmail;
					string strPassword;
					string strComment;
					string strDate;
					string strPath;
					string strLabel;
					string strFilename;

					byte [] bData;

					// True for the three commands that manage the client's own transaction. These
					// never get a per-request database transaction, because COMMIT opens and
					// closes its own.
					bool bInTransaction = (pRequest.Name == "BEGIN" || pRequest.Name == "ROLLBACK" || pRequest.Name == "COMMIT");
				
					// make the call act like it is an inner-transaction, but don't touch the open transaction if the caller
					// is beginning, committing or rolling back a client transaction
					if(m_bProcessingClientTransaction == false && bInTransaction == false)
					{
						// Every other command, including read-only ones, is wrapped in a database
						// transaction that is committed after the switch or rolled back by a catch
						// handler.
						m_DB.BeginTransaction();
					}


					switch(pRequest.Name)
					{
						// Lists the caller's files in the project whose checkout test uses "<>",
						// while CHECKEDOUT passes "=". The operator string is the only difference
						// between the two cases.
						case "NOTCHECKEDOUT":
						{
							iProjectId = br.ReadInt32();
							int [] aiFiles = m_DB.GetUserCheckedOutFiles(c.User.Id, iProjectId, "<>");

							Packet pAck = new Packet("ACK");

							// List replies follow one layout: an Int32 count, then the GetBytes
							// record of each item. Every write goes through the writer from Lock,
							// and Unlock is called before Send.
							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(aiFiles.Length);
							for(int i = 0; i < aiFiles.Length; i++)
							{
								// Each id is looked up again for its full metadata. If an id has
								// no file, the call on null throws, and the error goes back
								// through the general catch handler.
								wOut.Write(m_DB.GetFile(aiFiles[i]).GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "CHECKEDOUT":
						{
							iProjectId = br.ReadInt32();
							int [] aiFiles = m_DB.GetUserCheckedOutFiles(c.User.Id, iProjectId, "=");

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(aiFiles.Length);
							for(int i = 0; i < aiFiles.Length; i++)
							{
								wOut.Write(m_DB.GetFile(aiFiles[i]).GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "CHECKIN":
						{
							// The payload is file id, comment, then an Int32 byte count followed
							// by that many bytes of new content.
							iFileId = br.ReadInt32();
							strComment = br.ReadString();
							bData = br.ReadBytes(br.ReadInt32());

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								// Only the user recorded as the file's editor may check in, so an
								// unchecked-out file with EditorId -1 is refused as well.
								if(fmFile.EditorId == c.User.Id)
								{
									m_DB.CheckIn(iFileId, strComment, bData, c.User.Id);
									SendAck(c);
								}
								else
								{
									SendError(c, "You do not currently have the file " + fmFile.Name + " checked out.");
								}
							}
							else
							{
								SendError(c, "Invalid file Id.");
							}
						}
							break;
						case "UNCHECKOUT":
						{
							iFileId = br.ReadInt32();

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								if(fmFile.EditorId == c.User.Id)
								{
									// The checkout is released first. The ACK body is the latest
									// stored content, so the client can restore its copy.
									m_DB.UnCheckOut(iFileId);

									Packet pAck = new Packet("ACK");
									pAck.Data = m_DB.GetLatestVersion(iFileId);

									c.Send(pAck);
								}
								else
								{
									SendError(c, "You do not have file " + fmFile.Name + " checked out.");
								}
							}
							else
							{
								SendError(c, "Invalid file Id.");
							}
						}
							break;
						case "CHECKOUT":
						{
							iFileId = br.ReadInt32();

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								// An EditorId of -1 means nobody holds the file. Only then is it
								// checked out to the caller, and the ACK carries whatever CheckOut
								// returns.
								if(fmFile.EditorId == -1)
								{
									Packet pAck = new Packet("ACK");
									pAck.Append(m_DB.CheckOut(iFileId, c.User.Id));

									c.Send(pAck);
								}
								else
								{
									SendError(c, "File " + fmFile.Name + " is already checked out.");
								}
							}
							else
							{
								SendError(c, "Invalid file Id.");
							}
						}
							break;
						case "FORCEFILE":
						{
							// The payload is project id, a path that includes the file name, then
							// a byte count and the content. ForcePath turns the directory part
							// into a folder id in that project before the name is checked for a
							// clash in that folder.
							iProjectId = br.ReadInt32();
							strOldName = br.ReadString();
							bData = br.ReadBytes(br.ReadInt32());

							if(m_DB.GetProject(iProjectId) != null)
							{
								strFilename = FileUtilities.ExtractFilename(strOldName);
								strPath = FileUtilities.RemoveSlash(FileUtilities.ExtractPath(strOldName));

								iParentId = m_DB.ForcePath(iProjectId, strPath);
								if(m_DB.FileExists(iParentId, strFilename) == false)
								{
									m_DB.AddFile(iParentId, strFilename, bData, c.User.Id);
									SendAck(c);
								}
								else
								{
									SendError(c, "File " + strFilename + " already found in the target folder.");
								}
							}
							else
							{
								SendError(c, "Invalid project Id.");
							}
						}
							break;
						case "MOVEFILE":
						{
							iFileId = br.ReadInt32();
							iFolderId = br.ReadInt32();

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								if(m_DB.FileExists(iFolderId, fmFile.Name) == false)
								{
									// A move is allowed when the file is free or held by the
									// caller, and only after the destination has no file of the
									// same name.
									if(fmFile.EditorId == -1 || fmFile.EditorId == c.User.Id)
									{
										m_DB.MoveFile(iFileId, iFolderId, c.User.Id);
										SendAck(c);
									}
									else
									{
										SendError(c, "Cannot move file another user has checked out.");
									}
								}
								else
								{
									SendError(c, "File " + fmFile.Name + " already found in target folder.");
								}
							}
							else
							{
								SendError(c, "Invalid file id.");
							}
						}
							break;
						case "ARCHIVE":
						{
							iFileId = br.ReadInt32();

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								// Archiving follows the same ownership rule as a move. A free file
								// or one held by the caller can be archived, while one held by
								// another user cannot.
								if(fmFile.EditorId == -1 || fmFile.EditorId == c.User.Id)
								{
									m_DB.ArchiveFile(iFileId, c.User.Id);
									SendAck(c);
								}
								else
								{
									SendError(c, "Cannot archive file another user has checked out.");
								}
							}
							else
							{
								SendError(c, "File does not exist.");
							}
						}
							break;
						case "ADD":
						{
							iFolderId = br.ReadInt32();
							strName = br.ReadString();
							bData = br.ReadBytes(br.ReadInt32());

							// The folder id is not checked here. The add depends only on no file
							// of that name already being in the folder.
							if(m_DB.FileExists(iFolderId, strName) == false)
							{
								m_DB.AddFile(iFolderId, strName, bData, c.User.Id);
								SendAck(c);
							}
							else
							{
								SendError(c, "File " + strName + " already found in the target folder.");
							}
						}
							break;
						case "DEEPFILES":
						{
							iFolderId = br.ReadInt32();

							FolderMetadata fmFolder = m_DB.GetFolder(iFolderId);
							if(fmFolder != null)
							{
								// Unlike FILES, this list comes from GetDeepFiles for the folder
								// instead of GetFiles, and uses the same count-then-records reply.
								System.Collections.ArrayList alFiles = m_DB.GetDeepFiles(iFolderId);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(alFiles.Count);
								foreach(FileMetadata fm in alFiles)
								{
									wOut.Write(fm.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid folder Id.");
							}
						}
							break;
						case "FINDFILE":
						{
							iProjectId = br.ReadInt32();
							strName = br.ReadString();

							// Looks the name up within the project and returns a single record
							// with no count in front of it.
							FileMetadata fmFile = m_DB.FindFile(iProjectId, strName);
							if(fmFile != null)
							{
								Packet pAck = new Packet("ACK");
								pAck.Append(fmFile.GetBytes());
								c.Send(pAck);
							}
							else
							{
								SendError(c, "File not found.");
							}
						}
							break;
						case "FILES":
						{
							iFolderId = br.ReadInt32();

							FolderMetadata fmFolder = m_DB.GetFolder(iFolderId);
							if(fmFolder != null)
							{
								FileMetadata [] afmFiles = m_DB.GetFiles(iFolderId);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(afmFiles.Length);
								foreach(FileMetadata fm in afmFiles)
								{
									wOut.Write(fm.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid folder Id.");
							}
						}
							break;
						case "VERSIONS":
						{
							iFileId = br.ReadInt32();
							iCount = br.ReadInt32();

							// iCount is passed to GetVersions unchanged. The reply count is the
							// actual number of versions returned, which may differ from what was
							// asked for.
							VersionMetadata [] avmVersions = m_DB.GetVersions(iFileId, iCount);

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(avmVersions.Length);
							foreach(VersionMetadata vm in avmVersions)
							{
								wOut.Write(vm.GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "ROLLBACKFILE":
						{
							iVersionId = br.ReadInt32();

							// Checks that the version exists before RollbackToVersion runs under
							// the caller's id, so an unknown id becomes an error instead of a
							// database call.
							if(m_DB.VersionExists(iVersionId))
							{
								m_DB.RollbackToVersion(iVersionId, c.User.Id);
								SendAck(c);
							}
							else
							{
								SendError(c, "File version " + iVersionId.ToString() + " not found.");
							}
						}
							break;
						case "GETPRIORVERSION":
						{
							iVersionId = br.ReadInt32();

							// A null result is the signal that the version has no predecessor, and
							// the client gets an ERROR instead of an empty ACK.
							byte [] abData = m_DB.GetPriorVersion(iVersionId);
							if(abData != null)
							{
								Packet pAck = new Packet("ACK");
								pAck.Append(abData);
								c.Send(pAck);
							}
							else
							{
								SendError(c, "No prior version exists.");
							}
						}
							break;
						case "GETVERSION":
						{
							iVersionId = br.ReadInt32();

							if(m_DB.VersionExists(iVersionId))
							{
								Packet pAck = new Packet("ACK");
								pAck.Append(m_DB.GetVersion(iVersionId));
								c.Send(pAck);
							}
							else
							{
								SendError(c, "File version " + iVersionId.ToString() + " not found.");
							}
						}
							break;
						case "GET":
						{
							iFileId = br.ReadInt32();

							FileMetadata fmFile = m_DB.GetFile(iFileId);
							if(fmFile != null)
							{
								Packet pAck = new Packet("ACK");
								pAck.Append(m_DB.GetLatestVersion(iFileId));
								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid file Id.");
							}
						}
							break;
						case "FILEINFO":
						{
							// The payload is a count followed by that many file ids. The reply is
							// the records in request order with no count prefix, so a request for
							// ids 3 and 7 gets exactly two records back.
							iCount = br.ReadInt32();

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							bool bFail = false;

							for(int i = 0; i < iCount; i++)
							{
								iFileId = br.ReadInt32();

								FileMetadata fmFile = m_DB.GetFile(iFileId);
								if(fmFile != null)
								{
									wOut.Write(fmFile.GetBytes());
								}
								else
								{
									// The first unknown id stops the loop. Only this ERROR is
									// sent, and the records already written are dropped.
									SendError(c, "File not found.");
									bFail = true;
									break;
								}
							}

							// Unlock runs on both paths, so the packet is released even when it is
							// not sent.
							pAck.Unlock();

							if(bFail == false)
							{
								c.Send(pAck);
							}
						}
							break;
						case "RENAMEFILE":
						{
							iFileId = br.ReadInt32();
							strName = br.ReadString();

							FileMetadata fm = m_DB.GetFile(iFileId);
							if(fm != null)
							{
								// The name clash is checked in the file's current folder before
								// the checkout rule. A duplicate name is therefore reported even
								// when another user holds the file.
								if(m_DB.FileExists(fm.FolderId, strName) == false)
								{
									if(fm.EditorId == -1 || fm.EditorId == c.User.Id)
									{
										m_DB.RenameFile(iFileId, strName, c.User.Id);
										SendAck(c);
									}
									else
									{
										SendError(c, "Cannot rename file another user has checked out.");
									}
								}
								else
								{
									SendError(c, "File " + strName + " already found in target folder.");
								}
							}
							else
							{
								SendError(c, "Invalid file Id.");
							}
						}
							break;
						case "LABELSSINCE":
						{
							iProjectId = br.ReadInt32();
							strDate = br.ReadString();

							if(m_DB.ProjectExists(iProjectId))
							{
								// strDate is passed to LabelsSince as text, and each returned
								// label is written as a length-prefixed string after the count.
								string [] sLabels = m_DB.LabelsSince(iProjectId, strDate);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(sLabels.Length);
								for(int i = 0; i < sLabels.Length; i++)
								{
									wOut.Write(sLabels[i]);
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Bad project id.");
							}
						}
							break;
						case "PROJECTINFO":
						{
							iProjectId = br.ReadInt32();

							ProjectMetadata pm = m_DB.GetProject(iProjectId);
							if(pm != null)
							{
								Packet pAck = new Packet("ACK");
								pAck.Append(pm.GetBytes());
								c.Send(pAck);
							}
							else
							{
								SendError(c, "Bad project id.");
							}
						}
							break;
						case "ADDPROJECTVERSION":
						{
							iProjectId = br.ReadInt32();
							strLabel = br.ReadString();

							if(m_DB.ProjectExists(iProjectId))
							{
								// Labelling is refused if any returned file has an editor, the
								// caller included. ARCHIVEPROJECT and DELETEFOLDER tolerate the
								// caller's own checkouts, but this command does not.
								System.Collections.ArrayList alCheckedOut = m_DB.GetProjectCheckedOutFiles(iProjectId, false);
								bool bContinue = true;
								foreach(FileMetadata fm in alCheckedOut)
								{
									if(fm.EditorId != -1)
									{
										bContinue = false;
									}
								}

								if(bContinue)
								{
									m_DB.AddProjectVersion(iProjectId, strLabel, c.User.Id);
									SendAck(c);
								}
								else
								{
									SendError(c, "Cannot label a project version when some files are checked out.");
								}
							}
							else
							{
								SendError(c, "Invalid project id.");
							}
						}
							break;
						case "PROJECTVERSIONS":
						{
							iProjectId = br.ReadInt32();
							iCount = br.ReadInt32();

							if(m_DB.ProjectExists(iProjectId))
							{
								// As with VERSIONS, iCount goes straight to the database, and the
								// reply count reflects what came back.
								ProjectVersionMetadata [] avmVersions = m_DB.GetProjectVersions(iProjectId, iCount);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(avmVersions.Length);
								foreach(ProjectVersionMetadata pvm in avmVersions)
								{
									wOut.Write(pvm.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid project id.");
							}
						}
							break;
						case "PROJECTVERSION":
						{
							iId = br.ReadInt32();

							// The id here is a project version id, not a project id. The reply is
							// the file versions recorded for that label.
							if(m_DB.ProjectVersionExists(iId))
							{
								VersionMetadata [] avmReturn = m_DB.GetProjectVersion(iId);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(avmReturn.Length);
								foreach(VersionMetadata vm in avmReturn)
								{
									wOut.Write(vm.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid project version id.");
							}
						}
							break;
						case "DATEDPROJECTVERSION":
						{
							iProjectId = br.ReadInt32();
							strDate = br.ReadString();

							if(m_DB.ProjectExists(iProjectId))
							{
								// This overload picks the file versions of the project as of the
								// date text supplied by the client.
								VersionMetadata [] avmReturn = m_DB.GetProjectVersion(iProjectId, strDate);

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();

								wOut.Write(avmReturn.Length);
								foreach(VersionMetadata vm in avmReturn)
								{
									wOut.Write(vm.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid project id.");
							}
						}
							break;
						case "ROOTFOLDERS":
						{
							// Needs no payload. Every root folder is returned in one list.
							FolderMetadata [] afmReturn = m_DB.GetRootFolders();

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(afmReturn.Length);
							foreach(FolderMetadata fm in afmReturn)
							{
								wOut.Write(fm.GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "PROJECTS":
						{
							ProjectMetadata [] apmReturn = m_DB.GetProjects();

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(apmReturn.Length);
							foreach(ProjectMetadata pm in apmReturn)
							{
								wOut.Write(pm.GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "ARCHIVEPROJECT":
						{
							iId = br.ReadInt32();

							if(m_DB.GetProject(iId) != null)
							{
								// Gathers the checked-out files under the project's root folder.
								// Archiving fails only if one of them is held by a user other than
								// the caller.
								iFolderId = m_DB.GetProjectRootFolder(iId).Id;
								System.Collections.ArrayList alCheckedOutFiles = m_DB.GetFolderCheckedOutFilesDeep(iFolderId, false);
								bool bSuccess = true;
								foreach(FileMetadata fmFile in alCheckedOutFiles) 
								{
									if(fmFile.EditorId != -1)
									{
										if(fmFile.EditorId != c.User.Id)
										{
											bSuccess = false;
										}
									}
								}

								if(bSuccess)
								{
									m_DB.ArchiveProject(iId, c.User.Id);
									SendAck(c);
								}
								else
								{
									SendError(c, "Cannot archive project that contains files other users have checked out.");
								}
							}
							else
							{
								SendError(c, "Invalid project id.");
							}
						}
							break;
						case "RENAMEPROJECT":
						{
							iId = br.ReadInt32();
							strName = br.ReadString();

							// Only the new name is checked for a clash with an existing project
							// before the rename runs under the caller's id.
							if(m_DB.ProjectExists(strName) == false)
							{
								m_DB.RenameProject(iId, strName, c.User.Id);
								SendAck(c);
							}
							else
							{
								SendError(c, "Project " + strName + " already exists.");
							}
						}
							break;
						case "ADDPROJECT":
						{
							strName = br.ReadString();

							if(m_DB.ProjectExists(strName) == false)
							{
								m_DB.AddProject(strName, c.User.Id);

								Packet pAck = new Packet("ACK");
								// The new project's id is found again by name after the insert and
								// sent as the ACK body.
								pAck.Append(m_DB.GetProjectId(strName));
								c.Send(pAck);
							}
							else
							{
								SendError(c, "Project " + strName + " already exists.");
							}
						}
							break;
						case "ARCHIVEDFILES":
						{
							//Retrieve list of archived files
							FileArchiveMetadata [] fileArchiveMetadata = m_DB.GetArchivedFiles();

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(fileArchiveMetadata.Length);
							foreach (FileArchiveMetadata fam in fileArchiveMetadata)
							{
								wOut.Write(fam.GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "ARCHIVEDPROJECTS":
						{
							//Retrieve list of archived projects
							ProjectArchiveMetadata [] projectArchiveMetadata = m_DB.GetArchivedProjects();

							Packet pAck = new Packet("ACK");

							System.IO.BinaryWriter wOut = pAck.Lock();

							wOut.Write(projectArchiveMetadata.Length);
							foreach (ProjectArchiveMetadata pam in projectArchiveMetadata)
							{
								wOut.Write(pam.GetBytes());
							}

							pAck.Unlock();

							c.Send(pAck);
						}
							break;
						case "RESTOREPROJECT":
						{
							iId = br.ReadInt32();

							ProjectArchiveMetadata projectArchiveMetadata = m_DB.GetArchivedProject(iId);

							if(projectArchiveMetadata != null)
							{
								// The archived project's stored name must not be in use by a live
								// project, because a restore would otherwise create a second
								// project with that name.
								if (m_DB.ProjectExists(projectArchiveMetadata.Name) == false)
								{
									m_DB.RestoreProject(iId, c.User.Id);

									SendAck(c);
								}
								else
								{
									SendError(c, "A project with that name already exists.");
								}
							}
							else
							{
								SendError(c, "This project has not been archived.");
							}
						}
							break;
						case "RESTOREFILES":
						{
							iCount = br.ReadInt32();

							// The payload is a count followed by archived file ids, and the files
							// are restored one at a time. Any bad id or name clash sends an ERROR
							// and throws RollbackException, so the request's transaction undoes
							// restores already done in the loop.
							for(int i = 0; i < iCount; ++i)
							{
								iId = br.ReadInt32();

								FileArchiveMetadata fileArchiveMetadata = m_DB.GetArchivedFile(iId);

								if(fileArchiveMetadata != null)
								{
									//Get unix path from full path
									strPath = FileUtilities.RemoveSlash(FileUtilities.ExtractPath(fileArchiveMetadata.FullPath));

									//Retrieve folder path from full path & project id & traverse the folder 
									iParentId = m_DB.ForcePath(fileArchiveMetadata.ProjectId, strPath);

									if (m_DB.FileExists(iParentId, fileArchiveMetadata.Name) == false)
									{
										m_DB.RestoreFile(iId, c.User.Id);
									}
									else
									{
										// The ERROR is sent before the throw because the
										// RollbackException handler only rolls back and sends
										// nothing to the client.
										SendError(c, "A file with that name already exists there.");

										//Rollback so we don't partially restore the set of files
										throw new RollbackException();
									}
								}
								else
								{
									SendError(c, "Invalid archived file id.");

									//Rollback so we don't partially restore the set of files
									throw new RollbackException();
								}
							}
							//Send ack if we got this far
							SendAck(c);
						}
							break;
						case "RESTOREFILE":
						{
							iId = br.ReadInt32();

							FileArchiveMetadata fileArchiveMetadata = m_DB.GetArchivedFile(iId);

							if(fileArchiveMetadata != null)
							{
								//Get unix path from full path
                                strPath = FileUtilities.RemoveSlash(FileUtilities.ExtractPath(fileArchiveMetadata.FullPath)); 
								
								//Retrieve folder path from full path & project id & traverse the folder 
								iParentId = m_DB.ForcePath(fileArchiveMetadata.ProjectId, strPath);
                                
								if (m_DB.FileExists(iParentId, fileArchiveMetadata.Name) == false)
								{
									// The file is restored into the folder given by ForcePath for
									// its original path. A name clash there is refused with an
									// ERROR instead of a thrown rollback.
									m_DB.RestoreFile(iId, c.User.Id);

									SendAck(c);
								}
								else
								{
									SendError(c, "A file with that name already exists there.");
								}
							}
							else
							{
								SendError(c, "Invalid archived file id.");
							}
						}
							break;
						case "LOGIN":
						{
							strName = br.ReadString();
							strPassword = br.ReadString();

							// GetUserId returns -1 when the name and password do not match. On
							// success the user record is stored on the client, which opens every
							// other command to it, and is echoed in the ACK.
							int iSrvId = m_DB.GetUserId(strName, strPassword);
							if(iSrvId != -1)
							{
								SybeLix.Metadata.UserMetadata um = m_DB.GetUser(iSrvId);
								c.User = um;

								Packet pAck = new Packet("ACK");

								pAck.Append(um.GetBytes());

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Login information not recognized.");
							}
						}
							break;
						case "DISCONNECT":
						{
							// No reply is sent. The connection is closed while the request is
							// still being handled, and the per-request transaction is still
							// committed afterwards.
							c.Disconnect();
						}
							break;
						case "ADDUSER":
						{
							strName = br.ReadString();
							strEmail = br.ReadString();
							iAccessLevel = br.ReadInt32();

							// A nonzero Administrator value marks an administrator. The four
							// user-management commands all check it before doing any work.
							if(c.User.Administrator != 0)
							{
								if(strName != "")
								{
									m_DB.AddUser(strName, strEmail, iAccessLevel);
									SendAck(c);
								}
								else
								{
									SendError(c, "New user login cannot be empty.");
								}
							}
							else
							{
								SendError(c, "Access denied.  User information available only to administrators.");
							}
						}
							break;
						case "DELETEUSER":
						{
							iUserId = br.ReadInt32();

							if(c.User.Administrator != 0)
							{
								// An administrator cannot delete their own account. Any other user
								// is deleted first and then that user's connected session is
								// closed through DisconnectUser.
								if(c.User.Id != iUserId)
								{
									m_DB.DeleteUser(iUserId);
									DisconnectUser(iUserId);
									SendAck(c);
								}
								else
								{
									SendError(c, "You cannot delete yourself.");

                                }
							}
							else
							{
								SendError(c, "Access denied.  User information available only to administrators.");
							}
						}
							break;
						case "UPDATEUSER":
						{
							iUserId = br.ReadInt32();
							strName = br.ReadString();
							strEmail = br.ReadString();
							iAccessLevel = br.ReadInt32();

							if(c.User.Administrator != 0)
							{
								if(strName != "")
								{
									m_DB.UpdateUser(iUserId, strName, strEmail, iAccessLevel);
									SendAck(c);
								}
								else
								{
									SendError(c, "User login cannot be blank.");
								}
							}
							else
							{
								SendError(c, "Access denied.  User information available only to administrators.");
							}
						}
							break;
						case "USERS":
						{
							if(c.User.Administrator != 0)
							{
								SybeLix.Metadata.UserMetadata [] umRetVal = m_DB.GetUsers();

								Packet pAck = new Packet("ACK");

								System.IO.BinaryWriter wOut = pAck.Lock();
							
								wOut.Write(umRetVal.Length);
								foreach(SybeLix.Metadata.UserMetadata um in umRetVal)
								{
									wOut.Write(um.GetBytes());
								}

								pAck.Unlock();

								c.Send(pAck);
							}
							else
							{
								SendError(c, "Access denied.  User information available only to administrators.");
							}
						}
							break;
						case "BEGIN":
						{
							// A client may hold only one open transaction at a time, so a second
							// BEGIN is refused.
							if(c.InTransaction == false)
							{
								c.BeginTransaction();
								SendAck(c);
							}
							else
							{
								SendError(c, "This user already has a transaction in progress.");
							}
						}
							break;				
						case "ROLLBACK":
						{
							if(c.InTransaction)
							{
								// The ACK goes out before the client's pending work is discarded
								// with RollbackTransaction.
								SendAck(c);
								c.RollbackTransaction();
							}
							else
							{
								SendError(c, "This user does not have a transaction in progress.");
							}
						}
							break;				
						case "COMMIT":
						{
							if(c.InTransaction)
							{
								// we aren't in the middle of another client transaction,
								// so we can begin our own transaction
								m_DB.BeginTransaction();

								// we don't want clients attempting to rollback
								// our transaction
								m_bProcessingClientTransaction = true;

								// the ACK and the operations' answers are held until the
								// operations are committed: a failure answers with an error alone
								c.HoldAnswers();
								// This ACK is held with the answers, so it reaches the client only
								// when ReleaseAnswers is called.
								SendAck(c);

								// replay the client's queued operations
								string strFailure = null;
								try
								{
									// The client replays its queued operations first. The database
									// transaction is committed only if the whole replay finishes
									// without an exception.
									c.CommitTransaction();
									m_DB.CommitTransaction();
								}
								catch(Exception ex)
								{
									// rollback the client's changes
									m_DB.RollbackTransaction();
									strFailure = ex.Message;
								}

								// The flag is cleared on both paths before answers are released,
								// so later requests go back to per-request transactions.
								m_bProcessingClientTransaction = false;

								// On success the held ACK and answers are sent. On failure they
								// are not sent, and the error below is the only answer.
								c.ReleaseAnswers(strFailure == null);
								if(strFailure != null)
								{
									SendError(c, "The transaction was rolled back: " + strFailure);
								}
							}
							else
							{
								SendError(c, "This user does not have a transaction in progress.");
							}
						}
							break;
						case "ADDFOLDER":
						{
							iProjectId = br.ReadInt32();
							iParentId = br.ReadInt32();
							strName = br.ReadString();

							if(m_DB.GetProject(iProjectId) != null)
							{
								// A parent id of -1 is accepted without lookup and stands for the
								// project's top level. Any other id must name an existing folder.
								if(iParentId == -1 || m_DB.GetFolder(iParentId) != null)
								{
									if(m_DB.FolderExists(iProjectId, iParentId, strName) == false)
									{
										m_DB.AddFolder(iProjectId, iParentId, strName);
										SendAck(c);
									}
									else
									{
										SendError(c, "Subfolder " + strName + " already found in target folder.");
									}
								}
								else
								{
									SendError(c, "Invalid parent folder Id.");
								}
							}
							else
							{
								SendError(c, "Invalid project Id.");
							}
						}
							break;
						case "SUBFOLDERS":
						{
							iProjectId = br.ReadInt32();
							iParentId = br.ReadInt32();

							if(m_DB.GetProject(iProjectId) != null)
							{
								if(iParentId == -1 || m_DB.GetFolder(iParentId) != null)
								{
									Packet pAck = new Packet("ACK");

									FolderMetadata [] afmReturn = m_DB.GetSubfolders(iProjectId, iParentId);

									System.IO.BinaryWriter wOut = pAck.Lock();

									wOut.Write(afmReturn.Length);
									foreach(FolderMetadata fm in afmReturn)
									{
										wOut.Write(fm.GetBytes());
									}

									pAck.Unlock();

									c.Send(pAck);
								}
								else
								{
									SendError(c, "Invalid parent folder Id.");
								}
							}
							else
							{
								SendError(c, "Invalid project Id.");
							}
						}
							break;
						case "FORCEPATH":
						{
							iProjectId = br.ReadInt32();
							strPath = br.ReadString();

							if(m_DB.GetProject(iProjectId) != null)
							{
								// ForcePath is given the path text unchanged, and the folder id it
								// returns is sent back as the ACK body.
								iFolderId = m_DB.ForcePath(iProjectId, strPath);

								Packet pAck = new Packet("ACK");
								pAck.Append(iFolderId);
								c.Send(pAck);
							}
							else
							{
								SendError(c, "Invalid project Id.");
							}
						}
							break;
						case "DELETEFOLDER":
						{
							iProjectId = br.ReadInt32();
							iFolderId = br.ReadInt32();

							if(m_DB.GetProject(iProjectId) != null)
							{
								if(m_DB.GetFolder(iFolderId) != null)
								{
									System.Collections.ArrayList alCheckedOutFiles = m_DB.GetFolderCheckedOutFilesDeep(iFolderId, false);
									bool bSuccess = true;
									foreach(FileMetadata fmFile in alCheckedOutFiles)
									{
										// Files held by the caller do not block the delete, but
										// any file held by another user anywhere below the folder
										// does.
										if(fmFile.EditorId != -1 && fmFile.EditorId != c.User.Id)
										{
											bSuccess = false;
										}
									}

									if(bSuccess)
									{
										m_DB.DeleteFolder(iProjectId, iFolderId, c.User.Id);
										SendAck(c);
									}
									else
									{
										SendError(c, "Cannot delete folder containing files other users have checked out.");
									}
								}
								else
								{
									SendError(c, "Invalid folder Id.");
								}
							}
							else
							{
								SendError(c, "Invalid project Id.");
							}
						}
							break;
						case "RENAMEFOLDER":
						{
							iFolderId = br.ReadInt32();
							strName = br.ReadString();

							FolderMetadata fmFolder = m_DB.GetFolder(iFolderId);
							if(fmFolder != null)
							{
								// The name clash is tested among the folder's siblings before the
								// blank-name check. A blank name is refused either way.
								if(m_DB.FolderExists(fmFolder.ProjectId, fmFolder.ParentId, strName) == false)
								{
									if(strName != "")
									{
										m_DB.RenameFolder(iFolderId, strName, c.User.Id);
										SendAck(c);
									}
									else
									{
										SendError(c, "Folders cannot have blank names.");
									}
								}
								else
								{
									SendError(c, "Subfolder " + strName + " already exists in this folder.");
								}
							}
							else
							{
								SendError(c, "Invalid folder id");
							}
						}
							break;
						case "MOVEFOLDER":
						{
							iFolderId = br.ReadInt32();
							iNewFolderId = br.ReadInt32();

							FolderMetadata fmFolder = m_DB.GetFolder(iFolderId);
							if(fmFolder != null)
							{
								FolderMetadata fmNewParent = m_DB.GetFolder(iNewFolderId);
								if(fmNewParent != null)
								{
									// The destination must be an existing folder in the same
									// project and must not already hold a folder with this
									// folder's name.
									if(fmFolder.ProjectId == fmNewParent.ProjectId)
									{
										if(m_DB.FolderExists(fmFolder.ProjectId, iNewFolderId, fmFolder.Name) == false)
										{
											m_DB.MoveFolder(iFolderId, iNewFolderId, c.User.Id);
											SendAck(c);
										}
										else
										{
											SendError(c, "A folder with that name already exists there.");
										}
									}
									else
									{
										SendError(c, "Cannot move folder into another project.");
									}
								}
								else
								{
									SendError(c, "Invalid new parent id.");
								}
							}
							else
							{
								SendError(c, "Invalid folder id.");
							}
						}
							break;
						default:
						{
							SendError(c, "Command " + pRequest.Name + " not recognized.");
						}
							break;
					}

					// Closing the reader also closes the MemoryStream over the payload. An
					// exception in a case skips this line.
					br.Close();
				
					// gracefully close out our transaction (since the
					// client commit is a different kind of transaction
					// we don't want to commit it)
					if(m_bProcessingClientTransaction == false && bInTransaction == false)
					{
						// Commits the transaction opened before the switch, including for requests
						// that ended with an ERROR but did not throw.
						m_DB.CommitTransaction();
					}
				}
				else
				{
					// Reached for names that are neither KEEPALIVE nor in the command table. No
					// reader or transaction was created.
					SendError(c, "Command " + pRequest.Name + " not recognized.");
				}			
			}
			catch(RollbackException exRB)
			{
				// some exception occurred while processing the request
				// check if we are in a transaction and roll it back
				if(m_DB.InTransaction)
				{
					// During a COMMIT replay the exception goes up to the COMMIT handler, which
					// rolls back the whole replay. Otherwise only this request's transaction is
					// undone, and the ERROR was already sent where the exception was thrown.
					if(m_bProcessingClientTransaction)
					{
						throw exRB;
					}
					else
					{
						m_DB.RollbackTransaction();
					}
				}
			}
			catch(Exception ex)
			{
				// some exception occurred while processing the request
				// check if we are in a transaction and roll it back
				if(m_DB.InTransaction)
				{
					// The same split as for RollbackException: a replay failure propagates so the
					// commit fails as a whole, and any other failure rolls back just this request.
					if(m_bProcessingClientTransaction)
					{
						throw ex;
					}
					else
					{
						m_DB.RollbackTransaction();
					}
				}

				// the client is answered with the failure, unless its connection is what failed
				if(c.Connected)
				{
					SendError(c, ex.Message);
				}
			}
		}

		/// <summary>
		/// Wraps a status string in a PROGRESS packet. This carries both the command name at the
		/// start of each request and the database's progress text.
		/// </summary>
		void SendProgress(Client c, string strProgress)
		{
			Packet pProgress = new Packet("PROGRESS");
			pProgress.Append(strProgress);

			c.Send(pProgress); 
		}

		/// <summary>
		/// Handler for the database's OnProgress event, attached in Start. It forwards the text to
		/// the client whose request is being handled.
		/// </summary>
		private void m_DB_OnProgress(string strProgress)
		{
			SendProgress(m_ProcessingClient, strProgress);
		}
	}
}
