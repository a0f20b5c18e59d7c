/*
 * Drives the client side of file, folder and project operations against a source-control server
 * through a Client connection, with a Settings object supplying project bindings and user choices.
 * Server paths become working-copy paths through LocalPath and PathWithin. Content moves to and
 * from disk in compressed form through FileUtilities. The read-only attribute marks local files
 * the user does not hold checked out. Many operations ask the user first, show a server refusal in
 * a message box and still return true, and turn a caught exception into OnUngracefullyDisconnected
 * with a false result, while folder-wide operations send file ids in batches of 20 and hand back
 * failed paths through a ref array.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using SybeLix.Client.Forms;
using SybeLix.Metadata;
using SybeLix.Security;
using SybeLix.Server;

using ICSharpCode.SharpZipLib.Zip;

namespace SybeLix.Client
{
	/// <summary>
	/// Handler shape for the notifications below that carry no data; subscribers run synchronously
	/// inside the operation that raises them.
	/// </summary>
	public delegate void ClientUtilitiesEvent();
	/// <summary>
	/// Handler shape for notifications about one file; used by OnFileArchived.
	/// </summary>
	public delegate void ClientUtilitiesFileEvent(FileMetadata fm);

	public class ClientUtilities
	{
		/// <summary>
		/// Raised by ConnectAndLogin right after Connect returns and before Login is tried, so it
		/// fires even when the login is then refused.
		/// </summary>
		public event ClientUtilitiesEvent OnConnected = null;

		/// <summary>
		/// Raised by ConnectAndLogin after each Disconnect call: once before reconnecting and again
		/// when the login is refused.
		/// </summary>
		public event ClientUtilitiesEvent OnDisconnected = null;

		/// <summary>
		/// Raised from the catch blocks of the operations below; whatever exception occurred inside
		/// the guarded code, including a local path or binding error, is reported only through this
		/// event and the exception itself is not passed on.
		/// </summary>
		public event ClientUtilitiesEvent OnUngracefullyDisconnected = null;

		/// <summary>
		/// Raised by DeleteFolder after the server accepts the deletion and before the folder's
		/// local files are made writable.
		/// </summary>
		public event ClientUtilitiesEvent OnFolderDeleted = null;

		/// <summary>
		/// Raised by ArchiveFile with the archived file's record after the server accepts and its
		/// local copy has been made writable.
		/// </summary>
		public event ClientUtilitiesFileEvent OnFileArchived = null;

		/// <summary>
		/// Raised by AskRollbackToVersion after a successful rollback and the local refresh offer;
		/// it is not raised when that refresh ends in an exception.
		/// </summary>
		public event ClientUtilitiesEvent OnVersionAdded = null;
		
		/// <summary>
		/// Holds no per-call state beyond the events and the trial counter; the Settings and Client
		/// to act on are passed into each method.
		/// </summary>
		public ClientUtilities()
		{
		}

		/// <summary>
		/// Trial counter built from its own new Settings instance, not from the Settings passed to
		/// the methods. Most public operations call IncrementNag on it first, so one user action
		/// can count more than once, as AskRollbackToVersion does by also calling AskGetVersion.
		/// </summary>
		TrialSecurity m_Security = new TrialSecurity(new Settings());

		/// <summary>
		/// Replaces the working copy of one file with the server's latest content while keeping its
		/// read-only state. An existing file keeps its current attribute; a file that did not exist
		/// locally ends up read-only. A server refusal is shown and still yields true, and only an
		/// exception inside the try yields false.
		/// </summary>
		public bool GetLatestVersion(FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			// LocalPath is called before the try, so an unbound project throws to the caller
			// instead of raising OnUngracefullyDisconnected.
			string sLocal = LocalPath(fm.ProjectId, fm.FullPath, s, c);
			// Read before anything is written so the attribute can be restored at the end.
			bool bReadonly;
			if (File.Exists(sLocal))
				bReadonly = FileUtilities.GetReadonly(sLocal);
			else
				bReadonly = true;
			try
			{
				byte[] bytes = null;
				if (c.GetLatestVersion(fm.Id, ref bytes))
				{
					// The attribute is cleared first because the write goes over the existing
					// file.
					if (File.Exists(sLocal))
						FileUtilities.SetReadonly(sLocal, false);
					// Creates any missing parent folders so a file new to this working copy can be
					// written.
					FileUtilities.ForceDirectoryPath(sLocal);
					FileUtilities.WriteCompressedContentToDisk(bytes, sLocal);
					// Restores the attribute read earlier, so a writable checked-out file stays
					// writable and an untouched read-only one stays locked.
					FileUtilities.SetReadonly(sLocal, bReadonly);
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
				return true;
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Checks a file out on the server, then makes the local copy writable whether or not the
		/// server content is written over it. With bOverwriteLocal false, a file that does not
		/// exist locally stays absent. Here LocalPath is inside the try, so an unbound project
		/// raises OnUngracefullyDisconnected and returns false.
		/// </summary>
		public bool CheckOut(FileMetadata fm, bool bOverwriteLocal, Settings s, Client c)
		{
			m_Security.IncrementNag();
			int projectId = fm.ProjectId;
			byte[] bytes = null;
			try
			{
				if (c.CheckOut(fm.Id, ref bytes))
				{
					string strFilename = LocalPath(projectId, fm.FullPath, s, c);
					if (File.Exists(strFilename))
						FileUtilities.SetReadonly(strFilename, false);
					if (bOverwriteLocal)
					{
						FileUtilities.ForceDirectoryPath(strFilename);
						FileUtilities.WriteCompressedContentToDisk(bytes, strFilename);
					}
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
				return true;
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Sends the compressed local content with the label and, on acceptance, marks the local
		/// file read-only to show it is no longer checked out. A missing local file stops before
		/// any server call and still returns true, as does a server refusal.
		/// </summary>
		public bool CheckIn(FileMetadata fm, string strLabel, Settings s, Client c)
		{
			m_Security.IncrementNag();
			int projectId = fm.ProjectId;

			try
			{
				string strFilename = LocalPath(projectId, fm.FullPath, s, c);
				if (!File.Exists(strFilename))
				{
					MessageBox.Show("Local file " + strFilename + " does not exist.", "SYMENIA Client");
				}
				else
				{
					byte[] bytes = FileUtilities.CompressedContent(strFilename);
					if (c.CheckIn(fm.Id, strLabel, bytes))
					{
						FileUtilities.SetReadonly(strFilename, true);
					}
					else
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				return true;
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Releases the checkout on the server, which returns content in bytes; that content
		/// replaces the local file only when bOverwriteLocal is set.
		/// </summary>
		public bool UnCheckOut(FileMetadata fm, bool bOverwriteLocal, Settings s, Client c)
		{
			m_Security.IncrementNag();
			try
			{
				byte[] bytes = null;
				if (c.UnCheckOut(fm.Id, ref bytes))
				{
					string strFilename = LocalPath(fm.ProjectId, fm.FullPath, s, c);
					if (bOverwriteLocal)
					{
						if (File.Exists(strFilename))
							FileUtilities.SetReadonly(strFilename, false);
						FileUtilities.ForceDirectoryPath(strFilename);
						FileUtilities.WriteCompressedContentToDisk(bytes, strFilename);
					}
					// Runs after the optional write, so a freshly written file is locked as well;
					// a file that never existed locally is skipped.
					if (File.Exists(strFilename))
						FileUtilities.SetReadonly(strFilename, true);
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
				return true;
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Picks the background for a file row: white when nobody edits it (EditorId -1), one tint
		/// when the current user holds it and another when a different user does. A missing local
		/// copy overrides all of these with red, even for a file the user has checked out.
		/// LocalPath is called outside any try, so an unbound project throws to the caller.
		/// </summary>
		public System.Drawing.Color FileColor(FileMetadata f, ProjectMetadata p, Settings s, Client c)
		{
			Color clrFill = Color.White;
			if (f.EditorId != -1)
			{
				if (f.EditorId == c.User.Id)
					clrFill = Color.FromArgb(230, 255, 230);
				else
					clrFill = Color.FromArgb(255, 230, 230);
			}
			string strLocal = LocalPath(p.Id, f.FullPath, s, c);
			if (!File.Exists(strLocal))
			{
				clrFill = Color.Red;
			}
			return clrFill;		
		}

		/// <summary>
		/// Looks up the binding for this server and project in Settings and appends the server path
		/// to the binding's folder through PathWithin. Throws when no binding exists or when the
		/// path would leave that folder.
		/// </summary>
		public string LocalPath(int iProjectId, string strPath, Settings s, Client c)
		{
			ProjectBinding pb = s.GetProjectBinding(c.Server, iProjectId);
			if (pb == null) throw new Exception("Project is not bound locally.");
			return PathWithin(pb.LocalPath, strPath);
		}

		/// <summary>
		/// Joins base and relative by plain concatenation, so the base must end with a separator or
		/// the relative path must start with one, and rejects results that resolve outside the
		/// base. Example: base C:\work\ with ..\other\a.txt resolves to C:\other\a.txt, which does
		/// not start with C:\work\, so it throws; sub\a.txt gives C:\work\sub\a.txt and passes. The
		/// unresolved concatenation is returned, not the full path.
		/// </summary>
		private static string PathWithin(string strBase, string strRelative)
		{
			string strPath = strBase + strRelative;
			// An empty or null base is measured against the current directory.
			string strRoot = Path.GetFullPath(String.IsNullOrEmpty(strBase) ? "." : strBase);
			// The trailing separator keeps a sibling such as C:\work2 from passing as inside
			// C:\work; the prefix test below ignores case.
			if (!strRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
				strRoot += Path.DirectorySeparatorChar;
			string strFull = Path.GetFullPath(strPath);
			if (!strFull.StartsWith(strRoot, StringComparison.OrdinalIgnoreCase))
				throw new Exception("Path " + strRelative + " lies outside the local folder.");
			return strPath;
		}
		
		/// <summary>
		/// Overload that takes project and path from the file record.
		/// </summary>
		public string LocalPath(FileMetadata fm, Settings s, Client c)
		{
			return LocalPath(fm.ProjectId, fm.FullPath, s, c);
		}

		/// <summary>
		/// Any answer other than Yes returns true without contacting the server; the counter is
		/// incremented here and again in ArchiveFile.
		/// </summary>
		public bool AskArchiveFile(FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			if (frmMessageBox.Show("Would you like to archive the file " + fm.Name + "?", "SYMENIA Client", "MBFileArchive", s) != DialogResult.Yes) return true;

			return ArchiveFile(fm, s, c);
		}

		/// <summary>
		/// Archives the file on the server, then makes its local copy writable and raises
		/// OnFileArchived with the same record. A refusal is shown and returns true; an exception,
		/// including an unbound project from LocalPath, returns false.
		/// </summary>
		public bool ArchiveFile(FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			try
			{
				if (c.ArchiveFile(fm.Id))
				{
					string sLocal = LocalPath(fm.ProjectId, fm.FullPath, s, c);
					if (File.Exists(sLocal))
						FileUtilities.SetReadonly(sLocal, false);
					if (OnFileArchived != null)
						OnFileArchived(fm);
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Creates a server project from a local folder. The dialog gathers the name, folder,
		/// filters and schema; the project is then added on the server, all matching files are read
		/// into memory and uploaded in batches of 20, and only then is the local binding saved. A
		/// passed name locks the name field, and a schema id other than -1 presets the schema.
		/// Cancel, a server refusal or any exception returns false.
		/// </summary>
		public bool NewArbitraryProject(Settings s, Client c, string strProjectName, string strProjectPath, int iSchemaId, ref string[] aFailedFiles)
		{
			m_Security.IncrementNag();
			frmNewProject f = new frmNewProject(s);
			f.LocalPath = strProjectPath;
			f.ProjectName = strProjectName;
			if (strProjectName != "") f.ReadonlyName = true;
			if (iSchemaId != -1) f.SchemaId = iSchemaId;
			if (f.ShowDialog() == DialogResult.OK)
			{
				int iProjectId = -1;
				try
				{
					if (!c.AddProject(f.ProjectName, ref iProjectId))
					{
						MessageBox.Show("Server error: " + c.ServerError, "SYMENIA Client");
						return false;
					}
				}
				catch (Exception ex1)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}

				frmProgress frm = new frmProgress();
				frm.ProgressText = "Finding files to add to project...";
				frm.Show();
				frm.Update();

				// ExcludePath comes from Settings; the list holds FileInfo objects, as the cast in
				// the loop requires.
				ArrayList aFiles = FileUtilities.FindFilesDeep(f.LocalPath, f.Filters, s["ExcludePath"]);
				string[] aPaths = new string[aFiles.Count];
				byte[][] aBytes = new byte[aFiles.Count][];

				System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(f.LocalPath);
				// The normalized full name is used to cut each file's path down to a
				// project-relative one.
				string dLocalPath = di.FullName;

				Hashtable htErrors = new Hashtable();

				int i;
				for (i = 0; i < aFiles.Count; i++)
				{
					FileInfo fi = (FileInfo)aFiles[i];
					frm.ProgressText = "Caching " + fi.FullName;
					frm.Update();
					aPaths[i] = fi.FullName.Substring(dLocalPath.Length).Replace('/', '\\');
					try
					{
						aBytes[i] = FileUtilities.CompressedContent(fi.FullName);
					}
					catch (Exception ex2)
					{
						htErrors[fi.FullName] = "File could not be read: " + ex2.Message + ".  Empty file added to project.";
					}
				}
				try
				{
					// Each call passes the whole arrays with a start index and a count of 20, and
					// results and ServerErrors are read at the absolute index j. Example: 45 files
					// give calls at 0, 20 and 40, and the last call's results are read at indexes
					// 40 to 44.
					for (i = 0; i < aFiles.Count; i += 20)
					{
						frm.ProgressText = "Uploading (" + i + " of " + aFiles.Count + ")";
						frm.Update();
						bool[] b = c.AddFiles(iProjectId, -1, aPaths, aBytes, i, 20, true);
						for (int j = i; j < i + 20 && j < aFiles.Count; j++)
							if (!b[j])
								htErrors[aPaths[j]] = "Server rejected file: " + c.ServerErrors[j];
					}
					// Keys are local full names for read failures and relative paths for server
					// rejections, in no fixed order; a file that failed both ways appears once
					// under each form.
					aFailedFiles = new string[htErrors.Count];
					int k = 0;
					foreach (string sKey in htErrors.Keys)
					{
						aFailedFiles[k++] = sKey;
					}
					// The binding is saved only after every batch has been sent without an
					// exception.
					s.AddProjectBinding(c.Server, iProjectId, f.SchemaId, f.LocalPath);
				}
				catch 
				{
					frm.Close();
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}

				frm.Close();
				
				return true;
			}
			return false;
		}

		/// <summary>
		/// Overload with no preset schema.
		/// </summary>
		public bool NewArbitraryProject(Settings s, Client c, string strProjectName, string strProjectPath, ref string[] aFailedFiles)
		{
			return NewArbitraryProject(s, c, strProjectName, strProjectPath, -1, ref aFailedFiles);
		}

		/// <summary>
		/// Overload with empty name and folder, so both are entered in the dialog and the name
		/// stays editable.
		/// </summary>
		public bool NewArbitraryProject(Settings s, Client c, ref string[] aFailedFiles)
		{
			return NewArbitraryProject(s, c, "", "", ref aFailedFiles);
		}

		/// <summary>
		/// Tells the user the project has no local binding and asks for one, suggesting the
		/// DefaultBindingDir setting with the project name appended by plain concatenation. Returns
		/// true only when a binding was saved, so callers can stop on false.
		/// </summary>
		public bool BindUnboundProject(ProjectMetadata project, Settings s, Client c)
		{
			m_Security.IncrementNag();
			MessageBox.Show("You have not yet bound the project '" + project.Name + "' to local data.  Please do so now.", "SYMENIA Client");
			frmProjectBinding frm = new frmProjectBinding(s);
			frm.LocalPath = s["DefaultBindingDir"] + project.Name;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				s.AddProjectBinding(c.Server, project.Id, frm.SchemaId, frm.LocalPath);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Opens the binding dialog on the current schema and folder and, on OK, updates the
		/// existing binding by its id; true means OK was pressed and the update made.
		/// </summary>
		public bool RebindProject(ProjectMetadata project, Settings s, Client c)
		{
			m_Security.IncrementNag();
			ProjectBinding pb = s.GetProjectBinding(c.Server, project.Id);
			frmProjectBinding frm = new frmProjectBinding(s);
			frm.SchemaId = pb.SchemaId;
			frm.LocalPath = pb.LocalPath;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				s.UpdateProjectBinding(pb.Id, frm.SchemaId, frm.LocalPath);
				return true;
			}
			return false;
		}

		/// <summary>
		/// After the server accepts the rollback, offers through AskGetVersion to overwrite the
		/// local file with the rolled-back version, then raises OnVersionAdded. Declining that
		/// offer still raises the event; only an exception inside AskGetVersion returns false
		/// before it, and that method has already raised OnUngracefullyDisconnected. Declining the
		/// rollback itself returns true without any server call.
		/// </summary>
		public bool AskRollbackToVersion(VersionMetadata vm, FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
            if (frmMessageBox.Show("Are you sure you want to roll this file back to the selected version?", "SYMENIA Client", "MBFileRollback", s) != DialogResult.Yes) return true;
			try
			{
				if (c.RollbackToVersion(vm.Id))
				{
					if (!AskGetVersion(vm, fm, s, c))
						return false;
					if (OnVersionAdded != null)
						OnVersionAdded();
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Overwrites the working copy with one stored version while keeping the file's read-only
		/// attribute as it was. Declining returns true. The destination passes through PathWithin,
		/// so a path that leaves the bound folder throws into the catch and returns false.
		/// </summary>
		public bool AskGetVersion(VersionMetadata vm, FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
            if (frmMessageBox.Show("Would you like to overwrite your local version of this file with the selected version?", "SYMENIA Client", "MBFileGetVersionOverwrite", s) != DialogResult.Yes) return true;
			try
			{
				byte[] b = null;
				if (c.GetVersion(vm.Id, ref b))
				{
					ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
					string strDestinationPath = PathWithin(pb.LocalPath, fm.FullPath);
					FileUtilities.WriteCompressedContentToDiskRetainingReadonlyAttribute(b, strDestinationPath);
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
			}
			catch (Exception ex2)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Lists a folder's files, passing true as the flag to GetFolderFiles. There are three
		/// outcomes: the files, an empty array when the server refuses, or null after an exception,
		/// in which case OnUngracefullyDisconnected has already been raised. Callers test for null
		/// and return false.
		/// </summary>
		public FileMetadata[] AllDerivativeFiles(int iFolderId, Client c)
		{
			m_Security.IncrementNag();
			FileMetadata[] fm = null;
			try
			{
				if (!c.GetFolderFiles(iFolderId, true, ref fm))
					fm = new FileMetadata[0];
			}
			catch (Exception ex2)
			{
				fm = null;
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
			}
			return fm;
		}

		/// <summary>
		/// A folder with ParentId -1 is a project root and is refused before any server call. After
		/// confirmation and server deletion, OnFolderDeleted is raised first, then the folder's
		/// files are listed and each existing local copy is made writable. A null list returns
		/// false; a refusal or a declined confirmation returns true.
		/// </summary>
		public bool DeleteFolder(FolderMetadata f, ProjectMetadata p, Settings s, Client c)
		{
			m_Security.IncrementNag();
			if (f.ParentId == -1)
			{
				MessageBox.Show("Project root folders cannot be deleted.", "SYMENIA Client");
			}
			else
			{
				if (frmMessageBox.Show("Are you sure you want to delete the selected folder?  All files contained in it will be archived.", "SYMENIA Client", Constants.MBFolderArchive, s) == DialogResult.Yes)
				{
					try
					{
						if (c.DeleteFolder(p.Id, f.Id))
						{
							if (OnFolderDeleted != null)
								OnFolderDeleted();
							FileMetadata[] fm = AllDerivativeFiles(f.Id, c);
							if (fm == null) return false;
							foreach (FileMetadata fmx in fm)
							{
								string sLocal = LocalPath(p.Id, fmx.FullPath, s, c);
								if (File.Exists(sLocal))
									FileUtilities.SetReadonly(sLocal, false);
							}
						}
						else
						{
							MessageBox.Show(c.ServerError, "SYMENIA Client");
						}
					}
					catch (Exception ex2)
					{
						if (OnUngracefullyDisconnected != null)
							OnUngracefullyDisconnected();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Reconnects from scratch: the current connection is dropped and OnDisconnected raised
		/// before connecting to the server named in the dialog on the ServerPort setting. Returns
		/// true only when Login succeeds. A refused login disconnects again, and cancelling the
		/// dialog returns false without touching the connection.
		/// </summary>
		public bool ConnectAndLogin(Settings s, Client c)
		{
			m_Security.IncrementNag();
			frmLogin frm = new frmLogin(s);
			frm.ShowDialog();
			if (frm.DialogResult == DialogResult.OK)
			{
				try
				{
					c.Disconnect();
					if (OnDisconnected != null)
						OnDisconnected();
					// Int32.Parse throws on a non-numeric ServerPort, which lands in the catch and
					// raises OnUngracefullyDisconnected.
					c.Connect(frm.Server, Int32.Parse(s["ServerPort"]));
					if (OnConnected != null)
						OnConnected();
					if (c.Login(frm.Login, frm.Password))
						return true;
					else
					{
						MessageBox.Show("Server error: " + c.ServerError, "SYMENIA Client");
						c.Disconnect();
						if (OnDisconnected != null)
							OnDisconnected();
						return false;
					}
				}
				catch (Exception ex1)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks out, in batches of 20, the folder's files that the current user does not already
		/// hold. Each accepted file's local copy is made writable and, if the user chose overwrite,
		/// the server content is written over it. The overwrite question comes before the list is
		/// fetched. aFailedFiles starts empty so it is valid on every return and ends with the
		/// server paths of refused files.
		/// </summary>
		public bool CheckOutFolder(FolderMetadata fm, ref string[] aFailedFiles, Settings s, Client c)
		{
			m_Security.IncrementNag();
			aFailedFiles = new string[0];
			
			frmProgress frm = new frmProgress();
			try
			{
				bool bOverwriteLocal = frmMessageBox.Show("Do you wish to overwrite your local files with the latest versions from source control?", "SYMENIA Client", "MBFolderCheckOutOverwrite", s) == DialogResult.Yes;
				ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
				frm.Text = "Checking out folder " + fm.Name;
				frm.ProgressText = "Getting file list";
				frm.Show();
				frm.Update();
				FileMetadata[] aFiles = null;
				if (c.GetCurrentUserNotCheckedOutFiles(fm.Id, ref aFiles))
				{
					int[] aFileIds = new int[aFiles.Length];
					int i;
					for (i = 0; i < aFiles.Length; i++)
					{
						aFileIds[i] = aFiles[i].Id;
					}
					byte[][] aRetBytes = null;
					ArrayList alFailedFiles = new ArrayList();
					for (int j = 0; j < aFiles.Length; j += 20)
					{
						frm.ProgressText = "Checking out (" + j + " of " + aFiles.Length + ")";
						frm.Update();
						// aRetBytes is filled by the call and indexed, like b, by absolute
						// position k across the whole list.
						bool[] b = c.CheckOutFiles(aFileIds, ref aRetBytes, j, 20);
						for (int k = j; k < j + 20 && k < aFiles.Length; k++)
						{
							if (b[k])
							{
								string sLocalPath = PathWithin(pb.LocalPath, aFiles[k].FullPath);
								if (File.Exists(sLocalPath))
									FileUtilities.SetReadonly(sLocalPath, false);
								if (bOverwriteLocal)
								{
									FileUtilities.ForceDirectoryPath(sLocalPath);
									FileUtilities.WriteCompressedContentToDisk(aRetBytes[k], sLocalPath);
								}
							}
							else
							{
								alFailedFiles.Add(aFiles[k].FullPath);
							}
						}
					}
					aFailedFiles = new string[alFailedFiles.Count];
					for (int k = 0; k < alFailedFiles.Count; k++)
					{
						aFailedFiles[k] = (string)alFailedFiles[k];
					}
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
				frm.Close();
				return true;
			}
			catch
			{
				frm.Close();
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// File contents are cached before any upload, so an unreadable local file throws here
		/// (its progress window closed first) and is not reported as a disconnect. This method does
		/// not increment the nag counter; its callers do that.
		/// </summary>
		public bool CheckInFiles(ProjectBinding pb, FileMetadata[] aFiles, string strLabel, ref string[] aFailedFiles, Settings s, Client c)
		{
			// Works in two passes: every file is read and compressed first, then ids, label and
			// contents go to the server in batches of 20, and each accepted file's local copy is
			// made read-only.
			frmProgress frm = new frmProgress();
			frm.Text = "Checking in files";
			frm.ProgressText = "Getting file list";
			frm.Show();
			frm.Update();
			int[] aFileIds = new int[aFiles.Length];
			byte[][] aBytes = new byte[aFiles.Length][];
			int i;
			for (i = 0; i < aFiles.Length; i++)
			{
				aFileIds[i] = aFiles[i].Id;
				try
				{
					// The read path comes from the pb argument, while the read-only step after
					// upload looks the binding up again through LocalPath and Settings.
					aBytes[i] = FileUtilities.CompressedContent(PathWithin(pb.LocalPath, aFiles[i].FullPath));
				}
				catch
				{
					frm.Close();
					throw;
				}
				frm.ProgressText = "Caching file " + aFiles[i].FullPath;
				frm.Update();
			}
			ArrayList alFailedFiles = new ArrayList();
			for (int j = 0; j < aFiles.Length; j += 20)
			{
				frm.ProgressText = "Checking in (" + j + " of " + aFiles.Length + ")";
				frm.Update();
				try
				{
					// Each batch is sent as the full arrays with start j and count 20. An
					// exception in any batch closes the window and returns false, leaving
					// aFailedFiles as the caller set it, while files of earlier batches have
					// already been made read-only locally.
					bool[] b = c.CheckInFiles(aFileIds, strLabel, aBytes, j, 20);
					for (int k = j; k < j + 20 && k < aFiles.Length; k++)
					{
						if (b[k])
						{
							string strLocal = LocalPath(aFiles[k].ProjectId, aFiles[k].FullPath, s, c);
							FileUtilities.SetReadonly(strLocal, true);
						}
						else
						{
							alFailedFiles.Add(aFiles[k].FullPath);
						}
					}
				}
				catch
				{
					frm.Close();
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			aFailedFiles = new string[alFailedFiles.Count];
			for (int j = 0; j < alFailedFiles.Count; j++)
			{
				aFailedFiles[j] = (string)alFailedFiles[j];
			}
			frm.Close();
			return true;
		}

		/// <summary>
		/// Asks for a label, then checks in the files the current user holds in the folder through
		/// CheckInFiles. Its own progress window is closed first because CheckInFiles opens
		/// another. Cancelling the label returns true with an empty aFailedFiles.
		/// </summary>
		public bool CheckInFolder(FolderMetadata fm, ref string[] aFailedFiles, Settings s, Client c)
		{
			m_Security.IncrementNag();
			frmProgress frm = new frmProgress();
			aFailedFiles = new string[0];
			try
			{
				ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
				frmSimpleTextEntry frm2 = new frmSimpleTextEntry();
				frm2.Caption = "SYMENIA Client";
				frm2.Label = "Label this version:";
				frm2.Value = "";
				if (frm2.ShowDialog() == DialogResult.OK)
				{
					frm.Text = "Checking in folder " + fm.Name;
					frm.ProgressText = "Getting file list";
					frm.Show();
					frm.Update();
					FileMetadata[] aFiles = null;
					if (c.GetCurrentUserCheckedOutFiles(fm.Id, ref aFiles))
					{
						frm.Close();
						CheckInFiles(pb, aFiles, frm2.Value, ref aFailedFiles, s, c);
					}
					else
					{
						frm.Close();
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				return true;
			}
			catch
			{
				// The window may already be closed when the exception comes from CheckInFiles,
				// hence the Visible test.
				if (frm.Visible) frm.Close();
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Refreshes every file under the folder as listed by AllDerivativeFiles, not only those
		/// checked out, in batches of 20, keeping each file's read-only attribute. Declining the
		/// overwrite question returns true before any server call; a null list returns false.
		/// </summary>
		public bool GetLatestVersionFolder(FolderMetadata fm, ref string[] aFailedFiles, Settings s, Client c)
		{
			m_Security.IncrementNag();
			aFailedFiles = new string[0];
			if (frmMessageBox.Show("Do you wish to overwrite your local files with the latest versions from source control?", "SYMENIA Client", "MBFolderGetLatestOverwrite", s) != DialogResult.Yes)
			{
				return true;
			}
			frmProgress frm = new frmProgress();
			try
			{
				ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
				frm.Text = "Getting folder " + fm.Name;
				frm.ProgressText = "Getting file list";
				frm.Show();
				frm.Update();
				FileMetadata[] aFiles = AllDerivativeFiles(fm.Id, c);
				if (aFiles == null)
				{
					frm.Close();
					return false;
				}
				int[] aFileIds = new int[aFiles.Length];
				int i;
				for (i = 0; i < aFiles.Length; i++)
				{
					aFileIds[i] = aFiles[i].Id;
				}
				byte[][] aBytes = null; 
				ArrayList alFailedFiles = new ArrayList();
				for (int j = 0; j < aFiles.Length; j += 20)
				{
					frm.ProgressText = "Getting latest version (" + j + " of " + aFiles.Length + ")";
					frm.Update();
					bool[] b = c.GetLatestVersionFiles(aFileIds, ref aBytes, j, 20);
					for (int k = j; k < j + 20 && k < aFiles.Length; k++)
					{
						if (b[k])
						{
							string strLocalPath = LocalPath(aFiles[k].ProjectId, aFiles[k].FullPath, s, c);
							FileUtilities.ForceDirectoryPath(strLocalPath);
							FileUtilities.WriteCompressedContentToDiskRetainingReadonlyAttribute(aBytes[k], strLocalPath);
						}
						else
						{
							alFailedFiles.Add(aFiles[k].FullPath);
						}
					}
				}
				aFailedFiles = new string[alFailedFiles.Count];
				for (int k = 0; k < alFailedFiles.Count; k++)
				{
					aFailedFiles[k] = (string)alFailedFiles[k];
				}
				frm.Close();
				return true;
			}
			catch
			{
				frm.Close();
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Releases, in batches of 20, all files the current user holds in the folder. With
		/// overwrite chosen, the server content replaces each local copy, and every existing local
		/// copy ends read-only. Refused files are returned by server path.
		/// </summary>
		public bool UnCheckOutFolder(FolderMetadata fm, ref string[] aFailedFiles, Settings s, Client c)
		{
			m_Security.IncrementNag();
			aFailedFiles = new string[0];
			
			frmProgress frm = new frmProgress();
			try
			{
				bool bOverwriteLocal = frmMessageBox.Show("Do you wish to overwrite your local files with the latest versions from source control?", "SYMENIA Client", "MBFolderUnCheckOutOverwrite", s) == DialogResult.Yes;
				ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
				frm.Text = "Un-Checking out folder " + fm.Name;
				frm.ProgressText = "Getting file list";
				frm.Show();
				frm.Update();
				FileMetadata[] aFiles = null;
				if (c.GetCurrentUserCheckedOutFiles(fm.Id, ref aFiles))
				{
					int[] aFileIds = new int[aFiles.Length];
					int i;
					for (i = 0; i < aFiles.Length; i++)
					{
						aFileIds[i] = aFiles[i].Id;
					}
					byte[][] aRetBytes = null;
					ArrayList alFailedFiles = new ArrayList();
					for (int j = 0; j < aFiles.Length; j += 20)
					{
						frm.ProgressText = "Un-Checking out (" + j + " of " + aFiles.Length + ")";
						frm.Update();
						bool[] b = c.UnCheckOutFiles(aFileIds, ref aRetBytes, j, 20);
						for (int k = j; k < j + 20 && k < aFiles.Length; k++)
						{
							if (b[k])
							{
								string strLocalPath = LocalPath(aFiles[k].ProjectId, aFiles[k].FullPath, s, c);
								if (bOverwriteLocal)
								{
									if (File.Exists(strLocalPath)) FileUtilities.SetReadonly(strLocalPath, false);
									FileUtilities.ForceDirectoryPath(strLocalPath);
									FileUtilities.WriteCompressedContentToDisk(aRetBytes[k], strLocalPath);
								}
								if (File.Exists(strLocalPath)) FileUtilities.SetReadonly(strLocalPath, true);
							}
							else
							{
								alFailedFiles.Add(aFiles[k].FullPath);
							}
						}
					}
					aFailedFiles = new string[alFailedFiles.Count];
					for (int k = 0; k < alFailedFiles.Count; k++)
					{
						aFailedFiles[k] = (string)alFailedFiles[k];
					}
				}
				else
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
				}
				frm.Close();
				return true;
			}
			catch
			{
				frm.Close();
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
		}

		/// <summary>
		/// Lets the user pick files and adds them to the folder on the server under their bare file
		/// names, so any subfolder structure of the picked files is not kept. The dialog starts in
		/// the folder's mapped local directory and filters by the binding's schema.
		/// </summary>
		public bool AddArbitraryFilesToFolder(FolderMetadata fm, ref string[] aFailedFiles, Settings s, Client c)
		{
			m_Security.IncrementNag();
			aFailedFiles = new string[0];
			ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
			Schema sche = s.GetSchema(pb.SchemaId);
			OpenFileDialog oFD = new OpenFileDialog();
			oFD.Multiselect = true;
			oFD.Title = "Add files";
			oFD.Filter = sche.DelimitedFilterString();
			oFD.InitialDirectory = pb.LocalPath + fm.FullPath;
			if (oFD.ShowDialog() == DialogResult.OK && oFD.FileNames.Length > 0)
			{
				FileInfo fi = new FileInfo(oFD.FileNames[0]);
				// Compares the first picked file's directory with the mapped one after
				// uppercasing, turning / into \ and ensuring a trailing slash; the first file
				// stands for all, since a multiselect file dialog returns files from one folder.
				if (FileUtilities.SlashEnd(fi.Directory.FullName.Replace('/', '\\').ToUpper()) != FileUtilities.SlashEnd(oFD.InitialDirectory.Replace('/', '\\').ToUpper()))
				{
					// Only an explicit No stops here; the method then returns true without
					// uploading.
					if (frmMessageBox.Show("WARNING: You are adding files to a source-control folder that is mapped to " + oFD.InitialDirectory + ", not " + fi.Directory.FullName + ".  Would you like to continue?", "SYMENIA Client", "MBAddOOBFile", s) == DialogResult.No)
						return true;
				}
				byte[][] aData = new byte[oFD.FileNames.Length][];
				string[] aNames = new string[oFD.FileNames.Length];
				ArrayList alFailedFiles = new ArrayList();
				for (int i = 0; i < oFD.FileNames.Length; i++)
				{
					FileInfo fi2 = new FileInfo(oFD.FileNames[i]);
					aNames[i] = fi2.Name;
					try
					{
						aData[i] = FileUtilities.CompressedContent(oFD.FileNames[i]);
					}
					catch
					{
						// An unreadable file is still sent, as an empty array, and listed as
						// failed; if the server also rejects it, its name appears twice in
						// aFailedFiles.
						alFailedFiles.Add(aNames[i]);
						aData[i] = new byte[0];
					}
				}
				try
				{
					// All files go in one call, starting at 0 with the full count, rather than in
					// batches of 20.
					bool[] b = c.AddFiles(fm.ProjectId, fm.Id, aNames, aData, 0, oFD.FileNames.Length, false);
					for (int i = 0; i < b.Length; i++)
					{
						if (!b[i]) alFailedFiles.Add(aNames[i]);
					}
					aFailedFiles = new string[alFailedFiles.Count];
					for (int i = 0; i < alFailedFiles.Count; i++)
					{
						aFailedFiles[i] = (string)alFailedFiles[i];
					}
				}
				catch
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the chosen server version to temp.txt beside the executable and launches the
		/// compare tool named by the CompareCommand setting against the working copy. An unbound
		/// project is reported and returns true, as does a refusal; an exception while resolving
		/// the path or fetching returns false.
		/// </summary>
		public bool ShowDifferencesWithLocal(FileMetadata fm, VersionMetadata vm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
			if (pb == null)
			{
				MessageBox.Show("Project is not bound to local data.", "SYMENIA Client");
				return true;
			}
			string strLocalFile;
			string strSymeniaFilename = FileUtilities.SlashEnd(Application.StartupPath) + "temp.txt";
			byte[] bytes = null;
			try
			{
				strLocalFile = PathWithin(pb.LocalPath, fm.FullPath);
				if (!c.GetVersion(vm.Id, ref bytes))
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
					return true;
				}
			}
			catch (Exception ex1)
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
			try
			{
				FileUtilities.WriteCompressedContentToDisk(bytes, strSymeniaFilename);
				// CompareArguments is a format string over four values: {0} the temp file, {1} the
				// local file, {2} the caption Source Control, and {3} the local path again where
				// the other compare methods put a second caption.
				object[] args = new object[4] { strSymeniaFilename, strLocalFile, "Source Control", strLocalFile };
				// Just always show first file as readonly.
				System.Diagnostics.Process.Start(s["CompareCommand"], s["CompareFirstReadonly"] + " " + string.Format(s["CompareArguments"], args));
			}
			catch (Exception ex2)
			{
				// A launch failure is shown but not treated as a disconnect, and the method still
				// returns true.
				MessageBox.Show("Could not launch diff utility:" + Environment.NewLine + ex2.Message);
			}
			return true;
		}

		/// <summary>
		/// Compares a version with the one before it: the selected version goes to temp1.txt and
		/// the prior one to temp2.txt, both beside the executable. Both read-only flags from
		/// Settings precede the formatted arguments. The bytes buffer is reused for the second
		/// fetch, and a refusal at either step is shown and returns true.
		/// </summary>
		public bool ShowChanges(FileMetadata fm, VersionMetadata vm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			string strFile1 = FileUtilities.SlashEnd(Application.StartupPath) + "temp1.txt";
			string strFile2 = FileUtilities.SlashEnd(Application.StartupPath) + "temp2.txt";

			byte[] bytes = null;
			try
			{
				if (!c.GetVersion(vm.Id, ref bytes))
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
					return true;
				}
				FileUtilities.WriteCompressedContentToDisk(bytes, strFile1);

				if (!c.GetPriorVersion(vm.Id, ref bytes))
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
					return true;
				}
				FileUtilities.WriteCompressedContentToDisk(bytes, strFile2);
			}
			catch
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
			// {0} and {1} are the two temp files, {2} and {3} their captions.
			object[] args = new object[4] { strFile1, strFile2, "Selected Version", "Prior Version" };
			try
			{
				System.Diagnostics.Process.Start(s["CompareCommand"], s["CompareFirstReadonly"] + " " + s["CompareSecondReadonly"] + " " + string.Format(s["CompareArguments"], args));
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Could not launch diff utility:" + Environment.NewLine + ex2.Message);
			}
			return true;
		}

		/// <summary>
		/// Same flow as ShowChanges, with the file's latest server version in temp2.txt instead of
		/// the prior version.
		/// </summary>
		public bool ShowDifferencesWithLatest(FileMetadata fm, VersionMetadata vm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			string strFile1 = FileUtilities.SlashEnd(Application.StartupPath) + "temp1.txt";
			string strFile2 = FileUtilities.SlashEnd(Application.StartupPath) + "temp2.txt";

			byte[] bytes = null;
			try
			{
				if (!c.GetVersion(vm.Id, ref bytes))
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
					return true;
				}
				FileUtilities.WriteCompressedContentToDisk(bytes, strFile1);

				if (!c.GetLatestVersion(fm.Id, ref bytes))
				{
					MessageBox.Show(c.ServerError, "SYMENIA Client");
					return true;
				}
				FileUtilities.WriteCompressedContentToDisk(bytes, strFile2);
			}
			catch
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
				return false;
			}
			object[] args = new object[4] { strFile1, strFile2, "Selected Version", "Latest Version" };
			try
			{
				System.Diagnostics.Process.Start(s["CompareCommand"], s["CompareFirstReadonly"] + " " + s["CompareSecondReadonly"] + " " + string.Format(s["CompareArguments"], args));
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Could not launch diff utility:" + Environment.NewLine + ex2.Message);
			}
			return true;
		}

		/// <summary>
		/// Asks for a name, with ForceEntry set on the dialog, and adds it on the server as a child
		/// of f in f's project. A refusal or cancel returns true.
		/// </summary>
		public bool NewFolder(FolderMetadata f, Client c)
		{
			m_Security.IncrementNag();
			frmSimpleTextEntry frm = new frmSimpleTextEntry();
			frm.Caption = "SYMENIA Client";
			frm.Label = "Folder name:";
			frm.Value = "";
			frm.ForceEntry = true;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (!c.AddFolder(f.ProjectId, f.Id, frm.Value))
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				catch (Exception ex4)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Labels the project's current state on the server with the entered text; an empty label
		/// is passed on as it is.
		/// </summary>
		public bool AddProjectVersion(ProjectMetadata pm, Client c)
		{
			m_Security.IncrementNag();
			frmSimpleTextEntry frm = new frmSimpleTextEntry();
			frm.Caption = "SYMENIA Client";
			frm.Label = "Label this version:";
			frm.Value = "";
			if (frm.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (!c.AddProjectVersion(pm.Id, frm.Value))
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				catch (Exception ex5)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Exports the project as it stood at a chosen time into a folder the user picks, not into
		/// the bound working copy. The server lists one version per file, and each is fetched and
		/// written under the target folder. A single refused fetch is shown and the loop goes on
		/// with the next file.
		/// </summary>
		public bool GetProjectVersionAtTime(ProjectMetadata pm, Client c)
		{
			m_Security.IncrementNag();
			frmSelectDateTime frm = new frmSelectDateTime();
			frm.Caption = "SYMENIA Client";
			frm.Label = "Get the project's state at time:";
			if (frm.ShowDialog() == DialogResult.OK)
			{
				FolderBrowserDialog fo = new FolderBrowserDialog();
				fo.Description = "Select target folder";
				if (fo.ShowDialog() == DialogResult.OK)
				{
					string strTargetDir = FileUtilities.SlashEnd(fo.SelectedPath);
					frmProgress frm2 = new frmProgress();
					// The caption shows frm.Value formatted, while the server receives
					// frm.Timestamp.
					frm2.ProgressText = "Getting project version at " + frm.Value.ToString("MM/dd/yyyy hh:mm:ss tt") + " file list";
					frm2.Show();
					frm2.Update();
					try
					{
						VersionMetadata[] aVersions = null;
						if (c.GetProjectVersionAtTime(pm.Id, frm.Timestamp, ref aVersions))
						{
							foreach (VersionMetadata vm in aVersions)
							{
								frm2.ProgressText = "Getting file " + vm.FullPath;
								frm2.Show();
								frm2.Update();
								// PathWithin keeps each written file inside the chosen folder;
								// ExtractPath gives its directory so missing folders are created
								// first.
								string strLocalPath = PathWithin(strTargetDir, vm.FullPath);
								FileUtilities.ForceDirectoryPath(FileUtilities.ExtractPath(strLocalPath));
								byte[] bytes = null;
								if (c.GetVersion(vm.Id, ref bytes))
								{
									FileUtilities.WriteCompressedContentToDisk(bytes, strLocalPath);
								}
								else
								{
									MessageBox.Show(c.ServerError, "SYMENIA Client");
								}
							}
						}
						else
						{
							MessageBox.Show(c.ServerError, "SYMENIA Client");
						}
						frm2.Close();
					}
					catch
					{
						frm2.Close();
						if (OnUngracefullyDisconnected != null)
							OnUngracefullyDisconnected();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same export as GetProjectVersionAtTime, for the file versions recorded under a labelled
		/// project version.
		/// </summary>
		public bool GetProjectVersion(ProjectVersionMetadata pvm, Client c)
		{
			m_Security.IncrementNag();
			FolderBrowserDialog fo = new FolderBrowserDialog();
			fo.Description = "Select target folder";
			if (fo.ShowDialog() == DialogResult.OK)
			{
				string strTargetDir = FileUtilities.SlashEnd(fo.SelectedPath);
				frmProgress frm2 = new frmProgress();
				frm2.ProgressText = "Getting project version " + pvm.Label + " file list";
				frm2.Show();
				frm2.Update();
				try
				{
					VersionMetadata[] aVersions = null;
					if (c.GetProjectVersion(pvm.Id, ref aVersions))
					{
						foreach (VersionMetadata vm in aVersions)
						{
							frm2.ProgressText = "Getting file " + vm.FullPath;
							frm2.Show();
							frm2.Update();
							string strLocalPath = PathWithin(strTargetDir, vm.FullPath);
							FileUtilities.ForceDirectoryPath(FileUtilities.ExtractPath(strLocalPath));
							byte[] bytes = null;
							if (c.GetVersion(vm.Id, ref bytes))
							{
								FileUtilities.WriteCompressedContentToDisk(bytes, strLocalPath);
							}
							else
							{
								MessageBox.Show(c.ServerError, "SYMENIA Client");
							}
						}
					}
					else
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
					frm2.Close();
				}
				catch
				{
					frm2.Close();
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		public bool RenameProject(ProjectMetadata pm, Client c, ref string strNewName)
		{
			// Set first so the caller gets the unchanged name on cancel, blank entry, refusal or
			// exception; it takes the new name only when the server accepts, and only an exception
			// returns false.
			strNewName = pm.Name;
			m_Security.IncrementNag();
			frmSimpleTextEntry frm = new frmSimpleTextEntry();
			frm.Caption = "SYMENIA Client";
			frm.Label = "New name:";
			frm.Value = pm.Name;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (frm.Value == "")
				{
					MessageBox.Show("Projects cannot have blank names.", "SYMENIA Client");
					return true;
				}
				try
				{
					if (c.RenameProject(pm.Id, frm.Value))
					{
						strNewName = frm.Value;
					}
					else
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				catch (Exception ex4)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same flow as RenameProject for a folder, without handing the new name back.
		/// </summary>
		public bool RenameFolder(FolderMetadata fm, Client c)
		{
			m_Security.IncrementNag();
			frmSimpleTextEntry frm = new frmSimpleTextEntry();
			frm.Caption = "SYMENIA Client";
			frm.Label = "New name:";
			frm.Value = fm.Name;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (frm.Value == "")
				{
					MessageBox.Show("Folders cannot have blank names.", "SYMENIA Client");
					return true;
				}
				try
				{
					if (!c.RenameFolder(fm.Id, frm.Value))
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				catch (Exception ex4)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// After confirmation and server archiving, lists every file under the project's root
		/// folder and makes each existing local copy writable. A null list returns false.
		/// </summary>
		public bool AskArchiveProject(ProjectMetadata p, Settings s, Client c)
		{
			m_Security.IncrementNag();
            if (frmMessageBox.Show("Are you sure you want to archive the selected project?", "SYMENIA Client", "MBProjectArchive", s) == DialogResult.Yes)
			{
				try
				{
					if (c.ArchiveProject(p.Id))
					{
						FileMetadata[] fm = AllDerivativeFiles(p.RootFolderId, c);
						if (fm == null) return false;
						foreach (FileMetadata fmx in fm)
						{
							string sLocal = LocalPath(p.Id, fmx.FullPath, s, c);
							if (File.Exists(sLocal))
								FileUtilities.SetReadonly(sLocal, false);
						}
					}
					else
					{
						MessageBox.Show(c.ServerError, "SYMENIA Client");
					}
				}
				catch (Exception ex2)
				{
					if (OnUngracefullyDisconnected != null)
						OnUngracefullyDisconnected();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the latest content as text: the compressed bytes are unzipped in memory and read
		/// by a StreamReader, which honours a byte order mark and otherwise reads UTF-8. A refusal
		/// throws with the server message, and nothing is caught here, so callers handle refusals
		/// and connection errors alike.
		/// </summary>
		public string LatestVersionText(FileMetadata fm, Client c)
		{
			m_Security.IncrementNag();
			byte[] bytes = null;
			string strResult;
			if (c.GetLatestVersion(fm.Id, ref bytes))
			{
				byte[] unzipped = ZipUtilities.Unzip(bytes);
				StreamReader sr = new StreamReader(new MemoryStream(unzipped));
				strResult = sr.ReadToEnd();
				sr.Close();
			}
			else
			{
				throw new Exception(c.ServerError);
			}
			return strResult;
		}

		/// <summary>
		/// Same as LatestVersionText for one stored version, without touching the trial counter.
		/// </summary>
		public string VersionText(VersionMetadata vm, Client c)
		{
			byte[] bytes = null;
			string strResult;
			if (c.GetVersion(vm.Id, ref bytes))
			{
				byte[] unzipped = ZipUtilities.Unzip(bytes);
				StreamReader sr = new StreamReader(new MemoryStream(unzipped));
				strResult = sr.ReadToEnd();
				sr.Close();
			}
			else
			{
				throw new Exception(c.ServerError);
			}
			return strResult;
		}

		/// <summary>
		/// Finds a writable spot for a temporary copy named after the file in a temp folder beside
		/// the executable, deleting any earlier copy there. When a copy cannot be removed, the
		/// folder gains one more underscore each time, so ...\temp\a.txt becomes ...\temp_\a.txt,
		/// then ...\temp__\a.txt, until a path with no existing file is found.
		/// </summary>
		private string GetLocalTempPath(FileMetadata fm)
		{
			// PathWithin stops a file name containing .. from leaving the temp folder.
			string strTempLoc = PathWithin(FileUtilities.SlashEnd(Application.StartupPath) + @"temp\", fm.Name);
			FileUtilities.ForceDirectoryPath(strTempLoc);
			while (File.Exists(strTempLoc))
			{
				try
				{
					// The read-only flag set when a copy was last opened must be cleared before
					// File.Delete can remove it.
					FileUtilities.SetReadonly(strTempLoc, false);
					File.Delete(strTempLoc);
				}
				catch
				{
					// The file could not be removed.  Choose another temp path.
					strTempLoc = strTempLoc.Replace((FileUtilities.SlashEnd(Application.StartupPath) + "temp"), (FileUtilities.SlashEnd(Application.StartupPath) + "temp_"));
					FileUtilities.ForceDirectoryPath(strTempLoc);
				}
			}
			return strTempLoc;
		}

		private string GetLocalTempPath(VersionMetadata vm)
		{
			// Wraps the file name taken from the version path in a FileMetadata so the overload
			// above can use its Name.
			return GetLocalTempPath(new FileMetadata(0, 0, FileUtilities.ExtractFilename(vm.FullPath), 0, "", "", "", 0));
		}

		/// <summary>
		/// Opens a file according to the ViewFile setting. ReadonlyApp opens a read-only temp copy
		/// in the default application, ReadonlySYMENIA shows the latest server text in a read-only
		/// window, and WriteableApp opens the working copy itself in its default application. Any
		/// other value does nothing. Exceptions outside the inner launch handlers, including a
		/// refusal thrown as an exception, raise OnUngracefullyDisconnected.
		/// </summary>
		public void DoubleClickedFile(FileMetadata fm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			try
			{
				switch (s["ViewFile"])
				{
					case "ReadonlyApp":
						string strTempLoc = GetLocalTempPath(fm);
						// The content is written as stored, so that a binary file opens unchanged.
						// The view counts once more for the trial reminder, as through
						// LatestVersionText in the other view.
						m_Security.IncrementNag();
						byte[] bytes = null;
						if (!c.GetLatestVersion(fm.Id, ref bytes))
							throw new Exception(c.ServerError);
						FileUtilities.WriteCompressedContentToDisk(bytes, strTempLoc);
						FileUtilities.SetReadonly(strTempLoc, true);
						try
						{
							System.Diagnostics.Process.Start(strTempLoc);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Could not start default application:" + Environment.NewLine + ex.Message);
						}
						break;
					case "ReadonlySYMENIA":
						frmTextField frm = new frmTextField();
						frm.Caption = fm.FullPath + " (Latest server version)";
						frm.Value = LatestVersionText(fm, c);
						frm.WordWrap = false;
						frm.Readonly = true;
						frm.TextFont = new Font("Courier New", 10.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
						frm.Persist(s, "ContentTextForm");
						frm.Show();
						break;
					case "WriteableApp":
						ProjectBinding pb = s.GetProjectBinding(c.Server, fm.ProjectId);
						try
						{
							// Opens the bound working copy directly, so any edits go to the real
							// file rather than a temp copy.
							System.Diagnostics.Process.Start(PathWithin(pb.LocalPath, fm.FullPath));
						}
						catch (Exception ex)
						{
							MessageBox.Show("Could not start default application:" + Environment.NewLine + ex.Message);
						}
						break;
				}
			}
			catch
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
			}
		}

		/// <summary>
		/// Opens one stored version according to the ViewVersion setting: App opens a read-only
		/// temp copy in the default application, and SYMENIA shows its text in a read-only window.
		/// Any other value does nothing.
		/// </summary>
		public void DoubleClickedVersion(VersionMetadata vm, Settings s, Client c)
		{
			m_Security.IncrementNag();
			try
			{
				switch (s["ViewVersion"])
				{
					case "App":
						string strTempLoc = GetLocalTempPath(vm);
						// The content is written as stored, so that a binary file opens unchanged.
						byte[] bytes = null;
						if (!c.GetVersion(vm.Id, ref bytes))
							throw new Exception(c.ServerError);
						FileUtilities.WriteCompressedContentToDisk(bytes, strTempLoc);
						FileUtilities.SetReadonly(strTempLoc, true);
						try
						{
							System.Diagnostics.Process.Start(strTempLoc);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Could not start default application:" + Environment.NewLine + ex.Message);
						}
						break;
					case "SYMENIA":
						frmTextField frm = new frmTextField();
						// An unlabelled version is captioned by its timestamp, which must match
						// yyyyMMddHHmmss exactly; ParseExact throws otherwise, and the catch below
						// reports that as a disconnect.
						if (vm.Label == "")
						{
							string strDate = DateTime.ParseExact(vm.Timestamp, "yyyyMMddHHmmss", null).ToString("MM/dd/yyyy hh:mm:ss tt");
							frm.Caption = vm.FullPath + " (Server verion " + strDate + ")";
						}
						else
						{
							frm.Caption = vm.FullPath + " (Server verion '" + vm.Label + "')";
						}
						frm.Value = VersionText(vm, c);
						frm.WordWrap = false;
						frm.Readonly = true;
						frm.TextFont = new Font("Courier New", 10.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
						frm.Persist(s, "ContentTextForm");
						frm.Show();
						break;
				}
			}
			catch
			{
				if (OnUngracefullyDisconnected != null)
					OnUngracefullyDisconnected();
			}
		}
	}
}
