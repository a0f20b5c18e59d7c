using System;
using System.Collections;
using System.Data;
using System.Text;
using SybeLix;
using SybeLix.Metadata;
using SybeLix.Security;
using SQLiteNET;
using SQLiteNETUtilities;

namespace SybeLix.Server
{
	/// <summary>
	/// This is a rather epic class.  Do not open this class
	/// unless you have nothing better to do (:
	/// </summary>
	public class Database
	{
		#region Events

		public event ProgressEvent OnProgress
		{
			add { lock( this ) { m_ProgressEvent += value; } }
			remove { lock( this ) { m_ProgressEvent -= value; } }
		}

		private void Progress( string strProgress )
		{
			if( m_ProgressEvent != null )
				m_ProgressEvent( strProgress );
		}

		#endregion

		#region Database-specific functions

		/// <summary>
		/// SQLite requires that single quotes be escaped
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string DBString( string str )
		{
			return str.Replace( "'", "''" );
		}

		/// <summary>
		/// This is so bizarre ... sorry ...
		/// The reason this exists is so that all files checked in/renamed/whatever
		/// during an atomic update (i.e. inside of a transaction) all have the
		/// exact same timestamp.  Because we use timestamps to determine which 
		/// versions of files belong to what project version, we must have all
		/// files updated during an atomic operation have exactly the same timestamp.
		/// This is handled by the transaction commands below, which set a timestamp
		/// member object.  If no transaction is running, the current time is returned as
		/// normal.
		/// </summary>
		/// <returns></returns>
		public string CurrentTimestamp()
		{
			//if we want all updates to occur with the same timestamp (like
			//is the case when we update a group of files with the same label)
			if( m_bInTransaction )
			{
				return m_strTimestamp;
			}
			else
			{
				//this doesn't get all the way down to the millisecond level, but it's
				//probably good enough -- lord forgive me ...
				return DateTime.Now.ToString( "yyyyMMddHHmmss" );
			}
		}

		/// <summary>
		/// Compare two blobs of bytes after decompressing them
		/// </summary>
		/// <param name="b1"></param>
		/// <param name="b2"></param>
		/// <returns></returns>
		private bool DecompressedBytesIdentical( byte[] b1, byte[] b2 )
		{
			//decompress them
			b1 = FileUtilities.DecompressContent( b1 );
			b2 = FileUtilities.DecompressContent( b2 );

			//check that all the bytes are identical
			return ArraysIdentical( b1, b2 );
		}

		/// <summary>
		/// Compares the bytes of two byte arrays and returns true if they're identical, false otherwise
		/// </summary>
		/// <param name="b1"></param>
		/// <param name="b2"></param>
		/// <returns></returns>
		private bool ArraysIdentical( byte[] b1, byte[] b2 )
		{
			if( b1.Length != b2.Length )
				return false;

			for( int i = 0; i < b1.Length; i++ )
				if( b1[i] != b2[i] )
					return false;

			return true;
		}

		/// <summary>
		/// Returns the largest id number currently used in a particular table.
		/// This is used because when users disconnect and then reconnect (creating
		/// a new database object), no tables are initialized in the database object.
		/// Because the server is maintaining a Database object just for the sake of
		/// clients queues, that means that no table ids have been initialized.
		/// </summary>
		/// <returns></returns>
		public int GreatestId( string strTable, string strColumn )
		{
			Query q = new Query( "select coalesce(max({0}),-1) as {0} from {1}" );
			q.Params[0] = strColumn;
			q.Params[1] = strTable;
			m_DB.Execute( q );
			return int.Parse(m_DB.DataTable.Rows[0][strColumn].ToString());
		}

		/// <summary>
		/// Returns the next id number where a new file can be placed.
		/// </summary>
		/// <returns></returns>
		public int NextFileId()
		{
			return Math.Max(GreatestId("File", "FileId"),
				GreatestId("FileArchive", "FileId")) + 1;
		}

		/// <summary>
		/// Returns the next id number where a new project can be placed.
		/// </summary>
		/// <returns></returns>
		public int NextProjectId()
		{
			return Math.Max(GreatestId("Project", "ProjectId"),
				GreatestId("ProjectArchive", "ProjectId")) + 1;
		}

		#endregion

		#region Database blob retrieval stuff

		/// <summary>
		/// Opens the contents file 
		/// </summary>
		private void OpenContentFile()
		{
			//close the file first (if its already open)
			CloseContentFile();

			//open the file for reading and writing
			m_fsContent = new System.IO.FileStream( DatabasePath + "c",
				System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite );

			//figure out where we can save new content
			m_iNextContentPos = (int)( m_fsContent.Length );
		}

		/// <summary>
		/// Closes the content file
		/// </summary>
		private void CloseContentFile()
		{
			if( m_fsContent != null )
				m_fsContent.Close();
		}

		/// <summary>
		/// Flushes out any remaining unwritten content to the disk
		/// </summary>
		public void FlushContentToDisk()
		{
			try
			{
				if( m_fsContent != null )
					m_fsContent.Flush();
			}
			catch( Exception )
			{ }
		}

		/// <summary>
		/// Returns the content associated with a FileVersion
		/// </summary>
		/// <param name="iStart"></param>
		/// <param name="iLength"></param>
		/// <returns></returns>
		private byte[] GetContent( int iStart, int iLength )
		{
			byte[] bContent = new byte[iLength];
			m_fsContent.Seek( iStart, System.IO.SeekOrigin.Begin );
			m_fsContent.Read( bContent, 0, iLength );
			return bContent;
		}

		/// <summary>
		/// Sets the content associated with a FileVersion
		/// </summary>
		/// <param name="bContent"></param>
		/// <param name="iStart"></param>
		private void SetContent( byte[] bContent, int iStart )
		{
			m_fsContent.Seek( iStart, System.IO.SeekOrigin.Begin );
			m_fsContent.Write( bContent, 0, bContent.Length );
			m_iNextContentPos += bContent.Length;
		}

		/// <summary>
		/// Returns the position where new content can start being inserted.
		/// </summary>
		/// <returns></returns>
		private int NextContentStartPosition()
		{
			return (int)m_fsContent.Length;
		}

		#endregion

		#region Database commands

		/// <summary>
		/// Checks out a file: Returns the latest content for the given file, and sets the file state to checked out
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="iUserId"></param>
		/// <returns></returns>
		public byte[] CheckOut( int iFileId, int iUserId )
		{
			Query q = new Query( "update File set EditorId={0} where FileId={1}" );
			q.Params[0] = iUserId;
			q.Params[1] = iFileId;
			m_DB.ExecuteNonQuery( q );

			return GetLatestVersion( iFileId );
		}

