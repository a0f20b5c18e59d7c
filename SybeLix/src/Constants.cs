using System;

namespace SybeLix
{
	/// <summary>
	/// Constants used in the application
	/// </summary>
	public class Constants
	{
        public const string ClientAppTitle = "SYMENIA Client";

        #region Date/Time Constants

        /// <summary>
		/// The format of database timestamps
		/// </summary>
		public const string TimestampFormatDB = "yyyyMMddHHmmss";
		/// <summary>
		/// The format of user-displayed timestamps
		/// </summary>
		public const string TimestampFormatShow = "MM/dd/yyyy hh:mm:ss tt";

		#endregion // Date/Time Constants

		#region Tool Titles

		/// <summary>
		/// Tool title for Add File
		/// </summary>
		public const string AddFileToolTitle = "Add file to SYMENIA";
		/// <summary>
		/// Tool title for Add Project
		/// </summary>
		public const string AddProjectToolTitle = "Add project to SYMENIA";
		/// <summary>
		/// Tool title for check in
		/// </summary>
		public const string CheckInToolTitle = "Check in to SYMENIA";
		/// <summary>
		/// Tool title for check out
		/// </summary>
		public const string CheckOutToolTitle = "Check out from SYMENIA";
		/// <summary>
		/// Tool title for compare
		/// </summary>
		public const string CompareToolTitle = "Compare to SYMENIA version";
		/// <summary>
		/// Tool title for get latest
		/// </summary>
		public const string GetLatestToolTitle = "Get latest version from SYMENIA";
		/// <summary>
		/// Tool title for labeling a project
		/// </summary>
		public const string LabelProjectToolTitle = "Label project in SYMENIA";
		/// <summary>
		/// Tool title for client open
		/// </summary>
		public const string OpenSYMENIAClientToolTitle = "Open SYMENIA client";
		/// <summary>
		/// Tool title for uncheckout
		/// </summary>
		public const string UnCheckOutToolTitle = "Un-check out from SYMENIA";
		/// <summary>
		/// Tool title for check in all
		/// </summary>
		public const string CheckInAllToolTitle = "Check in all project files to SYMENIA";
		/// <summary>
		/// Tool title for check out project file
		/// </summary>
		public const string CheckOutProjectFileToolTitle = "Check out project file from SYMENIA";
		/// <summary>
		/// Tool title for check in project file
		/// </summary>
		public const string CheckInProjectFileToolTitle = "Check in project file to SYMENIA";


		#endregion // Tool Titles

		#region Registry Settings

		/// <summary>
		/// The encryption key used for registry key and database enc/dec
		/// </summary>
		public const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
		/// <summary>
		/// The trial length
		/// </summary>
		public const int TrialLength = 30;
		/// <summary>
		/// options flag to activate the console output for all executables
		/// </summary>
		public const int ToolOptionsConsole = 26;
		/// <summary>
		/// options flag to activate the windowing for all executables
		/// </summary>
		public const int ToolOptionsWindowed = 17;

		#endregion // Registry Settings

		#region Version Actions

		public class VersionAction
		{
			/// <summary>
			/// File or Binary Checked In
			/// </summary>
			public const int CheckIn				= 1;
			/// <summary>
			/// File or Binary Renamed (Deleted)
			/// </summary>
			public const int Rename					= 2;
			/// <summary>
			/// File or Binary Archived
			/// </summary>
			public const int Archive				= 3;
			/// <summary>
			/// File or Binary Restored from Archive
			/// </summary>
			public const int Restore				= 4;
			/// <summary>
			/// Folder Renamed
			/// </summary>
			public const int FolderRename			= 5;
			/// <summary>
			/// File or Binary Rollback
			/// </summary>
			public const int Rollback				= 6;
			/// <summary>
			/// File or Binary Moved
			/// </summary>
			public const int Move					= 7;
			/// <summary>
			/// Folder Moved
			/// </summary>
			public const int FolderMove				= 8;
			/// <summary>
			/// Project version made
			/// </summary>
			public const int ProjectVersion			= 9;
		}

		#endregion // Version Actions

		/// <summary>
		/// Number of Version records to bring down initially
		/// </summary>
		public const int InitialRecordLimit = 40;
		/// <summary>
		/// Location of the help files
		/// </summary>
		public const string HelpDir = "http://www.pelrilin.com/svsdoc/";

		#region Message Box Settings

		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileCheckOutOverwrite = "MBFileCheckOutOverwrite";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileUnCheckOutOverwrite = "MBFileUnCheckOutOverwrite";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileGetLatestOverwrite = "MBFileGetLatestOverwrite";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileGetVersionOverwrite = "MBFileGetVersionOverwrite";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileArchive = "MBFileArchive";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileDelete = "MBFileDelete";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBFileRollback = "MBFileRollback";
		/// <summary>
		/// MB saved file as settings Key
		/// </summary>
		public const string MBAddOOBFile = "MBAddOOBFile";
		/// <summary>
		/// MB saved folder as settings Key
		/// </summary>
		public const string MBFolderCheckOutOverwrite = "MBFolderCheckOutOverwrite";
		/// <summary>
		/// MB saved folder as settings Key
		/// </summary>
		public const string MBFolderUnCheckOutOverwrite = "MBFolderUnCheckOutOverwrite";
		/// <summary>
		/// MB saved folder as settings Key
		/// </summary>
		public const string MBFolderGetLatestOverwrite = "MBFolderGetLatestOverwrite";
		/// <summary>
		/// MB saved folder as settings Key
		/// </summary>
		public const string MBFolderArchive = "MBFolderArchive";
		/// <summary>
		/// MB saved folder as settings Key
		/// </summary>
		public const string MBProjectArchive = "MBProjectArchive";
		/// <summary>
		/// MB saved user as settings Key
		/// </summary>
		public const string MBUserDelete = "MBUserDelete";

		#endregion // Message Box Settings

	}
}
