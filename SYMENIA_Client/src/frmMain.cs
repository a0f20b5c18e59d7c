/*
 * Main window of a version-control client. It connects to a server, shows projects and folders in
 * a tree on the left, and on the right lists the selected folder's files, each file's versions and
 * content, and snapshots of a whole project by label or by date. Menu and popup handlers pass the
 * current selection, together with the shared m_Settings and m_Client, to m_ClientUtilities for
 * check-out, check-in, archive and rollback work, then refresh the lists that changed. Selection
 * changes flow through UpdateSelectedItem, which re-enables menus and then reloads project
 * details, project versions, files and versions in that order. Exceptions from server calls in
 * most handlers go to HandleUngracefulDisconnect, which drops the connection and empties the
 * views.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using SybeLix;
using SybeLix.Client.Forms;
using SybeLix.Client;
using SybeLix.Metadata;
using SybeLix.Security;
using System.Diagnostics;

namespace SYMENIA_Client
{
	/// <summary>
	/// A designer-built WinForms form, extended in its constructor with a project tree created in
	/// code; the class also holds the application entry point.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuConnect;
		private System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.StatusBarPanel pnlConnectionStatus;
		private System.Windows.Forms.Timer tmrKeepAlive;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuCheckOutFolder;
		private System.Windows.Forms.MenuItem mnuCheckInFolder;
		private System.Windows.Forms.MenuItem mnuUnCheckOutFolder;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuGetLatestVersionFolder;
		private System.Windows.Forms.OpenFileDialog dlgAddFiles;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tcDetails;
		private System.Windows.Forms.TabPage tpFileDetails;
		private System.Windows.Forms.Panel pnlFileDetailsRight;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel pnlFileDetailsLeft;
		private System.Windows.Forms.Panel pnlVersionList;
		private System.Windows.Forms.ListView lvwVersions;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colUser;
		private System.Windows.Forms.ColumnHeader colLabel;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.TabPage tpProjectDetails;
		private System.Windows.Forms.Panel pnlProjectDetailsRight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TreeView tvwProjectVersion;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.Panel pnlProjectDetailsLeft;
		private System.Windows.Forms.GroupBox gbBinding;
		private System.Windows.Forms.Button btnChangeBinding;
		private System.Windows.Forms.Label lblBindingSchema;
		private System.Windows.Forms.Label lblBindingPath;
		private System.Windows.Forms.MenuItem mnuVersion;
		private System.Windows.Forms.MenuItem mnuVersionRollback;
		private System.Windows.Forms.MenuItem mnuVersionDifferencesLocal;
		private System.Windows.Forms.MenuItem mnuVersionDifferencesLatest;
		private System.Windows.Forms.MenuItem mnuVersionGet;
		/// <summary>
		/// Shared helper that performs most server operations for the menus and raises connection,
		/// folder-deletion and new-version events back to this form.
		/// </summary>
		private SybeLix.Client.ClientUtilities m_ClientUtilities = new ClientUtilities();
		/// <summary>
		/// Settings store indexed by key; it supplies the timeout, server port, layout sizes,
		/// project bindings and related-file rules, and is handed to almost every helper call.
		/// </summary>
		private SybeLix.Settings m_Settings = new SybeLix.Settings();
		/// <summary>
		/// The single server connection used by the form, the tree and every helper call; its
		/// Connected flag decides which menus are enabled.
		/// </summary>
		private SybeLix.Client.Client m_Client = new SybeLix.Client.Client();
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.MenuItem mnuInternetDocumentation;
		/// <summary>
		/// One popup menu shared by the folder tree, the file list and the version list; its items
		/// are cleared and rebuilt from clones of the main menu each time it is shown.
		/// </summary>
		private System.Windows.Forms.ContextMenu ContextMenu;
		private System.Windows.Forms.StatusBarPanel pnlProgressStatus;
		/// <summary>
		/// Splash form shown at the start of the constructor and closed by the first tick of
		/// tmrHideSplash, or at once when the trial has run out.
		/// </summary>
		private frmSplash m_frmSplash = new frmSplash();
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem mnuArchiveFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblProjectName;
		private System.Windows.Forms.Label lblUnderTabControl;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpProjectVersionTime;
		private System.Windows.Forms.RadioButton rbLabelledVersion;
		private System.Windows.Forms.ListView lvwFiles;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.RadioButton rbDatedVersion;
		private SybeLix.Client.VersionViewer vvContent;
		private System.Windows.Forms.ListView lvwProjectVersions;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Button btnPreviewProjectVersion;
		private System.Windows.Forms.Panel pnlFileList;
		private System.Windows.Forms.Button cmdDownloadProjectVersion;
		private System.Windows.Forms.MenuItem mnuFolder;
		private System.Windows.Forms.MenuItem mnuNewFolder;
		private System.Windows.Forms.MenuItem mnuDeleteFolder;
		private System.Windows.Forms.MenuItem mnuAddFiles;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnuProjectChangeBinding;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem mnuProject;
		private System.Windows.Forms.MenuItem mnuNewProject;
		private System.Windows.Forms.MenuItem mnuRenameProject;
		private System.Windows.Forms.MenuItem mnuProjectLabelVersion;
		private System.Windows.Forms.MenuItem mnuProjectGetVersion;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem mnuProjectArchive;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuCheckOut;
		private System.Windows.Forms.MenuItem mnuCheckIn;
		private System.Windows.Forms.MenuItem mnuUnCheckOut;
		private System.Windows.Forms.MenuItem mnuGetLatestVersion;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem mnuClient;
		private System.Windows.Forms.MenuItem mnuDisconnect;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuRenameFolder;
		private System.Windows.Forms.MenuItem mnuAdministrativeTools;
		private System.Windows.Forms.CheckBox cbGroupFamilies;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Not set up by InitializeComponent but created and wired in the constructor; its selected
		/// project and folder drive every view on the right.
		/// </summary>
		private SybeLix.Client.ProjectTreeControl tvwFolders;
		private System.Windows.Forms.Timer tmrHideSplash;
		private System.Windows.Forms.MenuItem mnuRegister;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuBrowseArchive;
		private System.Windows.Forms.MenuItem mnuRefresh;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.StatusBarPanel pnlServerProgress;
		private System.Windows.Forms.MenuItem mnuVersionChanges;
		private System.Windows.Forms.MenuItem mnuToolsLabelsSince;
		private System.Windows.Forms.MenuItem mnuReconcileProject;
		private System.Windows.Forms.MenuItem mnuCheckInEverything;
		private System.Windows.Forms.MenuItem mnuReportBug;
		private System.Windows.Forms.MenuItem mnuFileRename;
		private System.Windows.Forms.MenuItem mnuLogServer;
		private System.Windows.Forms.MenuItem menuItem4;

		public frmMain()
		{
			// The splash is shown and painted before InitializeComponent so it is visible while
			// the rest of the form is built; Update forces the paint because no message loop is
			// running yet.
			m_frmSplash.Show();
			m_frmSplash.Update();

			InitializeComponent();

			m_ClientUtilities.OnConnected += new ClientUtilitiesEvent(m_ClientUtilities_OnConnected);
			m_ClientUtilities.OnDisconnected += new ClientUtilitiesEvent(m_ClientUtilities_OnDisconnected);
			m_ClientUtilities.OnUngracefullyDisconnected += new ClientUtilitiesEvent(m_ClientUtilities_OnUngracefullyDisconnected);
			m_ClientUtilities.OnFolderDeleted += new ClientUtilitiesEvent(m_ClientUtilities_OnFolderDeleted);
			m_ClientUtilities.OnFileArchived += new ClientUtilitiesFileEvent(m_ClientUtilities_OnFileArchived);
			m_ClientUtilities.OnVersionAdded += new ClientUtilitiesEvent(ForceRefreshVersions);

			// The tree has to be created after InitializeComponent, because pnlLeft, which hosts
			// it, exists only once the designer code has run.
			tvwFolders = new ProjectTreeControl();
			tvwFolders.Dock = DockStyle.Fill;
			tvwFolders.OnNetworkError += new TreeControlNetworkErrorEvent(tvwFolders_OnNetworkError);
			tvwFolders.OnSelectionChange += new TreeControlSelectionChanged(tvwFolders_OnSelectionChange);
			tvwFolders.MouseUp += new MouseEventHandler(tvwFolders_MouseUp);
			tvwFolders.AfterLabelEdit +=new NodeLabelEditEventHandler(tvwFolders_AfterLabelEdit);
			tvwFolders.HelpRequested +=new HelpEventHandler(tvwFolders_HelpRequested);
			pnlLeft.Controls.Add(tvwFolders);

			// Client progress events update the two left status-bar panels during server
			// round-trips.
			m_Client.OnWaitForPacketProgress += new WaitForPacketProgress(m_Client_OnWaitForPacketProgress);
			m_Client.OnProgress += new ProgressEvent(m_Client_OnProgress);
			// The setting holds seconds and the client expects milliseconds, so a stored "30"
			// becomes 30000; int.Parse throws if the setting is missing or not a number.
			m_Client.Timeout = int.Parse(m_Settings["Timeout"])*1000;

			// Without a valid registration the Register menu item is shown. Once TrialExpiration
			// returns -1, the splash is closed, a notice is shown and the register dialog opens.
			TrialSecurity SecurityMgr = new TrialSecurity(m_Settings);

			if (!SecurityMgr.ValidRegistration())
			{
				mnuRegister.Visible = true;

				if (SecurityMgr.TrialExpiration() == -1)
				{
					m_frmSplash.Close();

					MessageBox.Show("Your 30-day trial period has expired.  SYMENIA will no longer function without a registration key.", "SYMENIA Client");

					frmRegister frm = new frmRegister(SecurityMgr, m_Settings);

					// Cancelling the register dialog ends the process at once; a successful
					// registration hides the Register item again.
					if (frm.ShowDialog() != DialogResult.OK)
					{
						Process.GetCurrentProcess().Kill();
					}
					else
					{
						mnuRegister.Visible = false;
					}
				}
			}

			// Both views use the shell extension icon list, so file rows and snapshot nodes can
			// take an index from GetExtIconIndex by file extension.
			lvwFiles.SmallImageList = ShellIcons.ExtIcons;
			tvwProjectVersion.ImageList = ShellIcons.ExtIcons;
		}

		/// <summary>
		/// Server-side progress text goes to the middle status-bar panel.
		/// </summary>
		private void m_Client_OnProgress(string strProgress)
		{
			pnlServerProgress.Text = strProgress;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuClient = new System.Windows.Forms.MenuItem();
			this.mnuConnect = new System.Windows.Forms.MenuItem();
			this.mnuDisconnect = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.mnuRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuAdministrativeTools = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuProject = new System.Windows.Forms.MenuItem();
			this.mnuNewProject = new System.Windows.Forms.MenuItem();
			this.mnuRenameProject = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.mnuProjectLabelVersion = new System.Windows.Forms.MenuItem();
			this.mnuProjectGetVersion = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.mnuProjectChangeBinding = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.mnuProjectArchive = new System.Windows.Forms.MenuItem();
			this.mnuFolder = new System.Windows.Forms.MenuItem();
			this.mnuNewFolder = new System.Windows.Forms.MenuItem();
			this.mnuDeleteFolder = new System.Windows.Forms.MenuItem();
			this.mnuRenameFolder = new System.Windows.Forms.MenuItem();
			this.mnuAddFiles = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuCheckOutFolder = new System.Windows.Forms.MenuItem();
			this.mnuCheckInFolder = new System.Windows.Forms.MenuItem();
			this.mnuUnCheckOutFolder = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuGetLatestVersionFolder = new System.Windows.Forms.MenuItem();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuCheckOut = new System.Windows.Forms.MenuItem();
			this.mnuCheckIn = new System.Windows.Forms.MenuItem();
			this.mnuUnCheckOut = new System.Windows.Forms.MenuItem();
			this.mnuGetLatestVersion = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.mnuFileRename = new System.Windows.Forms.MenuItem();
			this.mnuArchiveFile = new System.Windows.Forms.MenuItem();
			this.mnuVersion = new System.Windows.Forms.MenuItem();
			this.mnuVersionRollback = new System.Windows.Forms.MenuItem();
			this.mnuVersionChanges = new System.Windows.Forms.MenuItem();
			this.mnuVersionDifferencesLocal = new System.Windows.Forms.MenuItem();
			this.mnuVersionDifferencesLatest = new System.Windows.Forms.MenuItem();
			this.mnuVersionGet = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuBrowseArchive = new System.Windows.Forms.MenuItem();
			this.mnuToolsLabelsSince = new System.Windows.Forms.MenuItem();
			this.mnuReconcileProject = new System.Windows.Forms.MenuItem();
			this.mnuCheckInEverything = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuLogServer = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuInternetDocumentation = new System.Windows.Forms.MenuItem();
			this.mnuReportBug = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.mnuRegister = new System.Windows.Forms.MenuItem();
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.pnlProgressStatus = new System.Windows.Forms.StatusBarPanel();
			this.pnlServerProgress = new System.Windows.Forms.StatusBarPanel();
			this.pnlConnectionStatus = new System.Windows.Forms.StatusBarPanel();
			this.tmrKeepAlive = new System.Windows.Forms.Timer(this.components);
			this.dlgAddFiles = new System.Windows.Forms.OpenFileDialog();
			this.tcDetails = new System.Windows.Forms.TabControl();
			this.tpFileDetails = new System.Windows.Forms.TabPage();
			this.pnlFileDetailsRight = new System.Windows.Forms.Panel();
			this.vvContent = new SybeLix.Client.VersionViewer();
			this.label2 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.pnlFileDetailsLeft = new System.Windows.Forms.Panel();
			this.pnlVersionList = new System.Windows.Forms.Panel();
			this.lvwVersions = new System.Windows.Forms.ListView();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colUser = new System.Windows.Forms.ColumnHeader();
			this.colLabel = new System.Windows.Forms.ColumnHeader();
			this.label4 = new System.Windows.Forms.Label();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.pnlFileList = new System.Windows.Forms.Panel();
			this.cbGroupFamilies = new System.Windows.Forms.CheckBox();
			this.lvwFiles = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.tpProjectDetails = new System.Windows.Forms.TabPage();
			this.lblProjectName = new System.Windows.Forms.Label();
			this.pnlProjectDetailsRight = new System.Windows.Forms.Panel();
			this.cmdDownloadProjectVersion = new System.Windows.Forms.Button();
			this.tvwProjectVersion = new System.Windows.Forms.TreeView();
			this.label5 = new System.Windows.Forms.Label();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.pnlProjectDetailsLeft = new System.Windows.Forms.Panel();
			this.btnPreviewProjectVersion = new System.Windows.Forms.Button();
			this.dtpProjectVersionTime = new System.Windows.Forms.DateTimePicker();
			this.rbDatedVersion = new System.Windows.Forms.RadioButton();
			this.lvwProjectVersions = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.gbBinding = new System.Windows.Forms.GroupBox();
			this.btnChangeBinding = new System.Windows.Forms.Button();
			this.lblBindingSchema = new System.Windows.Forms.Label();
			this.lblBindingPath = new System.Windows.Forms.Label();
			this.rbLabelledVersion = new System.Windows.Forms.RadioButton();
			this.ContextMenu = new System.Windows.Forms.ContextMenu();
			this.tmrHideSplash = new System.Windows.Forms.Timer(this.components);
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lblUnderTabControl = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pnlProgressStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlConnectionStatus)).BeginInit();
			this.tcDetails.SuspendLayout();
			this.tpFileDetails.SuspendLayout();
			this.pnlFileDetailsRight.SuspendLayout();
			this.pnlFileDetailsLeft.SuspendLayout();
			this.pnlVersionList.SuspendLayout();
			this.pnlFileList.SuspendLayout();
			this.tpProjectDetails.SuspendLayout();
			this.pnlProjectDetailsRight.SuspendLayout();
			this.pnlProjectDetailsLeft.SuspendLayout();
			this.gbBinding.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuClient,
																					  this.mnuProject,
																					  this.mnuFolder,
																					  this.mnuFile,
																					  this.mnuVersion,
																					  this.menuItem2,
																					  this.menuItem25});
			// 
			// mnuClient
			// 
			this.mnuClient.Index = 0;
			this.mnuClient.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuConnect,
																					  this.mnuDisconnect,
																					  this.menuItem31,
																					  this.mnuRefresh,
																					  this.menuItem3,
																					  this.mnuSettings,
																					  this.mnuAdministrativeTools,
																					  this.mnuExit});
			this.mnuClient.Text = "&Client";
			// 
			// mnuConnect
			// 
			this.mnuConnect.Index = 0;
			this.mnuConnect.Text = "&Connect";
			this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
			// 
			// mnuDisconnect
			// 
			this.mnuDisconnect.Index = 1;
			this.mnuDisconnect.Text = "&Disconnect";
			this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 2;
			this.menuItem31.Text = "-";
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Index = 3;
			this.mnuRefresh.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.mnuRefresh.Text = "&Refresh All";
			this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 4;
			this.menuItem3.Text = "-";
			// 
			// mnuSettings
			// 
			this.mnuSettings.Index = 5;
			this.mnuSettings.Text = "&Settings";
			this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			// 
			// mnuAdministrativeTools
			// 
			this.mnuAdministrativeTools.Index = 6;
			this.mnuAdministrativeTools.Text = "&Administrative Tools";
			this.mnuAdministrativeTools.Click += new System.EventHandler(this.mnuAdministrativeTools_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 7;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuProject
			// 
			this.mnuProject.Index = 1;
			this.mnuProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuNewProject,
																					   this.mnuRenameProject,
																					   this.menuItem27,
																					   this.mnuProjectLabelVersion,
																					   this.mnuProjectGetVersion,
																					   this.menuItem26,
																					   this.mnuProjectChangeBinding,
																					   this.menuItem29,
																					   this.mnuProjectArchive});
			this.mnuProject.Text = "&Project";
			// 
			// mnuNewProject
			// 
			this.mnuNewProject.Index = 0;
			this.mnuNewProject.Text = "&New Project";
			this.mnuNewProject.Click += new System.EventHandler(this.mnuNewProject_Click);
			// 
			// mnuRenameProject
			// 
			this.mnuRenameProject.Index = 1;
			this.mnuRenameProject.Text = "&Rename Project";
			this.mnuRenameProject.Click += new System.EventHandler(this.mnuRenameProject_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 2;
			this.menuItem27.Text = "-";
			// 
			// mnuProjectLabelVersion
			// 
			this.mnuProjectLabelVersion.Index = 3;
			this.mnuProjectLabelVersion.Text = "&Label Current Version";
			this.mnuProjectLabelVersion.Click += new System.EventHandler(this.mnuProjectLabelVersion_Click);
			// 
			// mnuProjectGetVersion
			// 
			this.mnuProjectGetVersion.Index = 4;
			this.mnuProjectGetVersion.Text = "&Download Displayed Version";
			this.mnuProjectGetVersion.Click += new System.EventHandler(this.mnuProjectGetVersion_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 5;
			this.menuItem26.Text = "-";
			// 
			// mnuProjectChangeBinding
			// 
			this.mnuProjectChangeBinding.Index = 6;
			this.mnuProjectChangeBinding.Text = "Change Project &Binding";
			this.mnuProjectChangeBinding.Click += new System.EventHandler(this.mnuProjectChangeBinding_Click);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 7;
			this.menuItem29.Text = "-";
			// 
			// mnuProjectArchive
			// 
			this.mnuProjectArchive.Index = 8;
			this.mnuProjectArchive.Text = "&Archive Project";
			this.mnuProjectArchive.Click += new System.EventHandler(this.mnuProjectArchive_Click);
			// 
			// mnuFolder
			// 
			this.mnuFolder.Index = 2;
			this.mnuFolder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuNewFolder,
																					  this.mnuDeleteFolder,
																					  this.mnuRenameFolder,
																					  this.mnuAddFiles,
																					  this.menuItem10,
																					  this.mnuCheckOutFolder,
																					  this.mnuCheckInFolder,
																					  this.mnuUnCheckOutFolder,
																					  this.menuItem14,
																					  this.mnuGetLatestVersionFolder});
			this.mnuFolder.Text = "F&older";
			// 
			// mnuNewFolder
			// 
			this.mnuNewFolder.Index = 0;
			this.mnuNewFolder.Text = "&New Folder";
			this.mnuNewFolder.Click += new System.EventHandler(this.mnuNewFolder_Click);
			// 
			// mnuDeleteFolder
			// 
			this.mnuDeleteFolder.Index = 1;
			this.mnuDeleteFolder.Text = "&Delete Folder";
			this.mnuDeleteFolder.Click += new System.EventHandler(this.mnuDeleteFolder_Click);
			// 
			// mnuRenameFolder
			// 
			this.mnuRenameFolder.Index = 2;
			this.mnuRenameFolder.Text = "&Rename Folder";
			this.mnuRenameFolder.Click += new System.EventHandler(this.mnuRenameFolder_Click);
			// 
			// mnuAddFiles
			// 
			this.mnuAddFiles.Index = 3;
			this.mnuAddFiles.Text = "&Add Files";
			this.mnuAddFiles.Click += new System.EventHandler(this.mnuAddFiles_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 4;
			this.menuItem10.Text = "-";
			// 
			// mnuCheckOutFolder
			// 
			this.mnuCheckOutFolder.Index = 5;
			this.mnuCheckOutFolder.Text = "Check &Out";
			this.mnuCheckOutFolder.Click += new System.EventHandler(this.mnuCheckOutFolder_Click);
			// 
			// mnuCheckInFolder
			// 
			this.mnuCheckInFolder.Index = 6;
			this.mnuCheckInFolder.Text = "Check &In";
			this.mnuCheckInFolder.Click += new System.EventHandler(this.mnuCheckInFolder_Click);
			// 
			// mnuUnCheckOutFolder
			// 
			this.mnuUnCheckOutFolder.Index = 7;
			this.mnuUnCheckOutFolder.Text = "&Un-Check Out";
			this.mnuUnCheckOutFolder.Click += new System.EventHandler(this.mnuUnCheckOutFolder_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 8;
			this.menuItem14.Text = "-";
			// 
			// mnuGetLatestVersionFolder
			// 
			this.mnuGetLatestVersionFolder.Index = 9;
			this.mnuGetLatestVersionFolder.Text = "&Get Latest Version";
			this.mnuGetLatestVersionFolder.Click += new System.EventHandler(this.mnuGetLatestVersionFolder_Click);
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 3;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuCheckOut,
																					this.mnuCheckIn,
																					this.mnuUnCheckOut,
																					this.mnuGetLatestVersion,
																					this.menuItem18,
																					this.mnuFileRename,
																					this.mnuArchiveFile});
			this.mnuFile.Text = "&File";
			// 
			// mnuCheckOut
			// 
			this.mnuCheckOut.Index = 0;
			this.mnuCheckOut.Text = "Check &Out";
			this.mnuCheckOut.Click += new System.EventHandler(this.mnuCheckOut_Click);
			// 
			// mnuCheckIn
			// 
			this.mnuCheckIn.Index = 1;
			this.mnuCheckIn.Text = "Check &In";
			this.mnuCheckIn.Click += new System.EventHandler(this.mnuCheckIn_Click);
			// 
			// mnuUnCheckOut
			// 
			this.mnuUnCheckOut.Index = 2;
			this.mnuUnCheckOut.Text = "&Un-Check Out";
			this.mnuUnCheckOut.Click += new System.EventHandler(this.mnuUnCheckOut_Click);
			// 
			// mnuGetLatestVersion
			// 
			this.mnuGetLatestVersion.Index = 3;
			this.mnuGetLatestVersion.Text = "&Get Latest Version";
			this.mnuGetLatestVersion.Click += new System.EventHandler(this.mnuGetLatestVersion_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 4;
			this.menuItem18.Text = "-";
			// 
			// mnuFileRename
			// 
			this.mnuFileRename.Index = 5;
			this.mnuFileRename.Text = "&Rename File";
			this.mnuFileRename.Click += new System.EventHandler(this.mnuFileRename_Click);
			// 
			// mnuArchiveFile
			// 
			this.mnuArchiveFile.Index = 6;
			this.mnuArchiveFile.Text = "&Archive File";
			this.mnuArchiveFile.Click += new System.EventHandler(this.mnuArchiveFile_Click);
			// 
			// mnuVersion
			// 
			this.mnuVersion.Index = 4;
			this.mnuVersion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuVersionRollback,
																					   this.mnuVersionChanges,
																					   this.mnuVersionDifferencesLocal,
																					   this.mnuVersionDifferencesLatest,
																					   this.mnuVersionGet});
			this.mnuVersion.Text = "File &Version";
			// 
			// mnuVersionRollback
			// 
			this.mnuVersionRollback.Index = 0;
			this.mnuVersionRollback.Text = "&Rollback To This Version";
			this.mnuVersionRollback.Click += new System.EventHandler(this.mnuVersionRollback_Click);
			// 
			// mnuVersionChanges
			// 
			this.mnuVersionChanges.Index = 1;
			this.mnuVersionChanges.Text = "&Changes In This Version";
			this.mnuVersionChanges.Click += new System.EventHandler(this.mnuVersionChanges_Click);
			// 
			// mnuVersionDifferencesLocal
			// 
			this.mnuVersionDifferencesLocal.Index = 2;
			this.mnuVersionDifferencesLocal.Text = "&Differences From Local Version";
			this.mnuVersionDifferencesLocal.Click += new System.EventHandler(this.mnuVersionDifferencesLocal_Click);
			// 
			// mnuVersionDifferencesLatest
			// 
			this.mnuVersionDifferencesLatest.Index = 3;
			this.mnuVersionDifferencesLatest.Text = "Differences From &Latest Version";
			this.mnuVersionDifferencesLatest.Click += new System.EventHandler(this.mnuVersionDifferencesLatest_Click);
			// 
			// mnuVersionGet
			// 
			this.mnuVersionGet.Index = 4;
			this.mnuVersionGet.Text = "&Get This Version";
			this.mnuVersionGet.Click += new System.EventHandler(this.mnuVersionGet_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 5;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuBrowseArchive,
																					  this.mnuToolsLabelsSince,
																					  this.mnuReconcileProject,
																					  this.mnuCheckInEverything,
																					  this.menuItem4,
																					  this.mnuLogServer});
			this.menuItem2.Text = "&Tools";
			// 
			// mnuBrowseArchive
			// 
			this.mnuBrowseArchive.Index = 0;
			this.mnuBrowseArchive.Text = "Browse &Archived Items";
			this.mnuBrowseArchive.Click += new System.EventHandler(this.mnuBrowseArchive_Click);
			// 
			// mnuToolsLabelsSince
			// 
			this.mnuToolsLabelsSince.Index = 1;
			this.mnuToolsLabelsSince.Text = "&Labels Applied Since Date";
			this.mnuToolsLabelsSince.Click += new System.EventHandler(this.mnuToolsLabelsSince_Click);
			// 
			// mnuReconcileProject
			// 
			this.mnuReconcileProject.Index = 2;
			this.mnuReconcileProject.Text = "&Reconcile Project";
			this.mnuReconcileProject.Click += new System.EventHandler(this.mnuReconcileProject_Click);
			// 
			// mnuCheckInEverything
			// 
			this.mnuCheckInEverything.Index = 3;
			this.mnuCheckInEverything.Text = "&Check in everything";
			this.mnuCheckInEverything.Click += new System.EventHandler(this.mnuCheckInEverything_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// mnuLogServer
			// 
			this.mnuLogServer.Index = 5;
			this.mnuLogServer.Text = "L&og Server";
			this.mnuLogServer.Click += new System.EventHandler(this.mnuLogServer_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 6;
			this.menuItem25.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuInternetDocumentation,
																					   this.mnuReportBug,
																					   this.mnuHelpAbout,
																					   this.mnuRegister});
			this.menuItem25.Text = "&Help";
			// 
			// mnuInternetDocumentation
			// 
			this.mnuInternetDocumentation.Index = 0;
			this.mnuInternetDocumentation.Text = "&Internet Documentation";
			this.mnuInternetDocumentation.Click += new System.EventHandler(this.mnuInternetDocumentation_Click);
			// 
			// mnuReportBug
			// 
			this.mnuReportBug.Index = 1;
			this.mnuReportBug.Text = "&Bug Report/Feature Request";
			this.mnuReportBug.Click += new System.EventHandler(this.mnuReportBug_Click);
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 2;
			this.mnuHelpAbout.Text = "&About";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// mnuRegister
			// 
			this.mnuRegister.Index = 3;
			this.mnuRegister.Text = "&Register SYMENIA";
			this.mnuRegister.Visible = false;
			this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 531);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.pnlProgressStatus,
																						 this.pnlServerProgress,
																						 this.pnlConnectionStatus});
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(792, 22);
			this.StatusBar.SizingGrip = false;
			this.StatusBar.TabIndex = 0;
			// 
			// pnlProgressStatus
			// 
			this.pnlProgressStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnlProgressStatus.Width = 459;
			// 
			// pnlServerProgress
			// 
			this.pnlServerProgress.Text = "Done.";
			this.pnlServerProgress.Width = 250;
			// 
			// pnlConnectionStatus
			// 
			this.pnlConnectionStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.pnlConnectionStatus.Text = "Disconnected";
			this.pnlConnectionStatus.Width = 83;
			// 
			// tmrKeepAlive
			// 
			this.tmrKeepAlive.Enabled = true;
			this.tmrKeepAlive.Interval = 30000;
			this.tmrKeepAlive.Tick += new System.EventHandler(this.tmrKeepAlive_Tick);
			// 
			// dlgAddFiles
			// 
			this.dlgAddFiles.Multiselect = true;
			this.dlgAddFiles.Title = "Add files";
			// 
			// tcDetails
			// 
			this.tcDetails.Controls.Add(this.tpFileDetails);
			this.tcDetails.Controls.Add(this.tpProjectDetails);
			this.tcDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcDetails.ItemSize = new System.Drawing.Size(63, 18);
			this.tcDetails.Location = new System.Drawing.Point(176, 0);
			this.tcDetails.Name = "tcDetails";
			this.tcDetails.SelectedIndex = 0;
			this.tcDetails.Size = new System.Drawing.Size(616, 531);
			this.tcDetails.TabIndex = 0;
			// 
			// tpFileDetails
			// 
			this.tpFileDetails.Controls.Add(this.pnlFileDetailsRight);
			this.tpFileDetails.Controls.Add(this.splitter2);
			this.tpFileDetails.Controls.Add(this.pnlFileDetailsLeft);
			this.tpFileDetails.Location = new System.Drawing.Point(4, 22);
			this.tpFileDetails.Name = "tpFileDetails";
			this.tpFileDetails.Size = new System.Drawing.Size(608, 505);
			this.tpFileDetails.TabIndex = 0;
			this.tpFileDetails.Text = "File Details";
			this.tpFileDetails.HelpRequested +=new HelpEventHandler(tpFileDetails_HelpRequested);
			// 
			// pnlFileDetailsRight
			// 
			this.pnlFileDetailsRight.Controls.Add(this.vvContent);
			this.pnlFileDetailsRight.Controls.Add(this.label2);
			this.pnlFileDetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFileDetailsRight.Location = new System.Drawing.Point(280, 0);
			this.pnlFileDetailsRight.Name = "pnlFileDetailsRight";
			this.pnlFileDetailsRight.Size = new System.Drawing.Size(328, 505);
			this.pnlFileDetailsRight.TabIndex = 6;
			// 
			// vvContent
			// 
			this.vvContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vvContent.Location = new System.Drawing.Point(0, 24);
			this.vvContent.Name = "vvContent";
			this.vvContent.Size = new System.Drawing.Size(328, 480);
			this.vvContent.TabIndex = 6;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 8);
			this.label2.Name = "label2";
			this.label2.TabIndex = 5;
			this.label2.Text = "Version Content";
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point(272, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(8, 505);
			this.splitter2.TabIndex = 5;
			this.splitter2.TabStop = false;
			// 
			// pnlFileDetailsLeft
			// 
			this.pnlFileDetailsLeft.Controls.Add(this.pnlVersionList);
			this.pnlFileDetailsLeft.Controls.Add(this.splitter3);
			this.pnlFileDetailsLeft.Controls.Add(this.pnlFileList);
			this.pnlFileDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFileDetailsLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlFileDetailsLeft.Name = "pnlFileDetailsLeft";
			this.pnlFileDetailsLeft.Size = new System.Drawing.Size(272, 505);
			this.pnlFileDetailsLeft.TabIndex = 4;
			// 
			// pnlVersionList
			// 
			this.pnlVersionList.Controls.Add(this.lvwVersions);
			this.pnlVersionList.Controls.Add(this.label4);
			this.pnlVersionList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVersionList.Location = new System.Drawing.Point(0, 184);
			this.pnlVersionList.Name = "pnlVersionList";
			this.pnlVersionList.Size = new System.Drawing.Size(272, 321);
			this.pnlVersionList.TabIndex = 6;
			// 
			// lvwVersions
			// 
			this.lvwVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwVersions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colDate,
																						  this.colUser,
																						  this.colLabel});
			this.lvwVersions.FullRowSelect = true;
			this.lvwVersions.HideSelection = false;
			this.lvwVersions.Location = new System.Drawing.Point(0, 16);
			this.lvwVersions.MultiSelect = false;
			this.lvwVersions.Name = "lvwVersions";
			this.lvwVersions.Size = new System.Drawing.Size(272, 304);
			this.lvwVersions.TabIndex = 0;
			this.lvwVersions.View = System.Windows.Forms.View.Details;
			this.lvwVersions.DoubleClick += new System.EventHandler(this.lvwVersions_DoubleClick);
			this.lvwVersions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwVersions_MouseUp);
			this.lvwVersions.SelectedIndexChanged += new System.EventHandler(this.lvwVersions_SelectedIndexChanged);
			// 
			// colDate
			// 
			this.colDate.Text = "Date";
			this.colDate.Width = 105;
			// 
			// colUser
			// 
			this.colUser.Text = "User";
			// 
			// colLabel
			// 
			this.colLabel.Text = "Label";
			this.colLabel.Width = 102;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 11;
			this.label4.Text = "All Versions";
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter3.Location = new System.Drawing.Point(0, 176);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(272, 8);
			this.splitter3.TabIndex = 5;
			this.splitter3.TabStop = false;
			// 
			// pnlFileList
			// 
			this.pnlFileList.Controls.Add(this.cbGroupFamilies);
			this.pnlFileList.Controls.Add(this.lvwFiles);
			this.pnlFileList.Controls.Add(this.label3);
			this.pnlFileList.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFileList.Location = new System.Drawing.Point(0, 0);
			this.pnlFileList.Name = "pnlFileList";
			this.pnlFileList.Size = new System.Drawing.Size(272, 176);
			this.pnlFileList.TabIndex = 4;
			// 
			// cbGroupFamilies
			// 
			this.cbGroupFamilies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbGroupFamilies.Checked = true;
			this.cbGroupFamilies.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbGroupFamilies.Location = new System.Drawing.Point(152, 0);
			this.cbGroupFamilies.Name = "cbGroupFamilies";
			this.cbGroupFamilies.Size = new System.Drawing.Size(120, 16);
			this.cbGroupFamilies.TabIndex = 6;
			this.cbGroupFamilies.Text = "Group related files";
			this.cbGroupFamilies.CheckedChanged += new System.EventHandler(this.cbGroupFamilies_CheckedChanged);
			// 
			// lvwFiles
			// 
			this.lvwFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2});
			this.lvwFiles.FullRowSelect = true;
			this.lvwFiles.HideSelection = false;
			this.lvwFiles.Location = new System.Drawing.Point(0, 16);
			this.lvwFiles.Name = "lvwFiles";
			this.lvwFiles.Size = new System.Drawing.Size(272, 160);
			this.lvwFiles.TabIndex = 0;
			this.lvwFiles.View = System.Windows.Forms.View.Details;
			this.lvwFiles.DoubleClick += new System.EventHandler(this.lvwFiles_DoubleClick);
			this.lvwFiles.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwFiles_MouseUp);
			this.lvwFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvwFiles_ItemDrag);
			this.lvwFiles.SelectedIndexChanged += new System.EventHandler(this.lvwFiles_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Filename";
			this.columnHeader1.Width = 190;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Editor";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.TabIndex = 0;
			this.label3.Text = "All Files";
			// 
			// tpProjectDetails
			// 
			this.tpProjectDetails.Controls.Add(this.lblProjectName);
			this.tpProjectDetails.Controls.Add(this.pnlProjectDetailsRight);
			this.tpProjectDetails.Controls.Add(this.splitter4);
			this.tpProjectDetails.Controls.Add(this.pnlProjectDetailsLeft);
			this.tpProjectDetails.Location = new System.Drawing.Point(4, 22);
			this.tpProjectDetails.Name = "tpProjectDetails";
			this.tpProjectDetails.Size = new System.Drawing.Size(608, 505);
			this.tpProjectDetails.TabIndex = 1;
			this.tpProjectDetails.Text = "Project Details";
			this.tpProjectDetails.Visible = false;
			this.tpProjectDetails.HelpRequested +=new HelpEventHandler(tpProjectDetails_HelpRequested);
			// 
			// lblProjectName
			// 
			this.lblProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProjectName.Location = new System.Drawing.Point(8, 8);
			this.lblProjectName.Name = "lblProjectName";
			this.lblProjectName.Size = new System.Drawing.Size(592, 24);
			this.lblProjectName.TabIndex = 0;
			this.lblProjectName.Text = "Project Name";
			// 
			// pnlProjectDetailsRight
			// 
			this.pnlProjectDetailsRight.Controls.Add(this.cmdDownloadProjectVersion);
			this.pnlProjectDetailsRight.Controls.Add(this.tvwProjectVersion);
			this.pnlProjectDetailsRight.Controls.Add(this.label5);
			this.pnlProjectDetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProjectDetailsRight.Location = new System.Drawing.Point(368, 0);
			this.pnlProjectDetailsRight.Name = "pnlProjectDetailsRight";
			this.pnlProjectDetailsRight.Size = new System.Drawing.Size(240, 505);
			this.pnlProjectDetailsRight.TabIndex = 3;
			// 
			// cmdDownloadProjectVersion
			// 
			this.cmdDownloadProjectVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdDownloadProjectVersion.Location = new System.Drawing.Point(104, 472);
			this.cmdDownloadProjectVersion.Name = "cmdDownloadProjectVersion";
			this.cmdDownloadProjectVersion.Size = new System.Drawing.Size(128, 23);
			this.cmdDownloadProjectVersion.TabIndex = 1;
			this.cmdDownloadProjectVersion.Text = "Download this version";
			this.cmdDownloadProjectVersion.Click += new System.EventHandler(this.cmdDownloadProjectVersion_Click);
			// 
			// tvwProjectVersion
			// 
			this.tvwProjectVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvwProjectVersion.ImageIndex = -1;
			this.tvwProjectVersion.Location = new System.Drawing.Point(0, 56);
			this.tvwProjectVersion.Name = "tvwProjectVersion";
			this.tvwProjectVersion.SelectedImageIndex = -1;
			this.tvwProjectVersion.Size = new System.Drawing.Size(232, 416);
			this.tvwProjectVersion.TabIndex = 0;
			this.tvwProjectVersion.DoubleClick += new System.EventHandler(this.tvwProjectVersion_DoubleClick);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 40);
			this.label5.Name = "label5";
			this.label5.TabIndex = 1;
			this.label5.Text = "Version Content";
			// 
			// splitter4
			// 
			this.splitter4.Location = new System.Drawing.Point(360, 0);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(8, 505);
			this.splitter4.TabIndex = 2;
			this.splitter4.TabStop = false;
			// 
			// pnlProjectDetailsLeft
			// 
			this.pnlProjectDetailsLeft.Controls.Add(this.btnPreviewProjectVersion);
			this.pnlProjectDetailsLeft.Controls.Add(this.dtpProjectVersionTime);
			this.pnlProjectDetailsLeft.Controls.Add(this.rbDatedVersion);
			this.pnlProjectDetailsLeft.Controls.Add(this.lvwProjectVersions);
			this.pnlProjectDetailsLeft.Controls.Add(this.gbBinding);
			this.pnlProjectDetailsLeft.Controls.Add(this.rbLabelledVersion);
			this.pnlProjectDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlProjectDetailsLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlProjectDetailsLeft.Name = "pnlProjectDetailsLeft";
			this.pnlProjectDetailsLeft.Size = new System.Drawing.Size(360, 505);
			this.pnlProjectDetailsLeft.TabIndex = 1;
			// 
			// btnPreviewProjectVersion
			// 
			this.btnPreviewProjectVersion.Location = new System.Drawing.Point(168, 208);
			this.btnPreviewProjectVersion.Name = "btnPreviewProjectVersion";
			this.btnPreviewProjectVersion.Size = new System.Drawing.Size(96, 20);
			this.btnPreviewProjectVersion.TabIndex = 2;
			this.btnPreviewProjectVersion.Text = "Preview version";
			this.btnPreviewProjectVersion.Click += new System.EventHandler(this.btnPreviewProjectVersion_Click);
			// 
			// dtpProjectVersionTime
			// 
			this.dtpProjectVersionTime.CustomFormat = "MM\'/\'dd\'/\'yyyy hh\':\'mm tt";
			this.dtpProjectVersionTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpProjectVersionTime.Location = new System.Drawing.Point(8, 208);
			this.dtpProjectVersionTime.Name = "dtpProjectVersionTime";
			this.dtpProjectVersionTime.Size = new System.Drawing.Size(152, 20);
			this.dtpProjectVersionTime.TabIndex = 1;
			this.dtpProjectVersionTime.ValueChanged += new System.EventHandler(this.dtpProjectVersionTime_ValueChanged);
			// 
			// rbDatedVersion
			// 
			this.rbDatedVersion.Checked = true;
			this.rbDatedVersion.Location = new System.Drawing.Point(8, 184);
			this.rbDatedVersion.Name = "rbDatedVersion";
			this.rbDatedVersion.Size = new System.Drawing.Size(256, 32);
			this.rbDatedVersion.TabIndex = 0;
			this.rbDatedVersion.TabStop = true;
			this.rbDatedVersion.Text = "Show the project\'s state at this date and time:";
			this.rbDatedVersion.CheckedChanged += new System.EventHandler(this.rbDatedVersion_CheckedChanged);
			// 
			// lvwProjectVersions
			// 
			this.lvwProjectVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwProjectVersions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.columnHeader3,
																								 this.columnHeader4,
																								 this.columnHeader5});
			this.lvwProjectVersions.FullRowSelect = true;
			this.lvwProjectVersions.HideSelection = false;
			this.lvwProjectVersions.Location = new System.Drawing.Point(8, 248);
			this.lvwProjectVersions.MultiSelect = false;
			this.lvwProjectVersions.Name = "lvwProjectVersions";
			this.lvwProjectVersions.Size = new System.Drawing.Size(352, 248);
			this.lvwProjectVersions.TabIndex = 4;
			this.lvwProjectVersions.View = System.Windows.Forms.View.Details;
			this.lvwProjectVersions.DoubleClick += new System.EventHandler(this.lvwProjectVersions_DoubleClick);
			this.lvwProjectVersions.SelectedIndexChanged += new System.EventHandler(this.lvwProjectVersions_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Date";
			this.columnHeader3.Width = 105;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "User";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Label";
			this.columnHeader5.Width = 102;
			// 
			// gbBinding
			// 
			this.gbBinding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbBinding.Controls.Add(this.btnChangeBinding);
			this.gbBinding.Controls.Add(this.lblBindingSchema);
			this.gbBinding.Controls.Add(this.lblBindingPath);
			this.gbBinding.Location = new System.Drawing.Point(8, 40);
			this.gbBinding.Name = "gbBinding";
			this.gbBinding.Size = new System.Drawing.Size(352, 136);
			this.gbBinding.TabIndex = 8;
			this.gbBinding.TabStop = false;
			this.gbBinding.Text = "Local Binding";
			// 
			// btnChangeBinding
			// 
			this.btnChangeBinding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnChangeBinding.Location = new System.Drawing.Point(248, 104);
			this.btnChangeBinding.Name = "btnChangeBinding";
			this.btnChangeBinding.Size = new System.Drawing.Size(96, 24);
			this.btnChangeBinding.TabIndex = 0;
			this.btnChangeBinding.Text = "Change Binding";
			this.btnChangeBinding.Click += new System.EventHandler(this.btnChangeBinding_Click);
			// 
			// lblBindingSchema
			// 
			this.lblBindingSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblBindingSchema.Location = new System.Drawing.Point(8, 80);
			this.lblBindingSchema.Name = "lblBindingSchema";
			this.lblBindingSchema.Size = new System.Drawing.Size(336, 24);
			this.lblBindingSchema.TabIndex = 1;
			this.lblBindingSchema.Text = "Schema";
			// 
			// lblBindingPath
			// 
			this.lblBindingPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblBindingPath.Location = new System.Drawing.Point(8, 24);
			this.lblBindingPath.Name = "lblBindingPath";
			this.lblBindingPath.Size = new System.Drawing.Size(336, 56);
			this.lblBindingPath.TabIndex = 0;
			this.lblBindingPath.Text = "Local Path";
			// 
			// rbLabelledVersion
			// 
			this.rbLabelledVersion.Location = new System.Drawing.Point(8, 224);
			this.rbLabelledVersion.Name = "rbLabelledVersion";
			this.rbLabelledVersion.Size = new System.Drawing.Size(208, 32);
			this.rbLabelledVersion.TabIndex = 3;
			this.rbLabelledVersion.Text = "Or select a labelled version:";
			// 
			// tmrHideSplash
			// 
			this.tmrHideSplash.Enabled = true;
			this.tmrHideSplash.Interval = 1000;
			this.tmrHideSplash.Tick += new System.EventHandler(this.tmrHideSplash_Tick);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(168, 531);
			this.pnlLeft.TabIndex = 11;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(168, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 531);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// lblUnderTabControl
			// 
			this.lblUnderTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblUnderTabControl.Location = new System.Drawing.Point(176, 0);
			this.lblUnderTabControl.Name = "lblUnderTabControl";
			this.lblUnderTabControl.Size = new System.Drawing.Size(616, 531);
			this.lblUnderTabControl.TabIndex = 13;
			this.lblUnderTabControl.Text = "Please connect to a server.";
			this.lblUnderTabControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 553);
			this.Controls.Add(this.tcDetails);
			this.Controls.Add(this.lblUnderTabControl);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.StatusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SYMENIA Client";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			((System.ComponentModel.ISupportInitialize)(this.pnlProgressStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlConnectionStatus)).EndInit();
			this.tcDetails.ResumeLayout(false);
			this.tpFileDetails.ResumeLayout(false);
			this.pnlFileDetailsRight.ResumeLayout(false);
			this.pnlFileDetailsLeft.ResumeLayout(false);
			this.pnlVersionList.ResumeLayout(false);
			this.pnlFileList.ResumeLayout(false);
			this.tpProjectDetails.ResumeLayout(false);
			this.pnlProjectDetailsRight.ResumeLayout(false);
			this.pnlProjectDetailsLeft.ResumeLayout(false);
			this.gbBinding.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Restores window and panel sizes from settings. A missing or unparsable value makes
		/// int.Parse throw, and the catch then writes the current sizes back through SaveLayout so
		/// the next start finds every key. Values applied before the failing one stay applied.
		/// </summary>
		private void LoadLayout()
		{
			try
			{
				Width = int.Parse(m_Settings["MainWidth"]);
				Height = int.Parse(m_Settings["MainHeight"]);

				// Only the exact value "Maximized" changes the window state; any other stored
				// value leaves the default.
				if (m_Settings["WindowState"] == "Maximized")
				{
					WindowState = FormWindowState.Maximized;
				}

				pnlLeft.Width = int.Parse(m_Settings["LeftPanelWidth"]);

				pnlFileDetailsLeft.Width = int.Parse(m_Settings["FileListWidth"]);
				pnlFileList.Height = int.Parse(m_Settings["FileListHeight"]);

				pnlProjectDetailsLeft.Width = int.Parse(m_Settings["ProjectLeftWidth"]);
			}
			catch
			{
				SaveLayout();
			}
		}

		/// <summary>
		/// Writes the form and panel sizes to m_Settings under the same keys LoadLayout reads, with
		/// WindowState stored as either "Maximized" or "Normal".
		/// </summary>
		private void SaveLayout()
		{
			m_Settings["MainWidth"] = Width.ToString();
			m_Settings["MainHeight"] = Height.ToString();

			if (WindowState == FormWindowState.Maximized)
			{
				m_Settings["WindowState"] = "Maximized";
			}
			else
			{
				m_Settings["WindowState"] = "Normal";
			}

			m_Settings["LeftPanelWidth"] = pnlLeft.Width.ToString();

			m_Settings["FileListWidth"] = pnlFileDetailsLeft.Width.ToString();
			m_Settings["FileListHeight"] = pnlFileList.Height.ToString();

			m_Settings["ProjectLeftWidth"] = pnlProjectDetailsLeft.Width.ToString();
		}
		
		/// <summary>
		/// Enable/Disable controls and menus based on their appropriateness
		/// at the time.
		/// </summary>
		private void EnableControls()
		{
			// The tab control is visible only while a project is selected. While it is hidden,
			// lblUnderTabControl, docked into the same area, shows the hint set below.
			tcDetails.Visible = tvwFolders.SelectedProject != null;

			// Show hint under tab control if we are not showing anything.

			if (m_Client.Connected)
			{
				lblUnderTabControl.Text = "Please select an item at the left.";
			}
			else
			{
				lblUnderTabControl.Text = "Please log in to a server.";
			}

			// Should the download version button be enabled?

			cmdDownloadProjectVersion.Enabled = tvwProjectVersion.Nodes.Count > 0;

			// Each menu group is enabled from the current selection. Rename needs exactly one
			// selected row, because mnuFileRename acts on SelectedFile only, whereas SelectedFile
			// is non-null for one or more selected rows.
			EnableFileMenus(SelectedFile != null);
			EnableOneFileMenus(lvwFiles.SelectedItems.Count == 1);
			EnableProjectMenus(tvwFolders.SelectedProject != null);
			EnableFolderMenus(tvwFolders.SelectedFolder != null);
			EnableVersionMenus(SelectedVersion != null);
			EnableProjectVersionMenus(tvwProjectVersion.Nodes.Count > 0);

			// Administrative tools need a logged-in user whose Administrator field is 1; with no
			// user the item stays disabled.
			if (m_Client.User != null)
			{
				mnuAdministrativeTools.Enabled = m_Client.User.Administrator == 1;
			}
			else
			{
				mnuAdministrativeTools.Enabled = false;
			}

			// The top-level menus follow the connection state, so while disconnected their items
			// cannot be reached whatever the per-item settings above say.
			mnuConnect.Enabled = !m_Client.Connected;
			mnuCheckInEverything.Enabled = m_Client.Connected;
			mnuDisconnect.Enabled = m_Client.Connected;
			mnuFile.Enabled = m_Client.Connected;
			mnuProject.Enabled = m_Client.Connected;
			mnuFolder.Enabled = m_Client.Connected;
			mnuVersion.Enabled = m_Client.Connected;
			mnuBrowseArchive.Enabled = m_Client.Connected;
			mnuRefresh.Enabled = m_Client.Connected;
		}

		/// <summary>
		/// Download Displayed Version is enabled only while the snapshot tree holds a node to
		/// download.
		/// </summary>
		private void EnableProjectVersionMenus(bool bEnable)
		{
			mnuProjectGetVersion.Enabled = bEnable;

		}

		private void EnableVersionMenus(bool bEnable)
		{
			mnuVersionChanges.Enabled = bEnable;
			mnuVersionDifferencesLatest.Enabled = bEnable;
			mnuVersionDifferencesLocal.Enabled = bEnable;
			mnuVersionGet.Enabled = bEnable;
			mnuVersionRollback.Enabled = bEnable;
		}

		/// <summary>
		/// These items act on one or more selected files.
		/// </summary>
		private void EnableFileMenus(bool bEnable)
		{
			mnuCheckIn.Enabled = bEnable;
			mnuCheckOut.Enabled = bEnable;
			mnuGetLatestVersion.Enabled = bEnable;
			mnuUnCheckOut.Enabled = bEnable;
			mnuArchiveFile.Enabled = bEnable;
		}

		private void EnableOneFileMenus(bool bEnable)
		{
			mnuFileRename.Enabled = bEnable;
		}

		/// <summary>
		/// Project items, including Labels Since and Reconcile from the Tools menu, follow whether
		/// a project is selected.
		/// </summary>
		private void EnableProjectMenus(bool bEnable)
		{
			mnuRenameProject.Enabled = bEnable;
			mnuProjectArchive.Enabled = bEnable;
			mnuProjectChangeBinding.Enabled = bEnable;
			mnuProjectLabelVersion.Enabled = bEnable;
			mnuToolsLabelsSince.Enabled = bEnable;
			mnuReconcileProject.Enabled = bEnable;
		}

		/// <summary>
		/// Folder items follow whether a folder is selected in the tree.
		/// </summary>
		private void EnableFolderMenus(bool bEnable)
		{
			mnuCheckInFolder.Enabled = bEnable;
			mnuCheckOutFolder.Enabled = bEnable;
			mnuUnCheckOutFolder.Enabled = bEnable;
			mnuGetLatestVersionFolder.Enabled = bEnable;
			mnuAddFiles.Enabled = bEnable;
			mnuNewFolder.Enabled = bEnable;

			// Disable folder deletion if the selected folder
			// is the project root.

			mnuDeleteFolder.Enabled = bEnable && !(tvwFolders.SelectedFolder.ParentId == -1);
			mnuRenameFolder.Enabled = bEnable;
		}

		/// <summary>
		/// Connect and log in.
		/// </summary>
		private void TryConnect()
		{
			// ConnectAndLogin works on the shared settings and client. Only on success is the tree
			// handed both and reloaded, after which UpdateSelectedItem refreshes the right side
			// and the menus.
			if (m_ClientUtilities.ConnectAndLogin(m_Settings, m_Client))
			{
				tvwFolders.SetClientAndSettings(m_Client, m_Settings);
				tvwFolders.Reload();
				UpdateSelectedItem();
			}
		}
	
		/// <summary>
		/// Common recovery path for exceptions from server calls across the form. It tells the
		/// user, closes the connection and then, with nothing connected, UpdateSelectedItem leaves
		/// the lists empty.
		/// </summary>
		private void HandleUngracefulDisconnect()
		{
			MessageBox.Show("Connection timed out.", "SYMENIA Client");
			Disconnect();	
			UpdateSelectedItem();
		}

		/// <summary>
		/// Runs every 30 seconds, as set in InitializeComponent, to send a keep-alive. An exception
		/// from the send is discarded and does not start the disconnect handling.
		/// </summary>
		private void tmrKeepAlive_Tick(object sender, System.EventArgs e)
		{
			try
			{
				m_Client.SendKeepAlive();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Connects to the given server on the port from settings, then updates the status bar and
		/// menus through AfterConnect.
		/// </summary>
		private void Connect(string strServer)
		{
			m_Client.Connect(strServer, int.Parse(m_Settings["ServerPort"]));
	
			AfterConnect();
		}

		/// <summary>
		/// The UI reset is kept in AfterDisconnect, which m_ClientUtilities_OnDisconnected also
		/// calls without closing the client again.
		/// </summary>
		private void Disconnect()
		{
			m_Client.Disconnect();

			AfterDisconnect();
		}

		private void AfterConnect()
		{
			// Shows the server name that the client reports after connecting.
			pnlConnectionStatus.Text = "Connected to " + m_Client.Server;
			EnableControls();
		}

		private void AfterDisconnect()
		{
			// Clears every view that holds server data and re-evaluates the menus. An exception
			// here is discarded, so callers such as frmMain_Load and frmMain_Closed never receive
			// one from this method.
			try
			{
				pnlConnectionStatus.Text = "Disconnected";
				tvwFolders.Clear();
				lvwFiles.Items.Clear();
				lvwVersions.Items.Clear();
				vvContent.ClearContent();
				EnableControls();
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			try
			{
				// Visual styles are enabled before the first form is constructed, so its controls
				// are created with themed drawing.
				Application.EnableVisualStyles();
				Application.DoEvents();
				Application.Run(new frmMain());
			}
			catch (Exception e)
			{
				// Any exception that escapes the message loop is shown with its stack trace, and
				// the bug-report page then opens in the default browser.
				MessageBox.Show(e.Message + Environment.NewLine + e.StackTrace);
				Process.Start("http://www.symenia-vendor.example/bugs/bugreport.php?ProductId=1");
			}
		}

		/// <summary>
		/// On close the connection is dropped first, and then the final window and panel sizes are
		/// recorded into m_Settings.
		/// </summary>
		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			Disconnect();
			SaveLayout();
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuSettings_Click(object sender, System.EventArgs e)
		{
			frmSettings frm = new frmSettings(m_Settings);
			frm.ShowDialog();
			// Reads the timeout again so a change made in the settings dialog reaches the client,
			// converting seconds to milliseconds as the constructor does.
			m_Client.Timeout = int.Parse(m_Settings["Timeout"])*1000;
		}

		private void mnuConnect_Click(object sender, System.EventArgs e)
		{
			TryConnect();
		}

		private void mnuDisconnect_Click(object sender, System.EventArgs e)
		{
			Disconnect();
		}

		private void mnuNewProject_Click(object sender, System.EventArgs e)
		{
			// NewArbitraryProject fills errorFiles through the ref argument with the files it
			// could not add. The array is read only when the call returns true.
			string[] errorFiles = null;

			if (m_ClientUtilities.NewArbitraryProject(m_Settings, m_Client, ref errorFiles))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be added:" + Environment.NewLine, errorFiles);
				}
				tvwFolders.Reload();
			}
		}

		private void mnuRenameProject_Click(object sender, System.EventArgs e)
		{
			string newName = null;

			// The new name comes back through newName. On success the project object and its tree
			// node are renamed in place instead of the whole tree being reloaded.
			if (m_ClientUtilities.RenameProject(tvwFolders.SelectedProject, m_Client, ref newName))
			{
				tvwFolders.SelectedProject.Name = newName;
				tvwFolders.SelectedProjectNode.Text = newName;
				RefreshProjectDetails();
			}
		}

		private void mnuProjectChangeBinding_Click(object sender, System.EventArgs e)
		{
			RebindCurrentProject();
		}

		private void mnuProjectArchive_Click(object sender, System.EventArgs e)
		{
			// The tree is reloaded only when the helper reports that the project was archived.
			if (m_ClientUtilities.AskArchiveProject(tvwFolders.SelectedProject, m_Settings, m_Client))
			{
				tvwFolders.Reload();
			}
		}

		private void mnuProjectLabelVersion_Click(object sender, System.EventArgs e)
		{
			// The forced refresh clears the cached project so RefreshProjectVersions reloads even
			// though the same project is still selected, and the new label appears.
			if (m_ClientUtilities.AddProjectVersion(tvwFolders.SelectedProject, m_Client))
			{
				ForceRefreshProjectVersions();
			}
		}

		private void mnuProjectGetVersion_Click(object sender, System.EventArgs e)
		{
			DownloadDisplayedProjectVersion();
		}
		
		private void mnuProjectGetVersionAtTime_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuGetLatestVersion_Click(object sender, System.EventArgs e)
		{
			// After a Yes, files are processed in selection order. The loop stops at the first
			// file the helper reports as failed, leaving the rest untouched. The lists are
			// refreshed either way.
			if (frmMessageBox.Show("Are you sure you wish to override any local changes with the latest version from the server?", "SYMENIA Client", "MBFileGetLatestOverwrite", m_Settings) == DialogResult.Yes)
			{
				foreach (FileMetadata fm in GetSelectedFiles())
				{
					if (!m_ClientUtilities.GetLatestVersion(fm, m_Settings, m_Client))
					{
						break;
					}
				}
				RefreshFiles();
				RefreshVersions();
			}
		}

		private void mnuCheckOut_Click(object sender, System.EventArgs e)
		{
			// The overwrite question is asked once and its answer is passed to every CheckOut
			// call. The loop stops at the first failure.
			bool overwrite = (frmMessageBox.Show("Do you wish to overwrite your local files with the latest versions from source control?", "SYMENIA Client", "MBFileCheckOutOverwrite", m_Settings) == DialogResult.Yes);

			foreach (FileMetadata fm in GetSelectedFiles())
			{
				if (!m_ClientUtilities.CheckOut(fm, overwrite, m_Settings, m_Client))
				{
					break;
				}
			}

			RefreshFiles();
			RefreshVersions();
		}

		private void mnuCheckIn_Click(object sender, System.EventArgs e)
		{
			// One label is entered once and used for every file checked in. Cancelling the dialog
			// checks nothing in and skips the refresh.
			frmSimpleTextEntry frm = new frmSimpleTextEntry();
			frm.Caption = "SYMENIA Client";
			frm.Label = "Version label:";
			frm.Value = "";

			if (frm.ShowDialog() == DialogResult.OK)
			{
				foreach (FileMetadata fm in GetSelectedFiles())
				{
					if (!m_ClientUtilities.CheckIn(fm, frm.Value, m_Settings, m_Client))
					{
						break;
					}
				}

				RefreshFiles();
				RefreshVersions();
			}
		}

		private void mnuUnCheckOut_Click(object sender, System.EventArgs e)
		{
			// As with check-out, the overwrite choice is asked once and passed to each UnCheckOut
			// call, stopping at the first failure.
			bool overwrite = (frmMessageBox.Show("Do you wish to overwrite your local files with the latest versions from source control?", "SYMENIA Client", "MBFileUnCheckOutOverwrite", m_Settings) == DialogResult.Yes);

			foreach (FileMetadata fm in GetSelectedFiles())
			{
				if (!m_ClientUtilities.UnCheckOut(fm, overwrite, m_Settings, m_Client))
				{
					break;
				}
			}

			RefreshFiles();
			RefreshVersions();
		}

		private void mnuArchiveFile_Click(object sender, System.EventArgs e)
		{
			// Archiving needs a Yes. Files are archived one by one until the helper reports a
			// failure.
			if (frmMessageBox.Show("Are you sure you wish to archive these files?", "SYMENIA Client", "MBFileArchive", m_Settings) == DialogResult.Yes)
			{
				foreach (FileMetadata fm in GetSelectedFiles())
				{
					if (!m_ClientUtilities.ArchiveFile(fm, m_Settings, m_Client))
					{
						break;
					}
				}

				RefreshFiles();
				RefreshVersions();
			}
		}

		private void mnuAddFiles_Click(object sender, System.EventArgs e)
		{
			string[] errorFiles = null;
		
			// Works on the selected folder. On success UpdateSelectedItem reloads all right-hand
			// views, not only the file list.
			if (m_ClientUtilities.AddArbitraryFilesToFolder(tvwFolders.SelectedFolder, ref errorFiles, m_Settings, m_Client))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be added:" + Environment.NewLine, errorFiles);
				}

				UpdateSelectedItem();
			}
		}

		private void mnuNewFolder_Click(object sender, System.EventArgs e)
		{
			// Only the selected node's children are reloaded, so the new folder appears without
			// rebuilding the tree.
			if (m_ClientUtilities.NewFolder(tvwFolders.SelectedFolder, m_Client))
			{
				tvwFolders.RefreshSelectedNode();
			}
		}

		private void mnuDeleteFolder_Click(object sender, System.EventArgs e)
		{
			// The tree is not changed here; removing the node is left to the OnFolderDeleted
			// handler wired in the constructor.
			m_ClientUtilities.DeleteFolder(tvwFolders.SelectedFolder, tvwFolders.SelectedProject, m_Settings, m_Client);
		}

		private void mnuCheckOutFolder_Click(object sender, System.EventArgs e)
		{
			string[] errorFiles = null;

			// On success, any names in errorFiles are shown before the views refresh. Folder
			// check-in, get-latest and un-check-out below follow the same pattern.
			if (m_ClientUtilities.CheckOutFolder(tvwFolders.SelectedFolder, ref errorFiles, m_Settings, m_Client))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be checked out:" + Environment.NewLine, errorFiles);
				}

				RefreshFiles();
				RefreshVersions();
			}
		}

		/// <summary>
		/// Shows a read-only, non-wrapping text window with one error per line, with the
		/// description placed ahead of whatever text the window held.
		/// </summary>
		private void ShowErrors(string strDesc, string[] aErrors)
		{
			frmTextField frm = new frmTextField();

			frm.Caption = "SYMENIA Client";
			frm.Lines = aErrors;
			frm.Value = strDesc + Environment.NewLine + frm.Value;
			frm.Readonly = true;
			frm.WordWrap = false;

			frm.ShowDialog();
		}

		private void mnuCheckInFolder_Click(object sender, System.EventArgs e)
		{
			string[] errorFiles = null;

			if (m_ClientUtilities.CheckInFolder(tvwFolders.SelectedFolder, ref errorFiles, m_Settings, m_Client))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be checked in:" + Environment.NewLine, errorFiles);
				}

				RefreshFiles();
				RefreshVersions();
			}
		}

		private void mnuGetLatestVersionFolder_Click(object sender, System.EventArgs e)
		{
			string[] errorFiles = null;

			if (m_ClientUtilities.GetLatestVersionFolder(tvwFolders.SelectedFolder, ref errorFiles, m_Settings, m_Client))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be downloaded:" + Environment.NewLine, errorFiles);
				}

				RefreshFiles();
				RefreshVersions();
			}
		}

		private void mnuUnCheckOutFolder_Click(object sender, System.EventArgs e)
		{
			string[] errorFiles = null;

			if (m_ClientUtilities.UnCheckOutFolder(tvwFolders.SelectedFolder, ref errorFiles, m_Settings, m_Client))
			{
				if (errorFiles.Length > 0)
				{
					ShowErrors("The following " + errorFiles.Length + " file(s) could not be un-checked out:" + Environment.NewLine, errorFiles);
				}

				RefreshFiles();
				RefreshVersions();
			}
		}
	
		private void mnuRenameFolder_Click(object sender, System.EventArgs e)
		{
			// Refreshes the parent of the selected folder, so the parent's list of children,
			// including the renamed one, is read again.
			if (m_ClientUtilities.RenameFolder(tvwFolders.SelectedFolder, m_Client))
			{
				tvwFolders.RefreshSelectedFolderParent();
			}
		}

		private void mnuVersionRollback_Click(object sender, System.EventArgs e)
		{
			// Mind the argument order: AskRollbackToVersion and AskGetVersion take the version
			// first, while ShowChanges and both ShowDifferences calls take the file first.
			m_ClientUtilities.AskRollbackToVersion(SelectedVersion, SelectedFile, m_Settings, m_Client);
		}

		private void mnuVersionChanges_Click(object sender, System.EventArgs e)
		{
			m_ClientUtilities.ShowChanges(SelectedFile, SelectedVersion, m_Settings, m_Client);
		}

		private void mnuVersionDifferencesLocal_Click(object sender, System.EventArgs e)
		{
			m_ClientUtilities.ShowDifferencesWithLocal(SelectedFile, SelectedVersion, m_Settings, m_Client);
		}
		
		private void mnuVersionDifferencesLatest_Click(object sender, System.EventArgs e)
		{
			m_ClientUtilities.ShowDifferencesWithLatest(SelectedFile, SelectedVersion, m_Settings, m_Client);		
		}
		
		private void mnuVersionGet_Click(object sender, System.EventArgs e)
		{
			m_ClientUtilities.AskGetVersion(SelectedVersion, SelectedFile, m_Settings, m_Client);
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frm = new frmAbout();
			frm.ShowDialog();
		}

		private void lvwFiles_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click opens the shared popup only when a file is selected. The popup is
			// rebuilt from the File menu first, so it mirrors the items enabled at that moment.
			if (e.Button == MouseButtons.Right && SelectedFile != null)
			{
				GenerateFilePopupMenu();

				ContextMenu.Show(lvwFiles, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Selecting another file reloads its versions, then the menus are re-evaluated; the cache
		/// in RefreshVersions skips the reload while the same file stays selected.
		/// </summary>
		private void lvwFiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshVersions();

			EnableControls();
		}

		/// <summary>
		/// Returns the file behind the first selected row. With grouping on, a row's Tag can be an
		/// ArrayList whose first element is the row's own file, so a grouped row still yields one
		/// FileMetadata here.
		/// </summary>
		private FileMetadata SelectedFile
		{
			get
			{
				if (lvwFiles.SelectedItems.Count == 0)
				{
					return null;
				}

				if (lvwFiles.SelectedItems[0].Tag is ArrayList)
				{
					return (lvwFiles.SelectedItems[0].Tag as ArrayList)[0] as FileMetadata;
				}
				
				return lvwFiles.SelectedItems[0].Tag as FileMetadata;
			}
		}

		/// <summary>
		/// Flattens the selection into one list of FileMetadata: a grouped row contributes every
		/// file in its ArrayList and a plain row its single Tag. For example, one grouped row
		/// holding two files plus one plain row gives three items.
		/// </summary>
		private ArrayList GetSelectedFiles()
		{
			ArrayList ret = new ArrayList();
			
			for (int i = 0; i < lvwFiles.SelectedItems.Count; i++)
			{
				ListViewItem lvi = lvwFiles.SelectedItems[i];

				if (lvi.Tag is ArrayList)
				{
					ret.AddRange(lvi.Tag as ArrayList);
				}
				else
				{
					ret.Add(lvi.Tag);
				}
			}

			return ret;
		}

		/// <summary>
		/// Rebuilds the file list for the selected folder from the server. Plain rows come first,
		/// each with name, editor, a background colour from FileColor and an extension icon; then,
		/// if grouping is on, related files are folded into one row. A false GetFolderFiles result
		/// leaves the list empty with no message, while an exception counts as a lost connection.
		/// </summary>
		private void RefreshFiles()
		{
			// The list is cleared before the early returns, so an empty list also results from
			// having no folder selected or no connection.
			lvwFiles.Items.Clear();

			if (tvwFolders.SelectedFolder == null)
			{
				return;
			}

			if (!m_Client.Connected)
			{
				return;
			}

			FileMetadata[] fms = null;
		
			try
			{
				if (!m_Client.GetFolderFiles(tvwFolders.SelectedFolder.Id, false, ref fms))
				{
					return;
				}

				// Redrawing is suspended while rows are added. The inner catch discards errors
				// from building rows, so EndUpdate is still reached and redrawing resumes.
				lvwFiles.BeginUpdate();

				try
				{
					// Build regular ListViewItems for each file.

					foreach (FileMetadata fm in fms)
					{
						ListViewItem lvi = lvwFiles.Items.Add(fm.Name);
						lvi.SubItems.Add(fm.Editor);
						lvi.BackColor = m_ClientUtilities.FileColor(fm, tvwFolders.SelectedProject, m_Settings, m_Client);
						lvi.ImageIndex = ShellIcons.GetExtIconIndex(FileUtilities.ExtractExtension(fm.Name));
						lvi.Tag = fm;
					}

					// Group list items which are related by settings.

					if (cbGroupFamilies.Checked)
					{
						// Rows folded into another row's group are collected here and removed only
						// after the scan, so the indexes the loops use stay valid while it runs.
						ArrayList todelete = new ArrayList();

						// Set each item's tag to be an ArrayList with the original tag as its first item.	
					
						for (int i=0; i<lvwFiles.Items.Count; i++)
						{
							// RelatedFiles maps a file name to the names that belong with it. For
							// example, if it returns {"a.h"} for "a.cpp" and both are listed, the
							// a.cpp row's Tag becomes [a.cpp, a.h] and the a.h row is queued for
							// removal; a related name with no matching row is ignored.
							string[] related = m_Settings.RelatedFiles(lvwFiles.Items[i].Text);

							if (related.Length > 0)
							{
								ArrayList relatedfms = new ArrayList();
								relatedfms.Add(lvwFiles.Items[i].Tag);

								// Add other related files to the ArrayList.

								for (int j = 0; j<related.Length; j++)
								{
									for (int k = 0; k<lvwFiles.Items.Count; k++)
									{
										if (lvwFiles.Items[k].Text == related[j])
										{
											relatedfms.Add(lvwFiles.Items[k].Tag);
											todelete.Add(lvwFiles.Items[k]);
										}
									}
								}

								// A row whose related names match no listed file still gets an
								// ArrayList Tag holding just its own file, since related.Length
								// was above zero.
								lvwFiles.Items[i].Tag = relatedfms;
							}
						}

						// Nuke 2nd and later items from the list control.

						foreach (ListViewItem lvi in todelete)
						{
							lvi.Remove();
						}
					}
				}
				catch (Exception e)
				{
				}

				lvwFiles.EndUpdate();
			}
			catch (Exception e)
			{
				// Any failure while talking to the server is handled as an ungraceful disconnect.
				HandleUngracefulDisconnect();
			}
		}

		private void lvwVersions_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click on a selected version rebuilds the popup from the File Version menu.
			// The "Show all..." row gives no popup because its Tag holds no version.
			if (e.Button == MouseButtons.Right && SelectedVersion != null)
			{
				GenerateVersionPopupMenu();

				ContextMenu.Show(lvwVersions, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Selecting a version downloads and shows its content, then the version menus are
		/// re-evaluated.
		/// </summary>
		private void lvwVersions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateVersionText();

			EnableControls();
		}

		/// <summary>
		/// Returns the version behind the first selected row. It is null with no selection and for
		/// the "Show all..." row, which has no Tag.
		/// </summary>
		private VersionMetadata SelectedVersion
		{
			get
			{
				if (lvwVersions.SelectedItems.Count == 0)
				{
					return null;
				}

				return lvwVersions.SelectedItems[0].Tag as VersionMetadata;
			}
		}

		/// <summary>
		/// Clearing the remembered file defeats the cache check, so the list reloads even for the
		/// same selection; the helper's OnVersionAdded event arrives here.
		/// </summary>
		private void ForceRefreshVersions()
		{
			m_fmLastSelected = null;
			RefreshVersions();
		}

		/// <summary>
		/// Loads at most Constants.InitialRecordLimit versions of the selected file.
		/// </summary>
		private void RefreshVersions()
		{
			RefreshVersions(Constants.InitialRecordLimit);
		}

		/// <summary>
		/// The file and the limit the version list was last loaded for; RefreshVersions returns
		/// early when both match the current request.
		/// </summary>
		private FileMetadata m_fmLastSelected = null;
		private int m_iLastFileVersionLimit = 0;
		private void RefreshVersions(int iLimit)
		{
			// Cache check. Selecting the same file again with the same limit does nothing, while
			// the same file with limit -1 from the "Show all..." row reloads. A null selection
			// never hits the cache.
			if (SelectedFile != null && m_fmLastSelected == SelectedFile && m_iLastFileVersionLimit == iLimit)
			{
				return;
			}

			m_fmLastSelected = SelectedFile;
			m_iLastFileVersionLimit = iLimit;
			lvwVersions.BeginUpdate();
			lvwVersions.Items.Clear();
			// The content viewer is cleared together with the list, so no text is left beside
			// another file's versions.
			vvContent.ClearContent();

			if (SelectedFile == null)
			{
				lvwVersions.EndUpdate();
				return;
			}

			if (!m_Client.Connected)
			{
				lvwVersions.EndUpdate();
				return;
			}

			try
			{
				VersionMetadata[] vms = null;
		
				if (m_Client.GetVersions(SelectedFile.Id, iLimit, ref vms))
				{
					foreach (VersionMetadata vm in vms)
					{
						// Timestamps arrive as yyyyMMddHHmmss strings. A time part of 140705 is
						// shown through "hh:mm:ss tt" as 02:07:05 PM. ParseExact throws on any
						// other shape, and that lands in the catch below.
						DateTime dt = DateTime.ParseExact(vm.Timestamp, "yyyyMMddHHmmss", null);
					
						ListViewItem lvi = lvwVersions.Items.Add(dt.ToString("MM/dd/yyyy hh:mm:ss tt"));
						lvi.SubItems.Add(vm.Editor);
						lvi.SubItems.Add(vm.Label);
						lvi.Tag = vm;
					}

					if (lvwVersions.Items.Count > 0)
					{
						// Selecting the first row raises SelectedIndexChanged, which loads that
						// version's content into vvContent.
						lvwVersions.Items[0].Selected = true;
					}

					// A full page of results gets a "Show all..." row with no Tag. With a limit of
					// 20, the row appears when 20 versions come back and not when 19 do; with
					// limit -1 it never appears.
					if (lvwVersions.Items.Count == iLimit && iLimit > 0)
					{
						lvwVersions.Items.Add("Show all...");
					}
				}
				else
				{
					MessageBox.Show("Server error: " + m_Client.ServerError, "SYMENIA Client");
				}
			}
			catch (Exception e)
			{
				HandleUngracefulDisconnect();
			}

			lvwVersions.EndUpdate();
		}

		/// <summary>
		/// Fetches the selected version's bytes, unzips them and shows them under the selected
		/// file's name. A GZipException from the unzip only clears the viewer; any other exception
		/// is handled as a lost connection.
		/// </summary>
		private void UpdateVersionText()
		{
			if (SelectedVersion == null)
			{
				vvContent.ClearContent();
				return;
			}

			try
			{
				byte[] raw = null;

				if (m_Client.GetVersion(SelectedVersion.Id, ref raw))
				{
					vvContent.LoadContent(SelectedFile.Name, ZipUtilities.Unzip(raw));
				}
				else
				{
					MessageBox.Show("Server error: " + m_Client.ServerError, "SYMENIA Client");
				}
			}
			catch (ICSharpCode.SharpZipLib.GZip.GZipException e)
			{
				vvContent.ClearContent();
			}
			catch (Exception e)
			{
				HandleUngracefulDisconnect();
			}
		}

		/// <summary>
		/// Central refresh after a selection or connection change. Menus are updated first, and an
		/// unbound project on a known server prompts for a binding. Then project details, project
		/// versions, files and versions reload in that order.
		/// </summary>
		private void UpdateSelectedItem()
		{
			EnableControls();

			if (tvwFolders.SelectedProject != null)
			{
				// An empty Server means no connection has been made; bindings are looked up per
				// server, so the binding check is skipped then.
				if (m_Client.Server != "")
				{
					if (m_Settings.GetProjectBinding(m_Client.Server, tvwFolders.SelectedProject.Id) == null)
					{
						BindCurrentProject();
					}
				}
			}

			RefreshProjectDetails();
			RefreshProjectVersions();
			RefreshFiles();
			RefreshVersions();
		}

		/// <summary>
		/// If the project is not bound, the tree selection is cleared and the menus are updated to
		/// match.
		/// </summary>
		private void BindCurrentProject()
		{
			if (!m_ClientUtilities.BindUnboundProject(tvwFolders.SelectedProject, m_Settings, m_Client))
			{
				tvwFolders.SelectNone();
				EnableControls();
			}
		}

		private void tvwFolders_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The folder popup appears only when a folder is selected, and its contents depend on
			// whether that folder is a project root.
			if (e.Button == MouseButtons.Right && tvwFolders.SelectedFolder != null)
			{
				GenerateFolderPopupMenu();

				ContextMenu.Show(tvwFolders, new Point(e.X, e.Y));
			}
		}

		private void tvwFolders_OnNetworkError()
		{
			HandleUngracefulDisconnect();
		}

		private void tvwFolders_OnSelectionChange()
		{
			// Switching to labelled mode first makes RefreshProjectVersionContent, reached through
			// UpdateSelectedItem, return early until a label is picked, instead of querying a
			// dated snapshot.
			rbLabelledVersion.Checked = true;
			UpdateSelectedItem();
		}

		/// <summary>
		/// At load the client is put into the disconnected state and the views are reset through
		/// UpdateSelectedItem; only after that are the saved sizes applied.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			Disconnect();
			UpdateSelectedItem();
			
			LoadLayout();
		}

		private void ContextMenu_Popup(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The helper's connection events reuse the same UI paths as direct connects and
		/// disconnects.
		/// </summary>
		private void m_ClientUtilities_OnConnected()
		{
			AfterConnect();
		}

		private void m_ClientUtilities_OnDisconnected()
		{
			AfterDisconnect();
		}

		private void m_ClientUtilities_OnUngracefullyDisconnected()
		{
			HandleUngracefulDisconnect();
		}

		/// <summary>
		/// The folder that was just deleted is the selected node, so removing the selected node
		/// brings the tree up to date.
		/// </summary>
		private void m_ClientUtilities_OnFolderDeleted()
		{
			tvwFolders.RemoveSelectedNode();
		}

		private void m_ClientUtilities_OnFileArchived(FileMetadata fm)
		{
		}

		/// <summary>
		/// Shows the selected project's name and, when a binding exists for this server and
		/// project, its local path and schema name. With no binding the two labels keep their
		/// previous text.
		/// </summary>
		private void RefreshProjectDetails()
		{
			if (tvwFolders.SelectedProject == null)
			{
				return;
			}

			// Show path from project binding.

			lblProjectName.Text = tvwFolders.SelectedProject.Name;
		
			ProjectBinding pb = m_Settings.GetProjectBinding(m_Client.Server, tvwFolders.SelectedProject.Id);

			if (pb != null)
			{
				lblBindingPath.Text = pb.LocalPath;
				lblBindingSchema.Text = m_Settings.GetSchema(pb.SchemaId).Name;
			}
		}

		/// <summary>
		/// The same caching scheme as the file-version fields: the project and the limit the
		/// project version list was last loaded for.
		/// </summary>
		private ProjectMetadata m_pmLastSelected = null;
		private int m_iLastProjectVersionLimit = 0;

		/// <summary>
		/// Forces a refresh regardless of whether the selected project
		/// has changed.
		/// </summary>
		private void ForceRefreshProjectVersions()
		{
			m_pmLastSelected = null;
			RefreshProjectVersions();
		}

		private void RefreshProjectVersions()
		{	
			RefreshProjectVersions(Constants.InitialRecordLimit);
		}

		/// <summary>
		/// Reloads the labelled project versions, returning early when the same project and limit
		/// are already shown. The list and the snapshot tree are cleared before the connection
		/// checks. On success the snapshot tree is rebuilt through RefreshProjectVersionContent.
		/// </summary>
		private void RefreshProjectVersions(int iLimit)
		{
			if (tvwFolders.SelectedProject != null && tvwFolders.SelectedProject == m_pmLastSelected && iLimit == m_iLastProjectVersionLimit)
			{
				return;
			}

			m_pmLastSelected = tvwFolders.SelectedProject;
			m_iLastProjectVersionLimit = iLimit;
			lvwProjectVersions.Items.Clear();
			tvwProjectVersion.Nodes.Clear();

			if (tvwFolders.SelectedProject == null)
			{
				return;
			}

			if (!m_Client.Connected)
			{
				return;
			}

			try
			{
				ProjectVersionMetadata[] pvss = null;

				if (m_Client.GetProjectVersions(tvwFolders.SelectedProject.Id, iLimit, ref pvss))
				{
					foreach (ProjectVersionMetadata pvs in pvss)
					{
						// Uses the same timestamp format and display conversion as the file
						// version list.
						DateTime dt = DateTime.ParseExact(pvs.Timestamp, "yyyyMMddHHmmss", null);
					
						ListViewItem lvi = lvwProjectVersions.Items.Add(dt.ToString("MM/dd/yyyy hh:mm:ss tt"));
						lvi.SubItems.Add(pvs.User);
						lvi.SubItems.Add(pvs.Label);
						lvi.Tag = pvs;
					}

					// The same "Show all..." rule as for file versions: the row is added only when
					// exactly iLimit rows came back and iLimit is positive.
					if (lvwProjectVersions.Items.Count == iLimit && iLimit > 0)
					{
						lvwProjectVersions.Items.Add("Show all...");
					}

					RefreshProjectVersionContent();
				}
				else
				{
					MessageBox.Show(m_Client.ServerError);
				}
			}
			catch (Exception e)
			{
				HandleUngracefulDisconnect();
			}
		}
		
		/// <summary>
		/// Only after a successful rebind are the file list, versions and binding labels reloaded,
		/// so they reflect the new local binding.
		/// </summary>
		private void RebindCurrentProject()
		{
			if (m_ClientUtilities.RebindProject(tvwFolders.SelectedProject, m_Settings, m_Client))
			{
				RefreshFiles();
				RefreshVersions();
				RefreshProjectDetails();
			}
		}

		private void btnChangeBinding_Click(object sender, System.EventArgs e)
		{
			RebindCurrentProject();
		}

		/// <summary>
		/// Picking a labelled version switches to labelled mode before that snapshot is loaded.
		/// </summary>
		private void lvwProjectVersions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			rbLabelledVersion.Checked = true;
			RefreshProjectVersionContent();
			EnableControls();
		}

		/// <summary>
		/// Null with no selection and for the "Show all..." row, which has no Tag.
		/// </summary>
		private ProjectVersionMetadata SelectedProjectVersion
		{
			get
			{
				if (lvwProjectVersions.SelectedItems.Count == 0)
				{
					return null;
				}

				return lvwProjectVersions.SelectedItems[0].Tag as ProjectVersionMetadata;
			}
		}

		/// <summary>
		/// Returns the version behind the selected snapshot node. The node's Tag holds a file-tree
		/// node whose Data holds the VersionMetadata, and the result is null when either is missing
		/// or of another type.
		/// </summary>
		private VersionMetadata SelectedProjectVersionItem
		{
			get
			{
				if (tvwProjectVersion.SelectedNode == null)
				{
					return null;
				}

				SybeLix.SYMENIAFileTree.SYMENIAFileTreeNode node = tvwProjectVersion.SelectedNode.Tag as SybeLix.SYMENIAFileTree.SYMENIAFileTreeNode;

				if (node == null)
				{
					return null;
				}

				return node.Data as VersionMetadata;
			}
		}

		/// <summary>
		/// Rebuilds the snapshot tree for the selected project, either at the picker's date and
		/// time or at the selected label. It returns early with no project, in labelled mode with
		/// no label, or when disconnected. Menus are re-evaluated before and after, because the
		/// tree's node count controls the download button and menu.
		/// </summary>
		private void RefreshProjectVersionContent()
		{
			tvwProjectVersion.Nodes.Clear();
			EnableControls();

			if (tvwFolders.SelectedProject == null)
			{
				return;
			}

			if (SelectedProjectVersion == null && rbLabelledVersion.Checked)
			{
				return;
			}

			if (!m_Client.Connected)
			{
				return;
			}

			try
			{
				VersionMetadata[] vss = null;
				bool bSuccess = false;
			
				if (rbDatedVersion.Checked)
				{
					// The picker value is sent in the same yyyyMMddHHmmss form the server uses for
					// timestamps, so a time of 2:07:00 PM gives the time part 140700.
					bSuccess = m_Client.GetProjectVersionAtTime(tvwFolders.SelectedProject.Id, dtpProjectVersionTime.Value.ToString("yyyyMMddHHmmss"), ref vss);
				}
				else
				{
					bSuccess = m_Client.GetProjectVersion(SelectedProjectVersion.Id, ref vss);
				}

				if (bSuccess)
				{
					// The file tree is rooted at the project name. AddFile places each version by
					// its FullPath and returns its node, which gets the extension icon for both
					// its normal and selected states.
					SybeLix.SYMENIAFileTree sft = new SybeLix.SYMENIAFileTree(tvwFolders.SelectedProject.Name, tvwFolders.SelectedProject);

					foreach (VersionMetadata vs in vss)
					{
						TreeNode tn = sft.AddFile(vs.FullPath, vs);
						tn.ImageIndex = ShellIcons.GetExtIconIndex(FileUtilities.ExtractExtension(vs.FullPath));
						tn.SelectedImageIndex = tn.ImageIndex;
					}

					// The date and time, or the label, is appended in parentheses to the head
					// node's text to show which snapshot is displayed.
					if (rbDatedVersion.Checked)
					{
						sft.HeadNode.Text += " (" + dtpProjectVersionTime.Value.ToString("MM/dd/yyyy hh:mm:ss tt") + ")";
					}
					else
					{
						sft.HeadNode.Text += " (" + SelectedProjectVersion.Label + ")";
					}
					
					tvwProjectVersion.Nodes.Add(sft.HeadNode);
				}
				else
				{
					MessageBox.Show(m_Client.ServerError);
				}
			}
			catch (Exception e)
			{
				HandleUngracefulDisconnect();
			}

			EnableControls();
		}

		private void mnuAdministrativeTools_Click(object sender, System.EventArgs e)
		{
			frmAdministration frm = new frmAdministration(m_Settings, m_Client);
			frm.ShowDialog();
		}

		/// <summary>
		/// Changing the mode only updates the menus; the tree reloads through the Preview button or
		/// by choosing a label.
		/// </summary>
		private void rbDatedVersion_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void dtpProjectVersionTime_ValueChanged(object sender, System.EventArgs e)
		{
			// Changing the picker switches to dated mode but fetches nothing until Preview version
			// is pressed.
			rbDatedVersion.Checked = true;
			EnableControls();
		}

		/// <summary>
		/// Downloads every file of the displayed snapshot into a chosen folder. The file list is
		/// fetched the same way as in RefreshProjectVersionContent, then each file is fetched on
		/// its own and written through WriteCompressedContentToDisk, with the progress window
		/// updated per file. A file the server refuses shows its error and the loop goes on.
		/// </summary>
		private void DownloadDisplayedProjectVersion()
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = "Select target folder";

			if (fbd.ShowDialog() == DialogResult.OK)
			{
				// Function to force a trailing backslash on a target folder name.

				string targetfolder = FileUtilities.SlashEnd(fbd.SelectedPath);

				// Progress feedback control.

				frmProgress frm = new frmProgress();
				frm.ProgressText = "Getting project version file list";
				frm.Show();
				frm.Update();

				try
				{
					// Load all files in version.

					VersionMetadata[] vss = null;
					bool bSuccess = false;
					
					if (rbDatedVersion.Checked)
					{
						bSuccess = m_Client.GetProjectVersionAtTime(tvwFolders.SelectedProject.Id, dtpProjectVersionTime.Value.ToString("yyyyMMddHHmmss"), ref vss);
					}
					else
					{
						bSuccess = m_Client.GetProjectVersion(SelectedProjectVersion.Id, ref vss);
					}
				
					if (bSuccess)
					{
						// Get each file individually and write to disk

						foreach (VersionMetadata vs in vss)
						{
							frm.ProgressText = "Getting file " + vs.FullPath;
							frm.Show();
							frm.Update();

							// For example, the target "D:\out\" and the FullPath "src\main.cs"
							// give "D:\out\src\main.cs".
							string targetfile = targetfolder + vs.FullPath;

							// A FullPath that resolves outside the target folder, such as
							// "..\x.txt", is reported and skipped instead of written.
							if (!IsPathInsideFolder(targetfolder, targetfile))
							{
								MessageBox.Show("Invalid file path: " + vs.FullPath, "SYMENIA Client");
								continue;
							}

							// The file's directories are created before it is written.
							FileUtilities.ForceDirectoryPath(FileUtilities.ExtractPath(targetfile));

							byte[] compressedfile = null;

							if (m_Client.GetVersion(vs.Id, ref compressedfile))
							{
								FileUtilities.WriteCompressedContentToDisk(compressedfile, targetfile);
							}
							else
							{
								MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
							}
						}
					}
					else
					{
						MessageBox.Show(m_Client.ServerError);
					}
				}
				catch (Exception es)
				{
					HandleUngracefulDisconnect();
				}

				// The progress window is closed after the loop, and also after an exception has
				// been handled.
				frm.Close();
			}
		}

		/// <summary>
		/// Both paths are normalised with GetFullPath, which resolves "." and ".." segments, and
		/// the folder is made to end in a separator so "C:\out" does not accept "C:\outside\a.txt".
		/// The comparison ignores case. For example, "C:\out\..\x.txt" becomes "C:\x.txt", which
		/// does not start with "C:\out\", so the result is false.
		/// </summary>
		private static bool IsPathInsideFolder(string folder, string path)
		{
			string root = Path.GetFullPath(folder);

			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}

			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void cmdDownloadProjectVersion_Click(object sender, System.EventArgs e)
		{
			DownloadDisplayedProjectVersion();
		}

		/// <summary>
		/// A double-clicked file goes to the helper; for a grouped row that is the first file of
		/// the group.
		/// </summary>
		private void lvwFiles_DoubleClick(object sender, System.EventArgs e)
		{
			if (SelectedFile != null)
			{
				m_ClientUtilities.DoubleClickedFile(SelectedFile, m_Settings, m_Client);
			}
		}

		private void lvwVersions_DoubleClick(object sender, System.EventArgs e)
		{
			// A real version goes to the helper. On the "Show all..." row the list reloads with
			// limit -1, which also gets past the cache because the limit has changed.
			if (SelectedVersion != null)
			{
				m_ClientUtilities.DoubleClickedVersion(SelectedVersion, m_Settings, m_Client);
			}
			else if (lvwVersions.SelectedItems.Count == 1)
			{
				// Show all versions.

				RefreshVersions(-1);
			}
		}

		private void tvwProjectVersion_DoubleClick(object sender, System.EventArgs e)
		{
			if (SelectedProjectVersionItem != null)
			{
				m_ClientUtilities.DoubleClickedVersion(SelectedProjectVersionItem, m_Settings, m_Client);
			}
		}

		/// <summary>
		/// iTimeout is in milliseconds, where -1 means the wait timed out and 0 means no wait is
		/// running. With iTimeout 30000 and 2.05 s elapsed the text reads "(30 sec. timeout): 2.050
		/// sec.": Floor gives 2 and Milliseconds 50 is padded to three digits.
		/// </summary>
		private void m_Client_OnWaitForPacketProgress(TimeSpan tsElapsed, int iTimeout)
		{
			if (iTimeout == -1)
			{
				pnlProgressStatus.Text = "Timed out.";
			}
			else if (iTimeout == 0)
			{
				pnlProgressStatus.Text = "";
			}
			else
			{				
				pnlProgressStatus.Text = "Waiting for server response (" + (iTimeout/1000) + " sec. timeout): " + Math.Floor(tsElapsed.TotalSeconds) + "." + tsElapsed.Milliseconds.ToString("000") + " sec.";
			}
		}

		/// <summary>
		/// Builds the folder popup. For a project root it starts with each enabled Project menu
		/// item except New Project and separators, followed by a separator. It then adds the
		/// enabled Folder items, leaving out separators, Delete Folder and Rename Folder on a root.
		/// CloneMenu copies each item with its Click handlers, so popup entries run the same code
		/// as the main menu.
		/// </summary>
		private void GenerateFolderPopupMenu()
		{
			ContextMenu.MenuItems.Clear();

			// A ParentId of -1 marks a project's root folder, the same test EnableFolderMenus
			// uses.
			bool bIsRoot = tvwFolders.SelectedFolder.ParentId == -1;
			
			if (bIsRoot)
			{
				// Add project-related items for root.

				foreach (MenuItem mnu in  mnuProject.MenuItems)
				{
					if (mnu.Enabled && mnu != mnuNewProject && mnu.Text != "-")
					{
						ContextMenu.MenuItems.Add(mnu.CloneMenu());
					}
				}
				
				ContextMenu.MenuItems.Add("-");
			}

			foreach (MenuItem mnu in mnuFolder.MenuItems)
			{
				if (mnu.Enabled)
				{
					if (((mnu.Text != "-") && (mnu != mnuDeleteFolder) && (mnu != mnuRenameFolder)) || !bIsRoot)
					{
						ContextMenu.MenuItems.Add(mnu.CloneMenu());
					}
				}
			}
		}

		/// <summary>
		/// The file popup holds each enabled File menu item, separator included, cloned in menu
		/// order.
		/// </summary>
		private void GenerateFilePopupMenu()
		{
			ContextMenu.MenuItems.Clear();

			foreach (MenuItem mnu in mnuFile.MenuItems)
			{
				if (mnu.Enabled)
				{
					ContextMenu.MenuItems.Add(mnu.CloneMenu());
				}
			}
		}

		/// <summary>
		/// The version popup holds each enabled File Version menu item, cloned in menu order.
		/// </summary>
		private void GenerateVersionPopupMenu()
		{
			ContextMenu.MenuItems.Clear();

			foreach (MenuItem mnu in mnuVersion.MenuItems)
			{
				if (mnu.Enabled)
				{
					ContextMenu.MenuItems.Add(mnu.CloneMenu());
				}
			}
		}

		private void frmMain_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Closes the splash on the first tick, about one second after the timer starts, then stops
		/// the timer. An exception from closing is discarded.
		/// </summary>
		private void tmrHideSplash_Tick(object sender, System.EventArgs e)
		{
			try
			{
				m_frmSplash.Close();
				tmrHideSplash.Enabled = false;
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// The register dialog opens only while unregistered, and registration is then checked
		/// again. A valid registration afterwards, including one that already existed, shows the
		/// thank-you message and hides the menu item.
		/// </summary>
		private void mnuRegister_Click(object sender, System.EventArgs e)
		{
			TrialSecurity SecurityMgr = new TrialSecurity(m_Settings);

			if (!SecurityMgr.ValidRegistration())
			{
				frmRegister frm = new frmRegister(SecurityMgr, m_Settings);
				frm.ShowDialog();
			}

			if (SecurityMgr.ValidRegistration())
			{
				MessageBox.Show("Thank you for registering Simple Versioning System!" + Environment.NewLine + "Please do not share your registration code with others.", "SYMENIA Client");
				mnuRegister.Visible = false;
			}
		}

		private void mnuBrowseArchive_Click(object sender, System.EventArgs e)
		{
			// Opened with Show rather than ShowDialog, so the archive browser stays open alongside
			// the main window.
			frmArchiveBrowse frmArch = new frmArchiveBrowse(m_Client, m_Settings);
			frmArch.Show();
		}

		/// <summary>
		/// Reloads the tree and every right-hand view. The version lists reload only if their
		/// selection or limit has changed, because of their caches.
		/// </summary>
		private void mnuRefresh_Click(object sender, System.EventArgs e)
		{
			tvwFolders.Reload();
			RefreshFiles();
			RefreshVersions();
			RefreshProjectDetails();
			RefreshProjectVersions();
			EnableControls();
		}

		/// <summary>
		/// Preview switches to dated mode and loads the snapshot at the picker's time.
		/// </summary>
		private void btnPreviewProjectVersion_Click(object sender, System.EventArgs e)
		{
			rbDatedVersion.Checked = true;
			RefreshProjectVersionContent();
		}

		private void lvwProjectVersions_DoubleClick(object sender, System.EventArgs e)
		{
			// With a labelled version selected nothing happens; only the "Show all..." row, which
			// has no Tag, reloads the list with limit -1.
			if (SelectedProjectVersion == null && lvwProjectVersions.SelectedItems.Count == 1)
			{
				// Show all versions.

				RefreshProjectVersions(-1);
			}
		}

		/// <summary>
		/// Turning grouping on or off rebuilds the file list with or without folded rows.
		/// </summary>
		private void cbGroupFamilies_CheckedChanged(object sender, System.EventArgs e)
		{
			RefreshFiles();
			EnableControls();
		}

		/// <summary>
		/// Asks for a date and lists the selected project's labels applied since then, sending the
		/// date in yyyyMMddHHmmss form. A false result shows the server error, and an exception
		/// counts as a lost connection.
		/// </summary>
		private void mnuToolsLabelsSince_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmSelectDateTime dateForm = new frmSelectDateTime();
				dateForm.Caption = "SYMENIA Client";
				dateForm.Label = "Show all labels since:";

				if (dateForm.ShowDialog() == DialogResult.OK)
				{
					frmTextField frm;
					string[] lstLabels = null;

					if (m_Client.GetLabelsSince(tvwFolders.SelectedProject.Id, dateForm.Value.ToString("yyyyMMddHHmmss"), ref lstLabels))
					{
						frm = new frmTextField();

						frm.Caption = "Labels since " + dateForm.Value.ToString("MM/dd/yyyy hh:mm:ss tt");
						frm.Lines = lstLabels;
						frm.ShowDialog();
					}
					else
					{
						MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
					}
				}
			}
			catch (Exception es)
			{
				HandleUngracefulDisconnect();
			}
		}

		private void lvwFiles_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// The drag data is the flattened ArrayList from GetSelectedFiles, so dragging a
			// grouped row carries every file in its group.
			DoDragDrop(GetSelectedFiles(), DragDropEffects.Move);

		}

		private void mnuReconcileProject_Click(object sender, System.EventArgs e)
		{
			frmReconcileProject frm = new frmReconcileProject(tvwFolders.SelectedProject, m_Client, m_ClientUtilities, m_Settings);
			// a form that could not load has said why and closed itself
			if (!frm.IsDisposed)
				frm.ShowDialog();
		}

		/// <summary>
		/// Checks in every file the current user has checked out, across all projects returned by
		/// the server, under one label. For each project the checked-out files under its root
		/// folder are fetched, a local binding is required, and CheckInFiles does the work. A false
		/// return from CheckInFiles counts as a lost connection and ends the loop; per-file
		/// failures are listed per project.
		/// </summary>
		private void mnuCheckInEverything_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmSimpleTextEntry entryForm = new frmSimpleTextEntry();
				entryForm.Caption = "SYMENIA Client";
				entryForm.Label = "Label this version:";
				entryForm.Value = "";

				if (entryForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				ProjectMetadata[] lstProjects = null;

				if (!m_Client.GetProjects(ref lstProjects))
				{
					MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
					return;
				}

				FileMetadata[] aFMs = null;

				foreach (ProjectMetadata pm in lstProjects)
				{
					// aFMs is reused across projects and overwritten by each call.
					if (m_Client.GetCurrentUserCheckedOutFiles(pm.RootFolderId, ref aFMs))
					{
						ProjectBinding pb = m_Settings.GetProjectBinding(m_Client.Server, pm.Id);
						
						if (pb != null)
						{
							string[] lstErrorFiles = null;

							if (!m_ClientUtilities.CheckInFiles(pb, aFMs, entryForm.Value, ref lstErrorFiles, m_Settings, m_Client))
							{
								HandleUngracefulDisconnect();
								return;
							}

							if (lstErrorFiles.Length > 0)
							{
								frmTextField frm = new frmTextField();
		                        				
								frm.Caption = "Failed checkins";
								frm.Lines = lstErrorFiles;
								frm.ShowDialog();
							}
						}
						else
						{
							MessageBox.Show("Project " + pm.Name + " was not bound locally.", "SYMENIA Client");
						}
					}
					else
					{
						MessageBox.Show("Could not get file list for project " + pm.Name + ":" + m_Client.ServerError, "SYMENIA Client");
					}
				}
			}
			catch (Exception es)
			{
				HandleUngracefulDisconnect();
			}

			// Reached after the loop or after a handled exception; the early returns above skip
			// this refresh.
			RefreshFiles();
			RefreshVersions();
		}

		private void mnuInternetDocumentation_Click(object sender, System.EventArgs e)
		{
			// Opens the online documentation in the default browser.
			Process.Start("http://www.symenia-vendor.example/svsdoc/");
		}

		/// <summary>
		/// Each help handler shows its own page and sets Handled, so the request is not passed on
		/// to the parent control's handler as well.
		/// </summary>
		private void frmMain_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("client_mainview.htm");
			hlpevent.Handled = true;
		}

		private void tvwFolders_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("client_folderview.htm");
			hlpevent.Handled = true;

		}

		private void tpFileDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("client_filedetails.htm");
			hlpevent.Handled = true;
		}

		private void tpProjectDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("client_projectdetails.htm");
			hlpevent.Handled = true;
		}

		private void mnuReportBug_Click(object sender, System.EventArgs e)
		{
			// Opens the bug-report page in the default browser, the same page Main opens after a
			// fatal error.
			Process.Start("http://www.symenia-vendor.example/bugs/bugreport.php?ProductId=1");
		}

		/// <summary>
		/// Renames the single selected file; menu enabling ensures exactly one row is selected. The
		/// entry box starts with the current name, an empty entry is refused, and a successful
		/// rename reloads the file and version lists.
		/// </summary>
		private void mnuFileRename_Click(object sender, System.EventArgs e)
		{
			frmSimpleTextEntry entryForm = new frmSimpleTextEntry();
			entryForm.Caption = "SYMENIA Client";
			entryForm.Label = "New filename:";
			entryForm.Value = SelectedFile.Name;

			if (entryForm.ShowDialog() == DialogResult.OK)
			{
				if (entryForm.Value != "")
				{
					try
					{
						if (m_Client.RenameFile(SelectedFile.Id, entryForm.Value))
						{
							RefreshFiles();
							RefreshVersions();
						}
						else
						{
							MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
						}
					}
					catch (Exception ex)
					{
						HandleUngracefulDisconnect();
					}
				}
				else
				{
					MessageBox.Show("Invalid filename.", "SYMENIA Client");
				}
			}
		}

		/// <summary>
		/// Commits an in-place rename from the folder tree. A node with no parent is a project, so
		/// the project is renamed; any other node renames the selected folder. Setting CancelEdit
		/// after a refusal from the server puts the old label back.
		/// </summary>
		private void tvwFolders_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// A label edit left with Escape, or with the text unchanged, has no label: nothing to rename.
			if (e.Label == null)
				return;

			try
			{
				if (e.Node.Parent == null)
				{
					if (m_Client.RenameProject(tvwFolders.SelectedProject.Id, e.Label))
					{
						tvwFolders.SelectedProject.Name = e.Label;
						RefreshProjectDetails();
					}
					else
					{
						MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
						e.CancelEdit = true;
					}
				}
				else
				{
					if (!m_Client.RenameFolder(tvwFolders.SelectedFolder.Id, e.Label))
					{
						MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
						e.CancelEdit = true;
					}
				}
			}
			catch (Exception ex)
			{
				HandleUngracefulDisconnect();
			}

		}

		/// <summary>
		/// Starts the log server program found next to the client executable, then calls
		/// LogClient.ConnectAll.
		/// </summary>
		private void mnuLogServer_Click(object sender, System.EventArgs e)
		{
			Process.Start(Path.Combine(Application.StartupPath, "SYMENIA_LogServer.exe"));
			SybeLix.Log.LogClient.ConnectAll();
		}
	}
}