		/// <summary>
		/// Un checks out a file (canceling the checkout)
		/// </summary>
		/// <param name="iFileId"></param>
		public void UnCheckOut( int iFileId )
		{
			Query q = new Query( "update File set EditorId=-1 where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Checks in a file: Inserts a new version of the file, recording the label, user and current time.  Sets the file state to checked in.
		/// </summary>
		/// <param name="iFileId"></param>
		/// <param name="strLabel"></param>
		/// <param name="bContent"></param>
		/// <param name="iUserId"></param>
		public void CheckIn( int iFileId, string strLabel, byte[] bContent, int iUserId )
		{
			//uncheck out the file
			UnCheckOut( iFileId );

			//get the latest revision of the file
			byte[] bOldContent = GetLatestVersion( iFileId );

			//if the content is actually different from the current version, then its 
			//worth adding a new version -- otherwise (i.e. the latest version and
			//the content right now are essentially the same) then we don't do anything
			if( DecompressedBytesIdentical( bOldContent, bContent ) )
				return;

			//add the new version
			AddVersion( iFileId, bContent, strLabel, 1, iUserId );
		}

		/// <summary>
		/// Renames a file: Sets the file to the new name, labels the new version (content same as previous version)
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="strNewName"></param>
		public void RenameFile( int iFileId, string strNewName, int iUserId )
		{
			//Update the database entry
			Query q = new Query( "update File set Name='{0}' where FileId={1}" );
			q.Params[0] = DBString( strNewName );
			q.Params[1] = iFileId;
			m_DB.ExecuteNonQuery( q );

			//get the metadata about the latest file version
		    VersionMetadata fvm = GetLatestVersionInfo( iFileId );

			//add a new "renamed" version to the file version chain
			AddVersion( iFileId, GetFileFullPath( iFileId ), fvm.ContentBegin,
				fvm.ContentLength, "Renamed", CurrentTimestamp(), 2, iUserId );
		}

		/// <summary>
		/// Moves a file to a new folder
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="strSourceName"></param>
		/// <param name="strDestName"></param>
		public void MoveFile( int iFileId, int iFolderId, int iUserId )
		{
			//Update the database entry
			Query q = new Query( "update File set FolderId={0} where FileId={1}" );
			q.Params[0] = iFolderId;
			q.Params[1] = iFileId;
			m_DB.ExecuteNonQuery( q );

			//get the metadata about the latest file version
			VersionMetadata fvm = GetLatestVersionInfo( iFileId );

			//add a new version to the file version chain
			AddVersion( iFileId, GetFileFullPath( iFileId ), fvm.ContentBegin,
				fvm.ContentLength, "Moved", CurrentTimestamp(), 7, iUserId );
		}

		/// <summary>
		/// Returns the file's most recent metadata --or-- null if the file isn't in the database
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public VersionMetadata GetLatestVersionInfo ( int iFileId )
		{
			Query q = new Query( "select * from FileVersion where FileId={0} order by Timestamp DESC limit 1" );
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new VersionMetadata( int.Parse( r["FileVersionId"].ToString() ),
				r["Timestamp"].ToString(), r["User"].ToString(), r["Label"].ToString(),
				int.Parse( r["FileId"].ToString() ), r["FullPath"].ToString(),
				int.Parse( r["ContentBegin"].ToString() ), int.Parse( r["ContentLength"].ToString() ),
				int.Parse( r["Action"].ToString() ) );
		}

		/// <summary>
		/// Returns the most recent version of the specified file, or null if the file isn't in the database.
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public byte[] GetLatestVersion( int iFileId )
		{
			Query q = new Query( "select ContentBegin, ContentLength from FileVersion where FileId={0} order by FileVersion.Timestamp DESC limit 1" );
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			int iContentStart = int.Parse( m_DB.DataTable.Rows[0]["ContentBegin"].ToString() );
			int iContentLength = int.Parse( m_DB.DataTable.Rows[0]["ContentLength"].ToString() );

			return GetContent( iContentStart, iContentLength );
		}

		public void RollbackToVersion( int iVersionId, int iUserId )
		{
			//get the version info and version content
			VersionMetadata vm = GetVersionInfo( iVersionId );

			AddVersion( vm.FileId, GetFileFullPath(vm.FileId), vm.ContentBegin, vm.ContentLength, 
				"Rollback to: " + vm.Label, CurrentTimestamp(), 6, iUserId );
		}

		/// <summary>
		/// Returns the metadata associated with a version, or null if the version doesn't exist.
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public VersionMetadata GetVersionInfo( int iVersionId )
		{
			Query q = new Query( "select * from FileVersion where FileVersionId={0}" );
			q.Params[0] = iVersionId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new VersionMetadata( int.Parse( r["FileVersionId"].ToString() ),
				r["Timestamp"].ToString(), r["User"].ToString(), r["Label"].ToString(),
				int.Parse( r["FileId"].ToString() ), r["FullPath"].ToString(),
				int.Parse( r["ContentBegin"].ToString() ), int.Parse( r["ContentLength"].ToString() ),
				int.Parse( r["Action"].ToString() ) );
		}

		/// <summary>
		/// Returns an array of VersionMetadata objects in descending timestamp order,
		/// representing the most recent file versions (limited by iLimit --> set to -1
		/// for no limit) or an empty array if no versions of this file exist.
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="iLimit"></param>
		/// <returns></returns>
		public VersionMetadata[] GetVersions( int iFileId, int iLimit )
		{			
			Query q = new Query( "select * from FileVersion where FileId={0} order by Timestamp DESC limit {1}" );
			q.Params[0] = iFileId;
			q.Params[1] = iLimit;
			m_DB.Execute( q );

			VersionMetadata[] vms = new VersionMetadata[m_DB.DataTable.Rows.Count];

			for( int i = 0; i < m_DB.DataTable.Rows.Count; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				vms[i] = new VersionMetadata( int.Parse( r["FileVersionId"].ToString() ),
					r["Timestamp"].ToString(), r["User"].ToString(), r["Label"].ToString(),
					int.Parse( r["FileId"].ToString() ), r["FullPath"].ToString(),
					int.Parse( r["ContentBegin"].ToString() ), int.Parse( r["ContentLength"].ToString() ),
					int.Parse( r["Action"].ToString() ) );
			}
			return vms;
		}

		public bool VersionExists( int iVersionId )
		{
			return GetVersionInfo( iVersionId ) != null;
		}

		/// <summary>
		/// Returns the contents of the specified version, or null if the version doesn't exist
		/// </summary>
		/// <param name="iVersionId"></param>
		/// <returns></returns>
		public byte[] GetVersion( int iVersionId )
		{
			Query q = new Query( "select ContentBegin, ContentLength from FileVersion where FileVersionId={0}" );
			q.Params[0] = iVersionId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			int iContentStart = int.Parse( m_DB.DataTable.Rows[0]["ContentBegin"].ToString() );
			int iContentLength = int.Parse( m_DB.DataTable.Rows[0]["ContentLength"].ToString() );

			return GetContent( iContentStart, iContentLength );
		}
		
		/// <summary>
		/// Same as 'GetVersion' except it retrieves the content of the previous version of the same file.
		/// </summary>
		/// <param name="iVersionId"></param>
		/// <returns></returns>
		public byte[] GetPriorVersion( int iVersionId )
		{
			VersionMetadata m = GetVersionInfo( iVersionId );

			if( m == null )
				return null;

			Query q = new Query( "select ContentBegin, ContentLength from FileVersion where FileId={0} and Timestamp < '{1}' order by Timestamp desc limit 1" );
			q.Params[0] = m.FileId;
			q.Params[1] = DBString( m.Timestamp );
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			int iContentStart = int.Parse( m_DB.DataTable.Rows[0]["ContentBegin"].ToString() );
			int iContentLength = int.Parse( m_DB.DataTable.Rows[0]["ContentLength"].ToString() );

			return GetContent( iContentStart, iContentLength );
		}

		public int GetFileId( int iFolderId, string strName )
		{
			Query q = new Query( "select FileId from File where FolderId={0} and Name like '{1}'" );
			q.Params[0] = iFolderId;
			q.Params[1] = DBString( strName );
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return -1;

			return int.Parse( m_DB.DataTable.Rows[0]["FileId"].ToString() );
		}
		public string GetFileName( int iFileId )
		{
			Query q = new Query( "select Name from File where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return "";

			return m_DB.DataTable.Rows[0]["Name"].ToString();
		}
		public int GetFileFolderId( int iFileId )
		{
			Query q = new Query( "select FolderId from File where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return -1;

			return int.Parse( m_DB.DataTable.Rows[0]["FolderId"].ToString() );
		}

		/// <summary>
		/// Returns true if the specified file exists in the database, false otherwise
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public bool FileExists( int iFolderId, string strName )
		{
			return GetFileId( iFolderId, strName ) != -1;
		}

		/// <summary>
		/// Return file metadata associated with a file path
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public FileMetadata FindFile( int iProjectId, string strPath )
		{
			//handle empty files
			if( strPath == "" )
				return null;

			//extract the filename
			string strName = strPath.Substring( strPath.LastIndexOf( '\\' ) + 1 );

			//remove the filename from the path
			if( strPath.IndexOf( '\\' ) != -1 )
				strPath = strPath.Substring( 0, strPath.LastIndexOf( '\\' ) );
			else
				strPath = "";

			//make sure this project exists
			ProjectMetadata pm = GetProject( iProjectId );
			if( pm == null )
				return null;

			//get the root folder
			FolderMetadata ParentFolder = GetFolder( GetFolderId( iProjectId, -1, pm.Name ), false );
			int iFolderId = ParentFolder.Id;

			if( strPath != "" )
			{
				//parse the path
				string[] astrFolders = strPath.Split('\\');
		
				//find the folder id
				for( int i = 0; i < astrFolders.Length; i++ )
				{
					iFolderId = GetFolderId( iProjectId, ParentFolder.Id, astrFolders[i] );

					if( iFolderId == -1 )
						return null;

					ParentFolder = GetFolder( iFolderId, false );
				}
			}

			//find it
			int iFileId = GetFileId( iFolderId, strName );
			if( iFileId == -1 )
				return null;
			return GetFile( iFileId );
		}

		/// <summary>
		/// Inserts the specified file contents into the database as the first version, and marks the file as
		/// checked out by the user who added it, until that user checks it in
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="byContent"></param>
		public void AddFile( int iFolderId, string strName, byte[] bContent, int iUserId )
		{
			//get the next file id
			int iFileId = NextFileId();

			//get the user metadata
			string strCreatorLogin = GetUser( iUserId ).Login;

			//insert the file metadata
			Query q = new Query( "insert into File(FileId, FolderId, Name, Creator, EditorId) values ({4}, {0}, '{1}', '{2}', {3})" );
			q.Params[0] = iFolderId;
			q.Params[1] = DBString( strName );
			q.Params[2] = DBString( strCreatorLogin );
			q.Params[3] = iUserId;
			q.Params[4] = iFileId;
			m_DB.ExecuteNonQuery( q );

			//insert the "initial state" revision
			int iProjectId = GetFolderProjectId( iFolderId );
			AddVersion( iFileId, bContent, "Initial state", 1, strCreatorLogin );
		}

		public string GetFileFullPath( int iFileId )
		{
			FolderMetadata fm = GetFolder( GetFileFolderId( iFileId ) );

			return fm.FullPath + GetFileName( iFileId );
		}

		/// <summary>
		/// Adds a file version (used for labelling)
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="strLabel"></param>
		/// <param name="Action"></param>
		/// <param name="iUserId"></param>
		public void AddVersion( int iFileId, byte[] bContent, string strLabel, int Action, int iUserId )
		{
			AddVersion( iFileId, bContent, strLabel, Action, GetUser( iUserId ).Login );
		}
		/// <summary>
		/// Adds a file version (used for labelling)
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <param name="strLabel"></param>
		/// <param name="Action"></param>
		/// <param name="strUser"></param>
		public void AddVersion( int iFileId, byte[] bContent, string strLabel, int Action, string strUser )
		{
			//get the next content starting position
			int iContentStart = NextContentStartPosition();

			//update the file version table
			AddVersion( iFileId, GetFileFullPath(iFileId), iContentStart, bContent.Length,
				strLabel, CurrentTimestamp(), Action, strUser );

			//update the backend content storage
			SetContent( bContent, iContentStart );
		}

		private void AddVersion( int iFileId, string strFullPath, int iContentStart, int iContentLength,
			 string strLabel, string strTimestamp, int Action, int iUserId )
		{
			AddVersion( iFileId, strFullPath, iContentStart, iContentLength, strLabel,
				strTimestamp, Action, GetUser( iUserId ).Login );
		}

		private void AddVersion( int iFileId, string strFullPath, int iContentStart, int iContentLength,
			 string strLabel, string strTimestamp, int Action, string strUser )
		{
			//create the file version entry
			Query q = new Query(
				"insert into FileVersion(FileId, FullPath, ContentBegin, ContentLength, Label, Timestamp, User, Action) values " +
				"({0}, '{1}', {2}, {3}, '{4}', '{5}', '{6}', {7})"
			);
			q.Params[0] = iFileId;
			q.Params[1] = DBString( strFullPath );
			q.Params[2] = iContentStart;
			q.Params[3] = iContentLength;
			q.Params[4] = DBString( strLabel );
			q.Params[5] = DBString( strTimestamp );
			q.Params[6] = DBString( strUser );
			q.Params[7] = Action;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Returns file info for the specified file, or null if the file doesn't exist
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		private FileMetadata GetFile( int iFileId, bool bAuxialliaryData )
		{
			string strFullPath = "";

			Query q = new Query(
				"select File.*, Editor.Login, Folder.ProjectId from File left outer join User Editor on Editor.UserId=File.EditorId "+
					"inner join Folder on Folder.FolderId=File.FolderId where FileId={0}"
			);
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			if( bAuxialliaryData )
			{
				strFullPath = GetFileFullPath( iFileId );
			}

			return new FileMetadata( int.Parse( r["File.FileId"].ToString() ), int.Parse( r["File.FolderId"].ToString() ),
				r["File.Name"].ToString(), int.Parse( r["File.EditorId"].ToString() ), r["File.Creator"].ToString(),
				r.IsNull("Editor.Login") ? "" : r["Editor.Login"].ToString(),
				strFullPath, int.Parse( r["Folder.ProjectId"].ToString() ) );
		}

		/// <summary>
		/// Returns file info for the specified file, or null if the file doesn't exist
		/// </summary>
		/// <param name="strFullPath"></param>
		/// <returns></returns>
		public FileMetadata GetFile( int iFileId )
		{
			return GetFile( iFileId, true );
		}

		/// <summary>
		/// Deletes a file and all related entries from the database
		/// </summary>
		/// <param name="strFullPath"></param>
		public void ArchiveFile( int iFileId, string strUser )
		{
			//get the file metadata
			FileMetadata fm = GetFile( iFileId, false );
			string strProjectName = GetProjectName(fm.ProjectId);
			VersionMetadata vm = GetLatestVersionInfo( iFileId );
			string strCurrentTimestamp = CurrentTimestamp();

			AddVersion( iFileId, vm.FullPath, vm.ContentBegin, vm.ContentLength,
				"Archived", strCurrentTimestamp, 3, strUser );

			Query q = new Query(
				"insert into FileArchive(FileId, ProjectId, Project, Name, Creator, Archiver, Timestamp, FullPath) values" +
				"({0}, {1}, '{2}', '{3}', '{4}', '{5}', '{6}', '{7}')"
			);
			q.Params[0] = iFileId;
			q.Params[1] = fm.ProjectId;
			q.Params[2] = DBString( strProjectName );
			q.Params[3] = DBString( fm.Name );
			q.Params[4] = DBString( fm.Creator );
			q.Params[5] = DBString( strUser );
			q.Params[6] = DBString( strCurrentTimestamp );
			q.Params[7] = DBString( vm.FullPath );

			m_DB.ExecuteNonQuery( q );

			//delete it from the live file list
			q = new Query( "delete from File where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Deletes a file and all related entries from the database
		/// </summary>
		/// <param name="strFullPath"></param>
		public void ArchiveFile( int iFileId, int iUserId )
		{
			ArchiveFile( iFileId, GetUser( iUserId ).Login );
		}

		/// <summary>
		/// Returns an array of checked out FileMetadata objects for all files in the
		/// specified folder.  If no files are checked out or none exist, the array will
		/// be empty.
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		public FileMetadata[] GetFolderCheckedOutFiles( int iFolderId, bool bAuxiliaryData )
		{
			Query q = new Query(
				"select File.*, Editor.Login, Folder.ProjectId from File " +
				"left outer join User Editor on Editor.UserId=File.EditorId " +
				"inner join Folder on Folder.FolderId=File.FolderId where " +
				"File.FolderId={0} and File.EditorId <> -1"
			);
			q.Params[0] = iFolderId;
			m_DB.Execute( q );
			DataTable dt = m_DB.DataTable;

			FolderMetadata fm = null;
			if( bAuxiliaryData )
				fm = GetFolder( iFolderId );


			FileMetadata[] fms = new FileMetadata[dt.Rows.Count];
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//parse the data
				DataRow r = dt.Rows[i];

				string strFullPath = "";
				if( bAuxiliaryData )
					strFullPath = fm.FullPath + r["File.Name"].ToString();
				
				fms[i] = new FileMetadata( int.Parse( r["File.FileId"].ToString() ),
					int.Parse( r["File.FolderId"].ToString() ), r["File.Name"].ToString(),
					int.Parse( r["File.EditorId"].ToString() ), r["File.Creator"].ToString(),
					r.IsNull("Editor.Login") ? "" : r["Editor.Login"].ToString(),
					strFullPath, 
					int.Parse( r["Folder.ProjectId"].ToString() ) );
			}
			return fms;
		}

		/// <summary>
		/// Returns an array of deep FileMetadata objects for all the files
		/// in the database.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetFolderCheckedOutFilesDeep( int iFolderId )
		{
			return GetFolderCheckedOutFilesDeep( iFolderId, true );
		}

		/// <summary>
		/// Returns an array of deep FileMetadata objects for all the files
		/// in the database.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetFolderCheckedOutFilesDeep( int iFolderId, bool bAuxiliaryData )
		{
			ArrayList subfolders = GetDeepSubfolders(iFolderId, false);
			ArrayList files = new ArrayList();

			files.AddRange( GetFolderCheckedOutFiles(iFolderId, bAuxiliaryData) );

			foreach( FolderMetadata fm in subfolders )
			{
				files.AddRange( GetFolderCheckedOutFiles(fm.Id, bAuxiliaryData) );
			}
			
			return files;
		}

		public ArrayList GetDeepFiles( int iFolderId )
		{
			return GetDeepFiles( iFolderId, true );
		}

		/// <summary>
		/// Returns an array of deep FileMetadata objects for all the files
		/// in the database.
		/// </summary>
		/// <returns></returns>
		private ArrayList GetDeepFiles( int iFolderId, bool bAuxiliaryData )
		{
			ArrayList subfolders = GetDeepSubfolders(iFolderId, false);
			ArrayList files = new ArrayList();

			files.AddRange( GetFiles(iFolderId, bAuxiliaryData) );

			foreach( FolderMetadata fm in subfolders )
			{
				files.AddRange( GetFiles( fm.Id, bAuxiliaryData ) );
			}
			
			return files;
		}

		/// <summary>
		/// Returns a list of FileMetadata objects for all the files
		/// in a folder.
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		private FileMetadata[] GetFiles( int iFolderId, bool bAuxiliaryData )
		{
			Query q = new Query(
				"select File.*, Editor.Login, Folder.ProjectId from File " +
				"left outer join User Editor on Editor.UserId=File.EditorId " +
				"inner join Folder on Folder.FolderId=File.FolderId where " +
				"File.FolderId={0} order by upper(File.Name)"
			);
			q.Params[0] = iFolderId;
			m_DB.Execute( q );
			DataTable dt = m_DB.DataTable;

			FolderMetadata fm = null;
			if( bAuxiliaryData )
				fm = GetFolder( iFolderId );

			FileMetadata[] fms = new FileMetadata[dt.Rows.Count];
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//parse the data
				DataRow r = dt.Rows[i];

				string strFullPath = "";
				if( bAuxiliaryData )
					strFullPath = fm.FullPath + r["File.Name"].ToString();
				
				fms[i] = new FileMetadata( int.Parse( r["File.FileId"].ToString() ),
					int.Parse( r["File.FolderId"].ToString() ), r["File.Name"].ToString(),
					int.Parse( r["File.EditorId"].ToString() ), r["File.Creator"].ToString(),
					r.IsNull("Editor.Login") ? "" : r["Editor.Login"].ToString(),
					strFullPath, 
					int.Parse( r["Folder.ProjectId"].ToString() ) );
			}
			return fms;
		}

		/// <summary>
		/// Returns an array of file metadata objects for all files
		/// in a particular folder.
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		public FileMetadata[] GetFiles( int iFolderId )
		{
			return GetFiles( iFolderId, true );
		}

		/// <summary>
		/// Returns an array of FileIds checked out by the given user
		/// </summary>
		/// <param name="iUserId"></param>
		/// <returns></returns>
		public int[] GetUserCheckedOutFiles( int iUserId )
		{	
			Query q = new Query(
				"select File.FileId from File where File.EditorId={0}"
			);
			q.Params[0] = iUserId;
			m_DB.Execute( q );
			DataTable dt = m_DB.DataTable;

			int[] aiFileId = new int[dt.Rows.Count];
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//parse the data
				DataRow r = dt.Rows[i];

				aiFileId[i] = int.Parse( r["FileId"].ToString() );
			}
			return aiFileId;
		}

		/// <summary>
		/// Returns an array of FileIds checked out by a given user, in a specified
		/// subtree, based upon a comparison operator (equality, less than, greater than, etc)
		/// The valid operators are the same as those returned by the client-side
		/// ComparisonOperator.List member
		/// ** eg: GetUserCheckedOutFiles( iUserId, iFolderId, ">" );
		/// ** eg: GetUserCheckedOutFiles( iUserId, iFolderId, "=" );
		/// </summary>
		/// <param name="iUserId"></param>
		/// <param name="iFolderId"></param>
		/// <param name="strOperator"></param>
		/// <returns></returns>
		public int[] GetUserCheckedOutFiles( int iUserId, int iFolderId, string strOperator )
		{
			//only plain comparison operators may be placed into the query
			if( Array.IndexOf( new string[] { "=", "==", "<>", "!=", "<", ">", "<=", ">=" }, strOperator ) == -1 )
				return new int[0];

			//grab all the folders under the specified folder
			ArrayList asubfolders = GetDeepSubfolders(iFolderId, false);

			//create a temp table to hold all the folder subtree
			m_DB.ExecuteNonQuery( "create temp table f(FolderId INTEGER)" );
			m_DB.ExecuteNonQuery( "create index f_idx on f(FolderId)" );
			Query q = new Query( "insert into f(FolderId) values({0})" );

			//and populate it with all the folder ids in that subtree
			foreach( FolderMetadata fm in asubfolders )
			{
				q.Params[0] = fm.Id;
				m_DB.ExecuteNonQuery( q );
			}

			//throw in the root folder just for good measure ... hahah :)
			q.Params[0] = iFolderId;
			m_DB.ExecuteNonQuery( q );

			//use the multitable select to get all files checked out by the
			//user in the subtree
			q = new Query(
				"select File.FileId from f inner join File on File.FolderId=f.FolderId "+
				"where File.EditorId{1}{0}"
			);
			q.Params[0] = iUserId;
			q.Params[1] = DBString( strOperator );				
			m_DB.Execute( q );
			DataTable dt = m_DB.DataTable;

			//parse out the ids from the table
			int[] aiFileId = new int[dt.Rows.Count];
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//parse the data
				DataRow r = dt.Rows[i];

				aiFileId[i] = int.Parse( r["File.FileId"].ToString() );
			}

			//remove the temp table
			m_DB.ExecuteNonQuery( "drop table f" );

			return aiFileId;
		}

		/// <summary>
		/// Returns the a user id, given a login and password combo (encrypted), or -1 on error
		/// </summary>
		/// <param name="strLogin"></param>
		/// <param name="strPassword"></param>
		/// <returns></returns>
		public int GetUserId( string strLogin, string strPassword )
		{			
			Query q = new Query( "select User.UserId from User where Login='{0}' and Password='{1}'" );
			q.Params[0] = DBString( strLogin );
			q.Params[1] = DBString( strPassword );
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return -1;

			return int.Parse( m_DB.DataTable.Rows[0]["User.UserId"].ToString() );

		}

		/// <summary>
		/// Returns metadata about a user
		/// </summary>
		/// <param name="strLogin"></param>
		/// <param name="strPassword"></param>
		/// <returns></returns>
		public UserMetadata GetUser( int iUserId )
		{			
			Query q = new Query( "select * from User where UserId={0}" );
			q.Params[0] = iUserId;
			m_DB.Execute( q );
			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new UserMetadata(
				int.Parse( r["UserId"].ToString() ), r["Login"].ToString(), r["Password"].ToString(),
				int.Parse( r["Administrator"].ToString() ) );

		}

		/// <summary>
		/// Returns true if the user exists, false otherwise
		/// </summary>
		/// <param name="strLogin"></param>
		/// <param name="strPassword"></param>
		/// <returns></returns>
		public bool UserExists( string strLogin, string strPassword )
		{
			return GetUserId( strLogin, strPassword ) != -1;
		}

		/// <summary>
		/// Adds a user to the database.  NOTE: No duplicate checking is done, and this function does
		/// not indicate if a user has been added or not.
		/// </summary>
		/// <param name="strLogin"></param>
		/// <param name="strPassword"></param>
		/// <param name="iAdministrator"></param>
		public void AddUser( string strLogin, string strPassword, int iAdministrator )
		{
			Query q = new Query( "insert into User(Login, Password, Administrator) values('{0}', '{1}', {2})" );
			q.Params[0] = DBString( strLogin );
			q.Params[1] = DBString( strPassword );
			q.Params[2] = iAdministrator;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Returns a list of users in the database in order of login name (case: insensitive)
		/// </summary>
		/// <returns></returns>
		public UserMetadata[] GetUsers()
		{
			Query q = new Query( "select * from User order by upper(Login)" );
			m_DB.Execute( q );

			UserMetadata[] aum = new UserMetadata[m_DB.DataTable.Rows.Count];
			for( int i = 0; i < m_DB.DataTable.Rows.Count; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				aum[i] = new UserMetadata(
					int.Parse( r["UserId"].ToString() ), r["Login"].ToString(), r["Password"].ToString(),
					int.Parse( r["Administrator"].ToString() ) );
			}
			return aum;
		}

		/// <summary>
		/// Updates the metadata of a user
		/// </summary>
		/// <param name="iUserId"></param>
		/// <param name="strLogin"></param>
		/// <param name="strPassword"></param>
		/// <param name="iAdministrator"></param>
		public void UpdateUser( int iUserId, string strLogin, string strPassword, int iAdministrator )
		{
			Query q = new Query( "update User set Password='{0}', Login='{1}', Administrator={2} where UserId={3}" );
			q.Params[0] = DBString( strPassword );
			q.Params[1] = DBString( strLogin );
			q.Params[2] = iAdministrator;
			q.Params[3] = iUserId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Removes a user from the database
		/// </summary>
		/// <param name="strLogin"></param>
		public void DeleteUser( int iUserId )
		{
			//check in all files that this user has checked out
			int[] afiles = GetUserCheckedOutFiles( iUserId );
			for( int i = 0; i < afiles.Length; i++ )
				UnCheckOut( afiles[i] );

			//then delete
			Query q = new Query( "delete from User where UserId={0}" );
			q.Params[0] = iUserId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Gets the name of the project associated with the specified project id
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <returns></returns>
		public string GetProjectName( int iProjectId )
		{
			Query q = new Query(
				"select Name from Project where ProjectId={0}"
			);
			q.Params[0] = iProjectId;

			return (string)m_DB.ExecuteScalar( q );
		}

		public ArrayList GetProjectCheckedOutFiles( int iProjectId, bool bMetadata )
		{
			return GetFolderCheckedOutFilesDeep( GetProjectRootFolder( iProjectId ).Id, bMetadata );
		}

		public FolderMetadata GetProjectRootFolder( int iProjectId )
		{
			FolderMetadata[] folders = GetSubfolders( iProjectId, -1, false );
			return folders[0];
		}

		/// <summary>
		/// Removes a project and all its associated files and folders from the database
		/// </summary>
		/// <param name="iProjectId"></param>
		public void ArchiveProject( int iProjectId, int iUserId )
		{
			Progress( "Getting project metadata" );

			//get the project metadata
			ProjectMetadata pm = GetProject( iProjectId );

			Progress( "Archiving root folder" );
			//delete the root folder, which should delete all files and subfolders
			FolderMetadata fm = GetProjectRootFolder( iProjectId );
			DeleteFolder( iProjectId, fm.Id, iUserId ); 

			Progress( "Adding project archive item" );
			//insert it into the project archive
			Query q = new Query(
				"insert into ProjectArchive(ProjectId, Name, Creator, Archiver, Timestamp) values" +
				"({0}, '{1}', '{2}', '{3}', '{4}')"
			);
			q.Params[0] = iProjectId;
			q.Params[1] = DBString(pm.Name);
			q.Params[2] = DBString(pm.Creator);
			q.Params[3] = DBString(GetUser( iUserId ).Login);
			q.Params[4] = DBString(CurrentTimestamp());
			m_DB.ExecuteNonQuery( q );

			Progress( "Deleting old project entry" );
			//then finally remove the project entry
			q = new Query( "delete from Project where ProjectId={0}" );
			q.Params[0] = iProjectId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Adds a project to the database, and creates its associated root folder
		/// </summary>
		/// <param name="strName"></param>
		/// <param name="iUserId"></param>
		public void AddProject( string strName, int iUserId )
		{
			//get the next project id
			int iProjectId = NextProjectId();

			//create the project
			Query q = new Query( "insert into Project(ProjectId, Name, Creator) values ({2}, '{0}', '{1}')" );
			q.Params[0] = DBString( strName );
			q.Params[1] = DBString( GetUser( iUserId ).Login );
			q.Params[2] = iProjectId;
			m_DB.ExecuteNonQuery( q );

			//then create the root folder for the project
			AddFolder( iProjectId, -1, strName );
		}

		/// <summary>
		/// Renames a project to the specified new name
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="strNewName"></param>
		public void RenameProject( int iProjectId, string strNewName, int iUserId )
		{
			ProjectMetadata pm = GetProject( iProjectId );
			FolderMetadata fm = GetProjectRootFolder( iProjectId );

			RenameFolder( fm.Id, strNewName, iUserId );

			Query q = new Query( "update Project set Name='{0}' where ProjectId={1}" );
			q.Params[0] = DBString( strNewName );
			q.Params[1] = iProjectId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Returns a list of all projects in the database, as an array of ProjectMetadata objects
		/// </summary>
		/// <returns></returns>
		public ProjectMetadata[] GetProjects()
		{
			Query q = new Query( "select * from Project order by upper(Name)" );
			m_DB.Execute( q );

			ProjectMetadata[] projects = new ProjectMetadata[m_DB.DataTable.Rows.Count];

			//get a copy of the returned table
			DataTable dt = m_DB.DataTable.Copy();


			//for each entry
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//get the metadata
				DataRow dr = dt.Rows[i];

				//create the object
				projects[i] = new ProjectMetadata(
					int.Parse( dr["ProjectId"].ToString() ),
					dr["Name"].ToString(), dr["Creator"].ToString(),
					GetProjectRootFolder( int.Parse( dr["ProjectId"].ToString() ) ).Id
				);
			}

			return projects;
		}

		/// <summary>
		/// Fills the specified project structures with data about the characteristics
		/// of the project with id iProjectId
		/// </summary>
		/// <param name="iProjectId"></param>
		public ProjectMetadata GetProject( int iProjectId )
		{
			Query q = new Query( "select * from Project where Project.ProjectId={0}" );
			q.Params[0] = iProjectId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];
			int iFolderId = GetProjectRootFolder( iProjectId ).Id;
			return new ProjectMetadata(
				int.Parse( r["ProjectId"].ToString() ),
				r["Name"].ToString(), r["Creator"].ToString(), iFolderId
			);
		}

		/// <summary>
		/// Returns true if the project exists, false otherwise
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public bool ProjectExists( string strName )
		{
			return GetProjectId( strName ) != -1;
		}

		/// <summary>
		/// Returns true if the project exists, false otherwise
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public bool ProjectExists( int iProjectId )
		{
			Query q = new Query( "select count(*) from Project where ProjectId={0}" );
			q.Params[0] = iProjectId;

			return int.Parse( m_DB.ExecuteScalar( q ).ToString() ) > 0;
		}

		/// <summary>
		/// Returns the project id for the specified, or -1 if the project is not found
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public int GetProjectId( string strName )
		{
			Query q = new Query( "select Project.ProjectId from Project where Name like '{0}'" );
			q.Params[0] = DBString( strName );
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return -1;

			return int.Parse( m_DB.DataTable.Rows[0]["Project.ProjectId"].ToString() );
		}

		/// <summary>
		/// Adds a project-wide version to the database
		/// </summary>
		public void AddProjectVersion( int iProjectId, string strLabel, int iUserId )
		{
			//save the current timestamp
			string strCurrentTimestamp = CurrentTimestamp();

			//get the user's login name
			string strCreator = GetUser( iUserId ).Login;

			//insert the project version entry
			Progress( "Inserting project version entry" );
			Query q = new Query(
				"insert into ProjectVersion(ProjectId, Label, Timestamp, User) values " +
				"({0},'{1}','{2}','{3}')"
			);
			q.Params[0] = iProjectId;
			q.Params[1] = DBString( strLabel );
			q.Params[2] = DBString( strCurrentTimestamp );
			q.Params[3] = DBString( strCreator );
			m_DB.ExecuteNonQuery( q );
			
			//create a temp table containing the list of file ids in that project
			Progress( "Querying project files" );
			m_DB.ExecuteNonQuery(
				new Query( "create temp table f(FileId)" ) 
			);
			m_DB.ExecuteNonQuery(
				new Query( "create index f_idx on f(FileId)" )
			);
			m_DB.ExecuteNonQuery(
				new Query( 
					"insert into f(FileId) select File.FileId from File inner join Folder on Folder.FolderId=File.FolderId where " +
					"Folder.ProjectId=" + iProjectId
				)
			);

			//create a temp table containing the list of latest timestamps for those files
			Progress( "Querying latest file versions" );
			m_DB.ExecuteNonQuery(
				new Query( "create temp table maxfv(FileId INTEGER, Timestamp TEXT)" )
			);
			m_DB.ExecuteNonQuery(
				new Query( "create index maxfv_idx on maxfv(FileId, Timestamp)" )
			);
			m_DB.ExecuteNonQuery(
				new Query(
					"insert into maxfv(FileId, Timestamp) " +
					"select FileVersion.FileId as fid, max(FileVersion.Timestamp) as maxts " +
					"from FileVersion inner join f on f.FileId=FileVersion.FileId group by FileVersion.FileId"
				)
			);

			//insert the label based upon from all itms in the temp table just created
			Progress( "Inserting file labels" );
			q = new Query(
				"insert into FileVersion(FileId, FullPath, ContentBegin, ContentLength, Label, Timestamp, User, Action) " +
				" select FileVersion.FileId, FileVersion.FullPath, FileVersion.ContentBegin, FileVersion.ContentLength, " +
				"'{0}', '{1}', '{2}', {3} "+
				" from maxfv inner join FileVersion on FileVersion.FileId=maxfv.FileId and FileVersion.Timestamp=maxfv.Timestamp"
			);
			q.Params[0] = DBString( strLabel );
			q.Params[1] = DBString( strCurrentTimestamp );
			q.Params[2] = DBString( strCreator );
			q.Params[3] = 9;
			m_DB.ExecuteNonQuery( q );

			//drop the temp tables
			m_DB.ExecuteNonQuery(
				new Query( "drop table f" )
			);
			m_DB.ExecuteNonQuery(
				new Query( "drop table maxfv" )
			);
		}

		/// <summary>
		/// Returns the labels used in versions of files in the project, after a given timestamp,
		/// in the format: (MM/dd/yyyy: strLabel). NOTE: Ordering is not guaranteed.
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="strTimestamp"></param>
		/// <returns></returns>
		public string[] LabelsSince( int iProjectId, string strTimestamp )
		{
			Query q = new Query(
				"select distinct FileVersion.Label as Label, substr(FileVersion.Timestamp, 1, 8) as Timestamp " +
				"from FileVersion " +
				"inner join File on File.FileId=FileVersion.FileId " +
				"inner join Folder on Folder.FolderId=File.FolderId " +
				"where FileVersion.Timestamp >= '{0}' and Folder.ProjectId={1}"
			);

			q.Params[0] = DBString( strTimestamp ?? "" );
			q.Params[1] = iProjectId;

			m_DB.Execute( q );

			string[] ast = new string[m_DB.DataTable.Rows.Count];
			for( int i = 0; i < m_DB.DataTable.Rows.Count; i++ )
			{
				DataRow dr = m_DB.DataTable.Rows[i];
				string strLabel = (string)dr["Label"];
				string strTimestampTemp = (string)dr["Timestamp"];

				//convert the timestamp to MM/dd/yyyy
				strTimestampTemp = DateTime.ParseExact( strTimestampTemp, "yyyyMMdd", null ).ToString( "MM/dd/yyyy" );
				
				ast[i] = String.Format( "{0}: {1}", strTimestampTemp, strLabel );
			}

			return ast;
		}

		/// <summary>
		/// Returns an array of version metadata objects, with at most iLimit items, for the given project, or an
		/// empty array if no versions exist.
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="iLimit"></param>
		/// <returns></returns>
		public ProjectVersionMetadata[] GetProjectVersions( int iProjectId, int iLimit )
		{
			Query q = new Query( "select * from ProjectVersion where ProjectVersion.ProjectId={0} order by ProjectVersion.Timestamp desc limit {1}" );
			q.Params[0] = iProjectId;
			q.Params[1] = iLimit;

			m_DB.Execute( q );

			ProjectVersionMetadata[] trr = new ProjectVersionMetadata[m_DB.DataTable.Rows.Count];

			for( int i = 0; i < m_DB.DataTable.Rows.Count; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				trr[i] = new ProjectVersionMetadata( int.Parse( r["ProjectVersionId"].ToString() ),
					int.Parse( r["ProjectId"].ToString() ), r["Label"].ToString(),
					r["User"].ToString(), r["Timestamp"].ToString() );
			}
			return trr;
		}

		public ProjectVersionMetadata GetProjectVersionInfo( int iProjectVersionId )
		{
			Query q = new Query( "select * from ProjectVersion where ProjectVersionId={0}" );
			q.Params[0] = iProjectVersionId;

			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new ProjectVersionMetadata( int.Parse( r["ProjectVersionId"].ToString() ),
				int.Parse( r["ProjectId"].ToString() ), r["Label"].ToString(),
				r["User"].ToString(), r["Timestamp"].ToString() );
		}

		public bool ProjectVersionExists( int iProjectVersionId )
		{
			Query q = new Query( "select count(*) from ProjectVersion where ProjectVersionId={0}" );
			q.Params[0] = iProjectVersionId;

			return int.Parse( m_DB.ExecuteScalar( q ).ToString() ) != 0;
		}

		/// <summary>
		/// Returns the project version corresponding to a given project and timestamp
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="strTimestamp"></param>
		/// <returns></returns>
		public VersionMetadata[] GetProjectVersion( int iProjectId, string strTimestamp )
		{
			//create a temp table for a superset of all the files in the chosen project
			m_DB.ExecuteNonQuery(
				new Query( "create temp table f(FileId INTEGER)" ) 
			);
			m_DB.ExecuteNonQuery(
				new Query( "create index f_idx on f(FileId)" )
			);

			Progress( "Querying project files" );
			//populate the temp table with data retrieved blindly using the project id
			//* This step retrieves the union of all files ever in that project
			m_DB.ExecuteNonQuery(
				new Query( 
					"insert into f(FileId) select FileId from FileArchive where ProjectId=" +
					iProjectId + " and Timestamp >= '" + DBString( strTimestamp ) + "'"
				)
			);

			//* This step concatenates the set of ids of files that are currently in the project
			Progress( "Querying project archive files" );
			m_DB.ExecuteNonQuery(
				new Query( 
					"insert into f(FileId) select File.FileId from File inner join Folder on Folder.FolderId=File.FolderId where " +
					"Folder.ProjectId=" + iProjectId
				)
			);

			//create a temp table to hold the list of file version timestamps corresponding to the requested
			//timestamp
			Progress( "Querying requested file versions" );
			m_DB.ExecuteNonQuery(
				new Query( "create temp table maxfv(FileId INTEGER, Timestamp TEXT)" )
			);
			m_DB.ExecuteNonQuery(
				new Query( "create index maxfv_idx on maxfv(FileId, Timestamp)" )
			);
			m_DB.ExecuteNonQuery(
				new Query(
					"insert into maxfv(FileId, Timestamp) " +
					"select FileVersion.FileId as fid, max(FileVersion.Timestamp) as maxts " +
					"from f inner join FileVersion on f.FileId=FileVersion.FileId " +
					"where FileVersion.Timestamp <= '" + DBString( strTimestamp ) + "' " +
					"group by FileVersion.FileId"
				)
			);

			//select all data using a multitable query from the temp table
			Progress( "Querying file version metadata" );
			Query q = new Query(
				"select FileVersion.* from maxfv inner join FileVersion "+
				"on FileVersion.FileId=maxfv.FileId and FileVersion.Timestamp=maxfv.Timestamp "+
				"where FileVersion.Action <> {2}"
			);
			q.Params[0] = strTimestamp;
			q.Params[1] = iProjectId;
			q.Params[2] = 3;
			m_DB.Execute( q );

			//create the version array
			Progress( "Packing data for network" );
			VersionMetadata[] fvms = new VersionMetadata[m_DB.DataTable.Rows.Count];
			for( int i = 0; i < m_DB.DataTable.Rows.Count; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				fvms[i] = new VersionMetadata( int.Parse( r["FileVersion.FileVersionId"].ToString() ),
					r["FileVersion.Timestamp"].ToString(), r["FileVersion.User"].ToString(), r["FileVersion.Label"].ToString(),
					int.Parse( r["FileVersion.FileId"].ToString() ), r["FileVersion.FullPath"].ToString(),
					int.Parse( r["FileVersion.ContentBegin"].ToString() ), int.Parse( r["FileVersion.ContentLength"].ToString() ),
					int.Parse( r["FileVersion.Action"].ToString() ) );
			}

			//remove the temp tables
			m_DB.ExecuteNonQuery(
				new Query( "drop table maxfv" )
			);
			m_DB.ExecuteNonQuery(
				new Query( "drop table f" )
			);

			return fvms;
		}

		public VersionMetadata[] GetProjectVersion( int iProjectVersionId )
		{
			ProjectVersionMetadata pvm = GetProjectVersionInfo( iProjectVersionId );

			return GetProjectVersion( pvm.ProjectId, pvm.Timestamp );
		}

		/// <summary>
		/// Adds a folder to the database
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="strParentId"></param>
		/// <param name="strName"></param>
		public void AddFolder( int iProjectId, int iParentId, string strName )
		{
			Query q = new Query( "insert into Folder(ProjectId, ParentId, Name) values({0}, {1}, '{2}')" );
			q.Params[0] = iProjectId;
			q.Params[1] = iParentId;
			q.Params[2] = DBString( strName );
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Returns an array of FolderMetadata objects, for the subtree
		/// rooted at the given folder id.
		/// </summary>
		/// <param name="iParentId"></param>
		/// <returns></returns>
		public ArrayList GetDeepSubfolders( int iFolderId )
		{
			return GetDeepSubfolders( iFolderId, true );
		}

		/// <summary>
		/// Returns an array of FolderMetadata objects, for the subtree
		/// rooted at the given folder id.
		/// </summary>
		/// <param name="iParentId"></param>
		/// <returns></returns>
		private ArrayList GetDeepSubfolders( int iFolderId, bool bAuxiliaryData )
		{
			//create a queue to hold the current large-basis query state
			ArrayList aqueue = new ArrayList();

			//create a list to hold all the resulting folders
			ArrayList afolders = new ArrayList();
			aqueue.Add( GetFolder( iFolderId, false ) );

			while( aqueue.Count > 0 )
			{
				FolderMetadata fm = (FolderMetadata)aqueue[0];
				aqueue.RemoveAt( 0 );

				//get the subfolders of this folder
				Progress( "Querying subfolders of " + fm.Name );
				FolderMetadata[] asubfolders = GetSubfolders( fm.ProjectId, fm.Id, bAuxiliaryData );

				//add them to the work queue and the result list
				aqueue.AddRange( asubfolders );
				afolders.AddRange( asubfolders );
			}
			return afolders;
		}

		/// <summary>
		/// Returns the number of subfolders directly contained
		/// within a specified folder.
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="iParentId"></param>
		/// <returns></returns>
		private int GetSubfolderCount( int iParentId, int iProjectId )
		{
			Query q = new Query( "select count(Folder.FolderId) from Folder where ParentId={0} and ProjectId={1}" );
			q.Params[0] = iParentId;
			q.Params[1] = iProjectId;
			return int.Parse( m_DB.ExecuteScalar( q ).ToString() );
		}

		private int GetFileCount( int iFolderId )
		{
			Query q = new Query( "select count(File.FileId) from File where FolderId={0}" );
			q.Params[0] = iFolderId;
			return int.Parse( m_DB.ExecuteScalar( q ).ToString() );
		}

		private FolderMetadata[] GetSubfolders( int iProjectId, int iParentId, bool bAuxiliaryData )
		{
			string strFullPath = "";

			if( bAuxiliaryData )
			{
				//get the parent paath
				strFullPath = GetFolderFullPath( iParentId );
			}

			Query q = new Query( "select Folder.* from Folder where ProjectId={0} and ParentId={1} order by upper(Name)" );
			q.Params[0] = iProjectId;
			q.Params[1] = iParentId;
			m_DB.Execute( q );

			//get a copy of the returned table
			DataTable dt = m_DB.DataTable.Copy();

			//create array of folder metadata objects
			FolderMetadata[] foldermetas = new FolderMetadata[dt.Rows.Count];

			//for each entry
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//get the metadata
				DataRow dr = dt.Rows[i];

				string strFolderPath = "";
				int iFileCount = 0;
				int iSubfolderCount = 0;

				if( bAuxiliaryData )
				{
					//parse the metadata into the full path
					if( strFullPath == "" )
						strFolderPath = (string)dr["Name"];
					else
						strFolderPath = strFullPath + (string)dr["Name"];

					iFileCount = GetFileCount( int.Parse( dr["FolderId"].ToString() ) );
					iSubfolderCount = GetSubfolderCount( int.Parse( dr["FolderId"].ToString() ), iProjectId );
				}

				//create the object
				foldermetas[i] = new FolderMetadata(
					int.Parse( dr["FolderId"].ToString() ), dr["Name"].ToString(),
					int.Parse( dr["ProjectId"].ToString() ), int.Parse( dr["ParentId"].ToString() ),
					strFolderPath, iFileCount, iSubfolderCount
				);
			}

			return foldermetas;
		}

		/// <summary>
		/// Returns an array of FolderMetadata objects
		/// for all the subfolders in a project
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="iParentId"></param>
		/// <returns></returns>
		public FolderMetadata[] GetSubfolders( int iProjectId, int iParentId )
		{
			return GetSubfolders( iProjectId, iParentId, true );
		}

		/// <summary>
		/// Returns a FolderMetadata object for the specified folder,
		/// including its full path and counts
		/// </summary>
		public FolderMetadata GetFolder( int iFolderId )
		{
			return GetFolder( iFolderId, true );
		}

		/// <summary>
		/// Returns an array of FolderMetadata objects for all the
		/// root folders in the database
		/// </summary>
		/// <param name="iFolderId"></param>
		public FolderMetadata[] GetRootFolders()
		{
			Query q = new Query( "select Folder.* from Folder where ParentId=-1 order by upper(Name)" );
			m_DB.Execute( q );

			//get a copy of the returned table
			DataTable dt = m_DB.DataTable.Copy();

			//create array of folder metadata objects
			FolderMetadata[] foldermetas = new FolderMetadata[dt.Rows.Count];

			//for each entry
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				//get the metadata
				DataRow dr = dt.Rows[i];

				int iFileCount = 0;
				int iSubfolderCount = 0;

				iFileCount = GetFileCount( int.Parse( dr["FolderId"].ToString() ) );
				int iProjectId = int.Parse( dr["ProjectId"].ToString() );
				iSubfolderCount = GetSubfolderCount(
					int.Parse( dr["FolderId"].ToString() ), iProjectId );

				//create the object
				foldermetas[i] = new FolderMetadata(
					int.Parse( dr["FolderId"].ToString() ), dr["Name"].ToString(),
					iProjectId, int.Parse( dr["ParentId"].ToString() ), "",
					iFileCount, iSubfolderCount
				);
			}

			return foldermetas;
		}


		/// <summary>
		/// Returns the id of the folder with a  given name in a given project +
		/// index, or -1 if the folder is not found
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="iParentId"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public int GetFolderId( int iProjectId, int iParentId, string strName )
		{			
			Query q = new Query( "select FolderId from Folder where ProjectId={0} and ParentId={1} and Name like '{2}'" );
			q.Params[0] = iProjectId;
			q.Params[1] = iParentId;
			q.Params[2] = DBString( strName );
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return -1;

			return int.Parse( m_DB.DataTable.Rows[0]["FolderId"].ToString() );
		}

		/// <summary>
		/// Returns the project id for a specified folder
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		public int GetFolderProjectId( int iFolderId )
		{			
			Query q = new Query( "select ProjectId from Folder where FolderId={0}" );
			q.Params[0] = iFolderId;
			return int.Parse( m_DB.ExecuteScalar( q ).ToString() );
		}

		/// <summary>
		/// Inserts a label into the database for each file in the entire folder subtree
		/// rooted at the given folder id
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <param name="strLabel"></param>
		/// <param name="Action"></param>
		/// <param name="iUserId"></param>
		public void LabelFolder( int iFolderId, string strLabel, int Action, int iUserId )
		{
			LabelFolder( iFolderId, strLabel, Action, GetUser( iUserId ).Login );
		}
		/// <summary>
		/// Inserts a label into the database for each file in the entire folder subtree
		/// rooted at the given folder id
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <param name="strLabel"></param>
		/// <param name="Action"></param>
		/// <param name="strUser"></param>
		public void LabelFolder( int iFolderId, string strLabel, int Action, string strUser )
		{
			//get the parent path of this folder
			FolderMetadata fm = GetFolder( iFolderId, false );
			string strRootPath;
			if( fm.ParentId == -1 ) 
				strRootPath = "";
			else
				strRootPath = GetFolderFullPath( fm.ParentId ).TrimEnd( '\\' );

			LabelFolder( iFolderId, strLabel, strUser, Action, strRootPath );
		}


		/// <summary>
		/// logically private recursive function that actually does the grunt
		/// work of LabelFolder
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <param name="strLabel"></param>
		/// <param name="strUser"></param>
		/// <param name="Action"></param>
		/// <param name="strRootPath"></param>
		private void LabelFolder( int iFolderId, string strLabel, string strUser, int Action, string strRootPath )
		{
			FolderMetadata fm = GetFolder( iFolderId, false );
			string strFolderPath;
			if( strRootPath == "" )
			{
				if( fm.ParentId == -1 ) 
					strFolderPath = "";
				else
					strFolderPath = fm.Name;
			}
			else
				strFolderPath = strRootPath + '\\' + fm.Name;

			//get a list of all the files in this folder
			Query q = new Query( "select FileId, Name from File where FolderId={0}" );
			q.Params[0] = iFolderId;
			m_DB.Execute( q );
			DataTable dt = m_DB.DataTable.Copy();

			//label all version of all the files in this folder
			for( int i = 0; i < dt.Rows.Count; i++ )
			{
				DataRow r = dt.Rows[i];
				int iFileId = int.Parse( r["FileId"].ToString() );
				string strName = (string)r["Name"];

				//get metadata about this file
				VersionMetadata vm = GetLatestVersionInfo( iFileId );
				string strFullPath;
				if( strFolderPath == "" )
					strFullPath = strName;
				else
					strFullPath = strFolderPath + '\\' + strName;

				AddVersion( iFileId, strFullPath, vm.ContentBegin,
					vm.ContentLength, strLabel, CurrentTimestamp(), Action, strUser );
			}

			//get the immediate subfolders of this folder
			FolderMetadata[] asubfolders = GetSubfolders( fm.ProjectId, iFolderId, false );

			//and iteratively label their child folders
			foreach( FolderMetadata childFM in asubfolders )
			{
				Progress( "Labelling " + strFolderPath + '\\' + childFM.Name );
				LabelFolder( childFM.Id, strLabel, strUser, Action, strFolderPath );
			}
		}

		/// <summary>
		/// Renames the specified folder in the database
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <param name="strName"></param>
		public void RenameFolder( int iFolderId, string strName, int iUserId )
		{
			//Update the database entry
			Query q = new Query( "update Folder set Name='{0}' where FolderId={1}" );
			q.Params[0] = DBString( strName );
			q.Params[1] = iFolderId;
			m_DB.ExecuteNonQuery( q );

			//label every file in the subtree w/ a renamed entry
			LabelFolder( iFolderId, "Folder renamed", 5, iUserId );
		}

		/// <summary>
		/// Returns true if the specified folder exists in the database
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="iParentId"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public bool FolderExists( int iProjectId, int iParentId, string strName )
		{
			return GetFolderId( iProjectId, iParentId, strName ) != -1;
		}


		/// <summary>
		/// Recursively deletes  folder, all its subfolders, and all the files in those folders
		/// from the database
		/// </summary>
		/// <param name="iFolderId"></param>
		public void DeleteFolder( int iProjectId, int iFolderId, string strUser )
		{
			//archive every file in the folder
			FileMetadata[] fms = GetFiles( iFolderId, false );
			for( int i = 0; i < fms.Length; i++ )
			{
				//delete the file's database entry itself
				ArchiveFile( fms[i].Id, strUser );
			}

			//for each subfolder
			FolderMetadata[] fmsub = GetSubfolders( iProjectId, iFolderId, false );
			foreach( FolderMetadata fm in fmsub )
			{
				Progress( "Archiving folder " + fm.Name );

				//and delete the entire subtree, including the files, bebopity bop ba doo
				DeleteFolder( fm.ProjectId, fm.Id, strUser );
			}

			//finally, delete this folder
			Query q = new Query( "delete from Folder where FolderId={0}" );
			q.Params[0] = iFolderId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Recursively deletes  folder, all its subfolders, and all the files in those folders
		/// from the database
		/// </summary>
		/// <param name="iFolderId"></param>
		public void DeleteFolder( int iProjectId, int iFolderId, int iUserId )
		{
			DeleteFolder( iProjectId, iFolderId, GetUser( iUserId ).Login );
		}

		/// <summary>
		/// Returns the full path for a given folder
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		public string GetFolderFullPath( int iFolderId )
		{
			string strFullPath = "";
			FolderMetadata fm = GetFolder( iFolderId, false );
			while( fm != null )
			{
				strFullPath = fm.Name + '\\' + strFullPath;
				fm = GetFolder( fm.ParentId, false );
			}

			//strip off the project folder from the front
			strFullPath = strFullPath.Substring( strFullPath.IndexOf('\\') + 1  );

			return strFullPath;
		}

		/// <summary>
		/// Moves an existing folder to a new parent
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <param name="iParentId"></param>
		public void MoveFolder( int iFolderId, int iParentId, int iUserId )
		{
			//change the folder parent id
			Query q = new Query( "update Folder set ParentId={0} where FolderId={1}" );
			q.Params[0] = iParentId;
			q.Params[1] = iFolderId;
			m_DB.ExecuteNonQuery( q );

			//label all te files in the subtree with a moved label
			LabelFolder( iFolderId, "Folder moved", 8, iUserId );
		}

		/// <summary>
		///  returns a single FolderMetadata object representaing the 
		///  specified folder
		/// </summary>
		/// <param name="iFolderId"></param>
		/// <returns></returns>
		private FolderMetadata GetFolder( int iFolderId, bool bAuxialliaryData )
		{
			//get the full path if requested
			string strFullPath = "";
			int iFileCount = 0;
			int iFolderCount = 0;

			Query q = new Query( "select Folder.* from Folder where FolderId={0}" );
			q.Params[0] = iFolderId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			if( bAuxialliaryData )
			{
				strFullPath = GetFolderFullPath( iFolderId );
				iFileCount = GetFileCount( iFolderId );
				iFolderCount = GetSubfolderCount( iFolderId, GetFolderProjectId( iFolderId ) ); 
			}
			return new FolderMetadata(
				int.Parse( r["FolderId"].ToString() ), r["Name"].ToString(),
				int.Parse( r["ProjectId"].ToString() ), int.Parse( r["ParentId"].ToString() ),
				strFullPath, iFileCount, iFolderCount
			);
		}

		/// <summary>
		/// Returns a folder id of the parent ID, creating folders on the way
		/// down to instantiate the specified path if it doesn't already exist
		/// </summary>
		/// <param name="iProjectId"></param>
		/// <param name="strPath"></param>
		/// <returns></returns>
		public int ForcePath( int iProjectId, string strPath )
		{
			ProjectMetadata pm = GetProject( iProjectId );
			FolderMetadata ParentFolder = GetFolder( GetFolderId( iProjectId, -1, pm.Name ), false );
			int iFolderId = ParentFolder.Id;

			if( strPath == "" )
				return iFolderId;

			//parse the path
			string[] astrFolders = strPath.Split('\\');
		
			//find the folder id
			for( int i = 0; i < astrFolders.Length; i++ )
			{
				iFolderId = GetFolderId( iProjectId, ParentFolder.Id, astrFolders[i] );

				//if the requested folder doesn't exist, create it
				if( iFolderId == -1 )
				{
					AddFolder( iProjectId, ParentFolder.Id, astrFolders[i] );
					iFolderId = GetFolderId( iProjectId, ParentFolder.Id, astrFolders[i] );
				}

				ParentFolder = GetFolder( iFolderId, false );
			}

			return iFolderId;
		}

		/// <summary>
		/// Undeletes a project, returning all data to the project
		/// </summary>
		/// <param name="iProjectId"></param>
		public void RestoreProject( int iProjectId, int iUserId )
		{
			//get it
			ProjectArchiveMetadata pam = GetArchivedProject( iProjectId );

			//create a project
			Query q = new Query( "insert into Project(ProjectId, Name, Creator) values ({2}, '{0}', '{1}')" );
			q.Params[0] = DBString( pam.Name );
			q.Params[1] = DBString( pam.Creator );
			q.Params[2] = iProjectId;
			m_DB.ExecuteNonQuery( q );
			AddFolder( iProjectId, -1, pam.Name );

			//delete the archive entry
			q = new Query( "delete from ProjectArchive where ProjectId={0}" );
			q.Params[0] = iProjectId;
			m_DB.ExecuteNonQuery( q );

			//unarchive all files that are currently archived to this project (those archived with it:
			//their latest versions at its archive time are the archive entries themselves)
			string strUser = GetUser( iUserId ).Login;
			foreach( FileArchiveMetadata fam in GetArchivedFiles() )
			{
				if( fam.ProjectId == iProjectId && String.CompareOrdinal( fam.Timestamp, pam.Timestamp ) >= 0 )
					RestoreFile( fam.FileId, strUser );
			}
		}

		/// <summary>
		/// Unarchives a file to its original folder, and adds appropriate entries to the file version table.
		/// </summary>
		/// <param name="iFileId"></param>
		public void RestoreFile( int iFileId, int iUserId )
		{
			RestoreFile( iFileId, GetUser( iUserId ).Login );
		}
		/// <summary>
		/// Unarchives a file to its original folder, and adds appropriate entries to the file version table.
		/// </summary>
		/// <param name="iFileId"></param>
		public void RestoreFile( int iFileId, string strUser )
		{
			//get it
			FileArchiveMetadata fam = GetArchivedFile( iFileId );
			string strPath = FileUtilities.RemoveSlash( FileUtilities.ExtractPath( fam.FullPath ) );

			//get the destination folder id
			int iFolderId = ForcePath( fam.ProjectId, strPath );
			
			//insert a file entry
			Query q = new Query( "insert into File(FileId, FolderId, Name, Creator, EditorId) values ({4}, {0}, '{1}', '{2}', {3})" );
			q.Params[0] = iFolderId;
			q.Params[1] = DBString( fam.Name );
			q.Params[2] = DBString( fam.Creator );
			q.Params[3] = -1;
			q.Params[4] = iFileId;
			m_DB.ExecuteNonQuery( q );

			//add a label indicating it has been restored
			VersionMetadata fvm = GetLatestVersionInfo( iFileId );
			AddVersion( iFileId, fam.FullPath, fvm.ContentBegin, fvm.ContentLength, "Restored",
				CurrentTimestamp(), 4, strUser );

			//remove the archive entry
			q = new Query( "delete from FileArchive where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.ExecuteNonQuery( q );
		}

		/// <summary>
		/// Returns the archived metadata associated with a given file id, or null
		/// if the file is not currently archived.
		/// </summary>
		/// <param name="iFileId"></param>
		/// <returns></returns>
		public FileArchiveMetadata GetArchivedFile( int iFileId )
		{
			Query q = new Query( "select * from FileArchive where FileId={0}" );
			q.Params[0] = iFileId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new FileArchiveMetadata(
				int.Parse( r["FileArchiveId"].ToString() ),
				int.Parse( r["FileId"].ToString() ),
				int.Parse( r["ProjectId"].ToString() ),
				r["Project"].ToString(),
				r["Name"].ToString(),
				r["Creator"].ToString(),
				r["Archiver"].ToString(),
				r["Timestamp"].ToString(),
				r["FullPath"].ToString()
			);
		}

		/// <summary>
		/// Returns an array of FileArchiveMetadata objects, or an array of length 0
		/// if there are no archived files.
		/// </summary>
		/// <param name="iFileId"></param>
		/// <returns></returns>
		public FileArchiveMetadata[] GetArchivedFiles()
		{
			Query q = new Query( "select * from FileArchive order by upper(Name)" );
			m_DB.Execute( q );

			FileArchiveMetadata[] ams = new FileArchiveMetadata[m_DB.DataTable.Rows.Count];

			for( int i = 0; i < ams.Length; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				ams[i] = new FileArchiveMetadata(
					int.Parse( r["FileArchiveId"].ToString() ),
					int.Parse( r["FileId"].ToString() ),
					int.Parse( r["ProjectId"].ToString() ),
					r["Project"].ToString(),
					r["Name"].ToString(),
					r["Creator"].ToString(),
					r["Archiver"].ToString(),
					r["Timestamp"].ToString(),
					r["FullPath"].ToString()
				);
			}
			return ams;
		}

		/// <summary>
		/// Returns the archived metadata associated with a given project id, or null
		/// if the project is not currently archived.
		/// </summary>
		/// <param name="iFileId"></param>
		/// <returns></returns>
		public ProjectArchiveMetadata GetArchivedProject( int iProjectId )
		{
			Query q = new Query( "select * from ProjectArchive where ProjectId={0}" );
			q.Params[0] = iProjectId;
			m_DB.Execute( q );

			if( m_DB.DataTable.Rows.Count == 0 )
				return null;

			DataRow r = m_DB.DataTable.Rows[0];

			return new ProjectArchiveMetadata(
				int.Parse( r["ProjectArchiveId"].ToString() ),
				int.Parse( r["ProjectId"].ToString() ),
				r["Name"].ToString(),
				r["Creator"].ToString(),
				r["Archiver"].ToString(),
				r["Timestamp"].ToString()
			);
		}

		/// <summary>
		/// Returns an array of ProjectArchiveMetadata objects, or an array of length 0
		/// if there are no archived projects.
		/// </summary>
		/// <param name="iFileId"></param>
		/// <returns></returns>
		public ProjectArchiveMetadata[] GetArchivedProjects()
		{
			Query q = new Query( "select * from ProjectArchive order by upper(Name)" );
			m_DB.Execute( q );

			ProjectArchiveMetadata[] pams = new ProjectArchiveMetadata[m_DB.DataTable.Rows.Count];

			for( int i = 0; i < pams.Length; i++ )
			{
				DataRow r = m_DB.DataTable.Rows[i];

				pams[i] = new ProjectArchiveMetadata(
					int.Parse( r["ProjectArchiveId"].ToString() ),
					int.Parse( r["ProjectId"].ToString() ),
					r["Name"].ToString(),
					r["Creator"].ToString(),
					r["Archiver"].ToString(),
					r["Timestamp"].ToString()
				);
			}
			return pams;
		}

		/// <summary>
		/// Returns the complete path to the database: We assume that the database is located
		/// in the 'data' directory, which is contained in the root application directory
		/// </summary>
		/// <returns></returns>
		public string DatabasePath
		{
			get 
			{
				string strDatabasePath = FileUtilities.SlashEnd(System.Windows.Forms.Application.StartupPath) + "data\\symenia.db";

				FileUtilities.ForceDirectoryPath( strDatabasePath );

				return strDatabasePath;
			}
		}

		/// <summary>
		/// Closes the database connection
		/// </summary>
		public void CloseDatabase()
		{
			if( m_DB != null )
			{
				m_DB.Close();
				m_DB = null;
			}

			//close the content file as well
			CloseContentFile();
		}

		/// <summary>
		/// Deletes the database     
		/// </summary>
		public void DeleteDatabase()
		{
			//close it
			CloseDatabase();

			//delete it
			if( System.IO.File.Exists( DatabasePath ) )
				System.IO.File.Delete( DatabasePath );
		}

		/// <summary>
		/// Creates a new database (deletes an old one if there is one)
		/// </summary>
		public void CreateDatabase()
		{
			//delete the old one
			DeleteDatabase();

			//open a database connection
			m_DB = new SQLiteNET.DataBase( DatabasePath );

			//create the database from the table creation file
			Scripting.CreateTablesFromEmbeddedDefinitionFile( ref m_DB, "DatabaseTables.txt" );

			//create indeces
			Query q = new Query( "create index FileVersion_DualIndex on FileVersion(FileId, Timestamp)" );
			m_DB.ExecuteNonQuery( q );

			//insert the default administrator
			InsertDefault();

			//close it ... for now
			m_DB.Close();
		}

		/// <summary>
		/// Inserts default data into the database
		/// </summary>
		private void InsertDefault()
		{
			BlowFish bf = new BlowFish("BLOWFISH_KEY_PLACEHOLDER");
			AddUser( "root", bf.encrypt(" "), 1 );
		}

		/// <summary>
		/// Opens the database, creating it if it doesn't already exist
		/// </summary>
		public void OpenDatabase()
		{
			//close an existing database:
			CloseDatabase();

			//check to see if the database already exists
			if( !System.IO.File.Exists( DatabasePath ) )
			{
				//not there, so create it
				CreateDatabase();
			}

			//either way, open it
			m_DB = new SQLiteNET.DataBase( DatabasePath );

			//open the content file (creates if non-existent)
			OpenContentFile();
		}

		/// <summary>
		/// Performs a database clean (a 'vacuum' in SQL Lite terminology)
		/// </summary>
		public void VacuumDatabase()
		{
			m_DB.ExecuteNonQuery( "vacuum" );
		}

		#endregion

		#region Transactions

		/// <summary>
		/// True if the database has been instructed to perform an 'atomic' update,
		/// false if not
		/// </summary>
		public bool InTransaction
		{
			get { return m_bInTransaction; }
		}

		/// <summary>
		/// Starts a transaction
		/// </summary>
		public void BeginTransaction()
		{
			//save the timestamp
			m_strTimestamp = CurrentTimestamp();

			m_DB.ExecuteNonQuery( new Query( "BEGIN" ) );
			m_bInTransaction = true;
		}

		/// <summary>
		/// Ends a transaction.
		/// </summary>
		public void CommitTransaction()
		{
			m_DB.ExecuteNonQuery( new Query( "COMMIT" ) );
			m_bInTransaction = false;
		}

		/// <summary>
		/// Rolls back a transaction
		/// </summary>
		public void RollbackTransaction()
		{
			m_DB.ExecuteNonQuery( new Query( "ROLLBACK" ) );
			m_bInTransaction = false;
		}

		#endregion

		#region Database properties

		//this object represents our database connection
		private DataBase m_DB = null;

		//this identifies the current transaction timestamp
		private string m_strTimestamp = "";

		//this identifies if we're in an 'transaction'
		private bool m_bInTransaction = false;

		#endregion

		#region Events

		/// <summary>
		/// This delegate is used to allow the server to pass messages to the client
		/// </summary>
		private ProgressEvent m_ProgressEvent = null;

		#endregion

		#region Database Content information

		private System.IO.FileStream m_fsContent = null;
		private int m_iNextContentPos = 0;

		private class Query
		{
			public Query( string sql )
			{
				SQL = sql;
			}

			public static implicit operator string( Query q )
			{
				StringBuilder sb = new StringBuilder("");
				sb.AppendFormat( q.SQL, q.Params );
				string t = sb.ToString();
				return t;
			}

			public object[] Params = new object[20];
			public string SQL = "";
		}

		#endregion
	}
}
