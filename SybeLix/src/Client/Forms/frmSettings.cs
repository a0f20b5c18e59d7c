/*
 * Shows a modal dialog that edits the caller's Settings object in place while a settings
 * transaction is open. The constructor builds the controls, copies stored values into them with
 * LoadSettings, and then calls BeginTransaction. After that, almost every control's change handler
 * writes straight back into m_Settings, either through a named property or the string indexer.
 * When the form closes, an OK result commits every write and any other result rolls them back. The
 * schema and family tabs reload their lists from the settings after each add, edit or delete. The
 * Visual Studio tab adds and removes External Tools entries through the selected product's
 * ProductRegistry rather than through the settings indexer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static SybeLix.Client.VisualStudioRegistry;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Summary description for frmSettings.
	/// </summary>
	public class frmSettings : System.Windows.Forms.Form
	{
		#region Private Members
		/// <summary>
		/// These controls are created and laid out in InitializeComponent. Most inputs have a
		/// change handler further down that writes their value into m_Settings as soon as it
		/// changes.
		/// </summary>
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tcSettings;
		private System.Windows.Forms.TabPage tpSchemas;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnRenameSchema;
		private System.Windows.Forms.Button btnDeleteSchema;
		private System.Windows.Forms.ListBox lbSchemas;
		private System.Windows.Forms.Button btnNewSchema;
		private System.Windows.Forms.ListView lvwSchemaEntries;
		private System.Windows.Forms.ColumnHeader colFilter;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.Button btnDeleteSchemaEntry;
		private System.Windows.Forms.Button btnEditSchemaEntry;
		private System.Windows.Forms.Button btnNewSchemaEntry;
		private System.Windows.Forms.CheckBox cbAutoSave;
		private System.Windows.Forms.TabPage tpVisualStudio;
		/// <summary>
		/// Holds the reference passed to the constructor, so every handler writes into the caller's
		/// own object. The dialog never works on a separate copy.
		/// </summary>
		private Settings m_Settings;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lbVisualStudioProducts;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox cbShowOpenSYMENIAClient;
		private System.Windows.Forms.CheckBox cbShowCheckIn;
		private System.Windows.Forms.CheckBox cbShowCheckOut;
		private System.Windows.Forms.CheckBox cbShowGetLatest;
		private System.Windows.Forms.CheckBox cbShowUnCheckOut;
		private System.Windows.Forms.CheckBox cbShowAddFile;
		private System.Windows.Forms.CheckBox cbShowCompare;
		private System.Windows.Forms.CheckBox cbShowLabelProject;
		private System.Windows.Forms.CheckBox cbShowAddProject;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox gbToolsItems;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtCompareCommandLine;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtCompareArguments;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtFirstReadonly;
		private System.Windows.Forms.TextBox txtSecondReadonly;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtExcludePath;
		private System.Windows.Forms.TabPage tpDisplayActions;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbViewFileReadonlySYMENIA;
		private System.Windows.Forms.RadioButton rbViewFileReadonlyApp;
		private System.Windows.Forms.RadioButton rbViewFileWriteableApp;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbViewVersionApp;
		private System.Windows.Forms.RadioButton rbViewVersionSYMENIA;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown nudTimeout;
		private System.Windows.Forms.TabPage tpFamilies;
		private System.Windows.Forms.Button btnDeleteFamilyEntry;
		private System.Windows.Forms.Button btnEditFamilyEntry;
		private System.Windows.Forms.Button btnNewFamilyEntry;
		private System.Windows.Forms.ListView lvwFamilyEntries;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnDeleteFamily;
		private System.Windows.Forms.Button btnNewFamily;
		private System.Windows.Forms.ListBox lbFamilies;
		private System.Windows.Forms.Button btnEditFamily;
		private System.Windows.Forms.CheckBox cbShowCheckInAll;
		private System.Windows.Forms.CheckBox cbShowCheckOutProjectFile;
		private System.Windows.Forms.CheckBox cbShowCheckInProjectFile;
		private System.Windows.Forms.Button btnClearMBDefaults;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// A FolderSelectTextbox whose OnFolderChanged event, not TextChanged, stores
		/// DefaultBindingDir.
		/// </summary>
		private SybeLix.Client.FolderSelectTextbox txtDefaultBindingDir;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion



		#region Initialization
		/// <summary>
		/// Initializes a new instance of the <see cref="frmSettings"/> class.
		/// </summary>
		/// <param name="s">The settings to allow editing of.</param>
		public frmSettings ( Settings s )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be assigned before LoadSettings, because the control assignments there raise
			// change handlers that write back through m_Settings. BeginTransaction follows
			// LoadSettings, so those echoed writes happen before the transaction opens.
			m_Settings = s;

			// Show the settings
			this.LoadSettings();

			// Start a transaction
			s.BeginTransaction();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call, not for finalization, so the
			// designer container is released only then.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form disposes the child controls and the window handle.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tcSettings = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.txtDefaultBindingDir = new SybeLix.Client.FolderSelectTextbox();
			this.label18 = new System.Windows.Forms.Label();
			this.btnClearMBDefaults = new System.Windows.Forms.Button();
			this.nudTimeout = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.txtExcludePath = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtSecondReadonly = new System.Windows.Forms.TextBox();
			this.txtFirstReadonly = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtCompareArguments = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtCompareCommandLine = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.cbAutoSave = new System.Windows.Forms.CheckBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tpFamilies = new System.Windows.Forms.TabPage();
			this.btnDeleteFamilyEntry = new System.Windows.Forms.Button();
			this.btnEditFamilyEntry = new System.Windows.Forms.Button();
			this.btnNewFamilyEntry = new System.Windows.Forms.Button();
			this.lvwFamilyEntries = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnDeleteFamily = new System.Windows.Forms.Button();
			this.btnEditFamily = new System.Windows.Forms.Button();
			this.btnNewFamily = new System.Windows.Forms.Button();
			this.lbFamilies = new System.Windows.Forms.ListBox();
			this.tpSchemas = new System.Windows.Forms.TabPage();
			this.btnDeleteSchemaEntry = new System.Windows.Forms.Button();
			this.btnEditSchemaEntry = new System.Windows.Forms.Button();
			this.btnNewSchemaEntry = new System.Windows.Forms.Button();
			this.lvwSchemaEntries = new System.Windows.Forms.ListView();
			this.colFilter = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.btnDeleteSchema = new System.Windows.Forms.Button();
			this.btnRenameSchema = new System.Windows.Forms.Button();
			this.btnNewSchema = new System.Windows.Forms.Button();
			this.lbSchemas = new System.Windows.Forms.ListBox();
			this.tpVisualStudio = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.gbToolsItems = new System.Windows.Forms.GroupBox();
			this.cbShowCheckInProjectFile = new System.Windows.Forms.CheckBox();
			this.cbShowCheckOutProjectFile = new System.Windows.Forms.CheckBox();
			this.cbShowCheckInAll = new System.Windows.Forms.CheckBox();
			this.cbShowLabelProject = new System.Windows.Forms.CheckBox();
			this.cbShowAddProject = new System.Windows.Forms.CheckBox();
			this.cbShowAddFile = new System.Windows.Forms.CheckBox();
			this.cbShowCompare = new System.Windows.Forms.CheckBox();
			this.cbShowGetLatest = new System.Windows.Forms.CheckBox();
			this.cbShowUnCheckOut = new System.Windows.Forms.CheckBox();
			this.cbShowCheckOut = new System.Windows.Forms.CheckBox();
			this.cbShowCheckIn = new System.Windows.Forms.CheckBox();
			this.cbShowOpenSYMENIAClient = new System.Windows.Forms.CheckBox();
			this.lbVisualStudioProducts = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tpDisplayActions = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbViewFileWriteableApp = new System.Windows.Forms.RadioButton();
			this.rbViewFileReadonlyApp = new System.Windows.Forms.RadioButton();
			this.rbViewFileReadonlySYMENIA = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbViewVersionApp = new System.Windows.Forms.RadioButton();
			this.rbViewVersionSYMENIA = new System.Windows.Forms.RadioButton();
			this.tcSettings.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tpFamilies.SuspendLayout();
			this.tpSchemas.SuspendLayout();
			this.tpVisualStudio.SuspendLayout();
			this.gbToolsItems.SuspendLayout();
			this.tpDisplayActions.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(376, 336);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(72, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// tcSettings
			// 
			this.tcSettings.Controls.Add(this.tpGeneral);
			this.tcSettings.Controls.Add(this.tpFamilies);
			this.tcSettings.Controls.Add(this.tpSchemas);
			this.tcSettings.Controls.Add(this.tpVisualStudio);
			this.tcSettings.Controls.Add(this.tpDisplayActions);
			this.tcSettings.Location = new System.Drawing.Point(8, 8);
			this.tcSettings.Multiline = true;
			this.tcSettings.Name = "tcSettings";
			this.tcSettings.SelectedIndex = 0;
			this.tcSettings.Size = new System.Drawing.Size(440, 320);
			this.tcSettings.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.txtDefaultBindingDir);
			this.tpGeneral.Controls.Add(this.label18);
			this.tpGeneral.Controls.Add(this.btnClearMBDefaults);
			this.tpGeneral.Controls.Add(this.nudTimeout);
			this.tpGeneral.Controls.Add(this.label17);
			this.tpGeneral.Controls.Add(this.txtExcludePath);
			this.tpGeneral.Controls.Add(this.label16);
			this.tpGeneral.Controls.Add(this.groupBox1);
			this.tpGeneral.Controls.Add(this.cbAutoSave);
			this.tpGeneral.Controls.Add(this.txtPassword);
			this.tpGeneral.Controls.Add(this.txtLogin);
			this.tpGeneral.Controls.Add(this.txtServer);
			this.tpGeneral.Controls.Add(this.label1);
			this.tpGeneral.Controls.Add(this.label3);
			this.tpGeneral.Controls.Add(this.label2);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(432, 294);
			this.tpGeneral.TabIndex = 1;
			this.tpGeneral.Text = "General";
			this.tpGeneral.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpGeneral_HelpRequested);
			// 
			// txtDefaultBindingDir
			// 
			this.txtDefaultBindingDir.Location = new System.Drawing.Point(8, 208);
			this.txtDefaultBindingDir.Name = "txtDefaultBindingDir";
			this.txtDefaultBindingDir.Path = "C:\\";
			this.txtDefaultBindingDir.Size = new System.Drawing.Size(192, 20);
			this.txtDefaultBindingDir.TabIndex = 5;
			this.txtDefaultBindingDir.OnFolderChanged += new SybeLix.Client.FolderSelectTextbox.FolderChanged(this.txtDefaultBindingDir_OnFolderChanged);
			this.txtDefaultBindingDir.Load += new System.EventHandler(this.txtDefaultBindingDir_Load);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(8, 192);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(192, 16);
			this.label18.TabIndex = 11;
			this.label18.Text = "Default target for local binding:";
			// 
			// btnClearMBDefaults
			// 
			this.btnClearMBDefaults.Location = new System.Drawing.Point(8, 240);
			this.btnClearMBDefaults.Name = "btnClearMBDefaults";
			this.btnClearMBDefaults.Size = new System.Drawing.Size(192, 23);
			this.btnClearMBDefaults.TabIndex = 6;
			this.btnClearMBDefaults.Text = "Clear yes/no messagebox defaults";
			this.btnClearMBDefaults.Click += new System.EventHandler(this.btnClearMBDefaults_Click);
			// 
			// nudTimeout
			// 
			this.nudTimeout.Location = new System.Drawing.Point(144, 160);
			this.nudTimeout.Name = "nudTimeout";
			this.nudTimeout.Size = new System.Drawing.Size(56, 20);
			this.nudTimeout.TabIndex = 4;
			this.nudTimeout.ValueChanged += new System.EventHandler(this.nudTimeout_ValueChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 162);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(144, 16);
			this.label17.TabIndex = 9;
			this.label17.Text = "Network timeout (seconds)";
			// 
			// txtExcludePath
			// 
			this.txtExcludePath.Location = new System.Drawing.Point(8, 128);
			this.txtExcludePath.Name = "txtExcludePath";
			this.txtExcludePath.Size = new System.Drawing.Size(192, 20);
			this.txtExcludePath.TabIndex = 3;
			this.txtExcludePath.Text = "";
			this.txtExcludePath.TextChanged += new System.EventHandler(this.txtExcludePath_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 88);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(192, 40);
			this.label16.TabIndex = 7;
			this.label16.Text = "By default, exclude files from directories with the following string in their pa" +
				"th:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtSecondReadonly);
			this.groupBox1.Controls.Add(this.txtFirstReadonly);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtCompareArguments);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtCompareCommandLine);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Location = new System.Drawing.Point(208, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 256);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "File comparison tool";
			// 
			// txtSecondReadonly
			// 
			this.txtSecondReadonly.Location = new System.Drawing.Point(8, 224);
			this.txtSecondReadonly.Name = "txtSecondReadonly";
			this.txtSecondReadonly.Size = new System.Drawing.Size(200, 20);
			this.txtSecondReadonly.TabIndex = 3;
			this.txtSecondReadonly.Text = "";
			this.txtSecondReadonly.TextChanged += new System.EventHandler(this.txtSecondReadonly_TextChanged);
			// 
			// txtFirstReadonly
			// 
			this.txtFirstReadonly.Location = new System.Drawing.Point(8, 184);
			this.txtFirstReadonly.Name = "txtFirstReadonly";
			this.txtFirstReadonly.Size = new System.Drawing.Size(200, 20);
			this.txtFirstReadonly.TabIndex = 2;
			this.txtFirstReadonly.Text = "";
			this.txtFirstReadonly.TextChanged += new System.EventHandler(this.txtFirstReadonly_TextChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 168);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(192, 16);
			this.label14.TabIndex = 8;
			this.label14.Text = "Flag to make first document readonly";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 120);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(180, 16);
			this.label13.TabIndex = 7;
			this.label13.Text = "{3} = Second file\'s title";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 104);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(180, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "{2} = First file\'s title";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 88);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(180, 16);
			this.label11.TabIndex = 5;
			this.label11.Text = "{1} = Second file\'s path";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 72);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(180, 16);
			this.label10.TabIndex = 4;
			this.label10.Text = "{0} = First file\'s path";
			// 
			// txtCompareArguments
			// 
			this.txtCompareArguments.Location = new System.Drawing.Point(8, 136);
			this.txtCompareArguments.Name = "txtCompareArguments";
			this.txtCompareArguments.Size = new System.Drawing.Size(200, 20);
			this.txtCompareArguments.TabIndex = 1;
			this.txtCompareArguments.Text = "";
			this.txtCompareArguments.TextChanged += new System.EventHandler(this.txtCompareArguments_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(200, 16);
			this.label9.TabIndex = 3;
			this.label9.Text = "Command-line arguments.";
			// 
			// txtCompareCommandLine
			// 
			this.txtCompareCommandLine.Location = new System.Drawing.Point(8, 32);
			this.txtCompareCommandLine.Name = "txtCompareCommandLine";
			this.txtCompareCommandLine.Size = new System.Drawing.Size(200, 20);
			this.txtCompareCommandLine.TabIndex = 0;
			this.txtCompareCommandLine.Text = "";
			this.txtCompareCommandLine.TextChanged += new System.EventHandler(this.txtCompareCommandLine_TextChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 16);
			this.label8.Name = "label8";
			this.label8.TabIndex = 1;
			this.label8.Text = "Executable path";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 208);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(208, 16);
			this.label15.TabIndex = 10;
			this.label15.Text = "Flag to make second document readonly";
			// 
			// cbAutoSave
			// 
			this.cbAutoSave.Location = new System.Drawing.Point(168, 240);
			this.cbAutoSave.Name = "cbAutoSave";
			this.cbAutoSave.Size = new System.Drawing.Size(64, 48);
			this.cbAutoSave.TabIndex = 3;
			this.cbAutoSave.Text = "Automatically submit a version to source control when you save your work in Visu" +
				"al Studio .NET (Express editions not supported)";
			this.cbAutoSave.Visible = false;
			this.cbAutoSave.CheckedChanged += new System.EventHandler(this.cbAutoSave_CheckedChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(96, 56);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.TabIndex = 2;
			this.txtPassword.Text = "";
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(96, 32);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.TabIndex = 1;
			this.txtLogin.Text = "";
			this.txtLogin.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(96, 8);
			this.txtServer.Name = "txtServer";
			this.txtServer.TabIndex = 0;
			this.txtServer.Text = "";
			this.txtServer.TextChanged += new System.EventHandler(this.txtServer_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "Default server";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "Saved password";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.TabIndex = 4;
			this.label2.Text = "Saved login";
			// 
			// tpFamilies
			// 
			this.tpFamilies.Controls.Add(this.btnDeleteFamilyEntry);
			this.tpFamilies.Controls.Add(this.btnEditFamilyEntry);
			this.tpFamilies.Controls.Add(this.btnNewFamilyEntry);
			this.tpFamilies.Controls.Add(this.lvwFamilyEntries);
			this.tpFamilies.Controls.Add(this.btnDeleteFamily);
			this.tpFamilies.Controls.Add(this.btnEditFamily);
			this.tpFamilies.Controls.Add(this.btnNewFamily);
			this.tpFamilies.Controls.Add(this.lbFamilies);
			this.tpFamilies.Location = new System.Drawing.Point(4, 22);
			this.tpFamilies.Name = "tpFamilies";
			this.tpFamilies.Size = new System.Drawing.Size(432, 294);
			this.tpFamilies.TabIndex = 4;
			this.tpFamilies.Text = "File Families";
			this.tpFamilies.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpFamilies_HelpRequested);
			// 
			// btnDeleteFamilyEntry
			// 
			this.btnDeleteFamilyEntry.Location = new System.Drawing.Point(296, 263);
			this.btnDeleteFamilyEntry.Name = "btnDeleteFamilyEntry";
			this.btnDeleteFamilyEntry.Size = new System.Drawing.Size(48, 24);
			this.btnDeleteFamilyEntry.TabIndex = 7;
			this.btnDeleteFamilyEntry.Text = "Delete";
			this.btnDeleteFamilyEntry.Click += new System.EventHandler(this.btnDeleteFamilyEntry_Click);
			// 
			// btnEditFamilyEntry
			// 
			this.btnEditFamilyEntry.Location = new System.Drawing.Point(344, 263);
			this.btnEditFamilyEntry.Name = "btnEditFamilyEntry";
			this.btnEditFamilyEntry.Size = new System.Drawing.Size(40, 24);
			this.btnEditFamilyEntry.TabIndex = 6;
			this.btnEditFamilyEntry.Text = "Edit";
			this.btnEditFamilyEntry.Click += new System.EventHandler(this.btnEditFamilyEntry_Click);
			// 
			// btnNewFamilyEntry
			// 
			this.btnNewFamilyEntry.Location = new System.Drawing.Point(384, 263);
			this.btnNewFamilyEntry.Name = "btnNewFamilyEntry";
			this.btnNewFamilyEntry.Size = new System.Drawing.Size(40, 24);
			this.btnNewFamilyEntry.TabIndex = 5;
			this.btnNewFamilyEntry.Text = "New";
			this.btnNewFamilyEntry.Click += new System.EventHandler(this.btnNewFamilyEntry_Click);
			// 
			// lvwFamilyEntries
			// 
			this.lvwFamilyEntries.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1,
																								this.columnHeader2});
			this.lvwFamilyEntries.FullRowSelect = true;
			this.lvwFamilyEntries.HideSelection = false;
			this.lvwFamilyEntries.Location = new System.Drawing.Point(160, 7);
			this.lvwFamilyEntries.MultiSelect = false;
			this.lvwFamilyEntries.Name = "lvwFamilyEntries";
			this.lvwFamilyEntries.Size = new System.Drawing.Size(264, 251);
			this.lvwFamilyEntries.TabIndex = 4;
			this.lvwFamilyEntries.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Extension";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 200;
			// 
			// btnDeleteFamily
			// 
			this.btnDeleteFamily.Location = new System.Drawing.Point(8, 263);
			this.btnDeleteFamily.Name = "btnDeleteFamily";
			this.btnDeleteFamily.Size = new System.Drawing.Size(48, 24);
			this.btnDeleteFamily.TabIndex = 3;
			this.btnDeleteFamily.Text = "Delete";
			this.btnDeleteFamily.Click += new System.EventHandler(this.btnDeleteFamily_Click);
			// 
			// btnEditFamily
			// 
			this.btnEditFamily.Location = new System.Drawing.Point(56, 263);
			this.btnEditFamily.Name = "btnEditFamily";
			this.btnEditFamily.Size = new System.Drawing.Size(56, 24);
			this.btnEditFamily.TabIndex = 2;
			this.btnEditFamily.Text = "Edit";
			this.btnEditFamily.Click += new System.EventHandler(this.btnEditFamily_Click);
			// 
			// btnNewFamily
			// 
			this.btnNewFamily.Location = new System.Drawing.Point(112, 263);
			this.btnNewFamily.Name = "btnNewFamily";
			this.btnNewFamily.Size = new System.Drawing.Size(40, 24);
			this.btnNewFamily.TabIndex = 1;
			this.btnNewFamily.Text = "New";
			this.btnNewFamily.Click += new System.EventHandler(this.btnNewFamily_Click);
			// 
			// lbFamilies
			// 
			this.lbFamilies.Location = new System.Drawing.Point(8, 7);
			this.lbFamilies.Name = "lbFamilies";
			this.lbFamilies.Size = new System.Drawing.Size(144, 251);
			this.lbFamilies.TabIndex = 0;
			this.lbFamilies.SelectedIndexChanged += new System.EventHandler(this.lbFamilies_SelectedIndexChanged);
			// 
			// tpSchemas
			// 
			this.tpSchemas.Controls.Add(this.btnDeleteSchemaEntry);
			this.tpSchemas.Controls.Add(this.btnEditSchemaEntry);
			this.tpSchemas.Controls.Add(this.btnNewSchemaEntry);
			this.tpSchemas.Controls.Add(this.lvwSchemaEntries);
			this.tpSchemas.Controls.Add(this.btnDeleteSchema);
			this.tpSchemas.Controls.Add(this.btnRenameSchema);
			this.tpSchemas.Controls.Add(this.btnNewSchema);
			this.tpSchemas.Controls.Add(this.lbSchemas);
			this.tpSchemas.Location = new System.Drawing.Point(4, 22);
			this.tpSchemas.Name = "tpSchemas";
			this.tpSchemas.Size = new System.Drawing.Size(432, 294);
			this.tpSchemas.TabIndex = 0;
			this.tpSchemas.Text = "Project Schemas";
			this.tpSchemas.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpSchemas_HelpRequested);
			// 
			// btnDeleteSchemaEntry
			// 
			this.btnDeleteSchemaEntry.Location = new System.Drawing.Point(296, 264);
			this.btnDeleteSchemaEntry.Name = "btnDeleteSchemaEntry";
			this.btnDeleteSchemaEntry.Size = new System.Drawing.Size(48, 24);
			this.btnDeleteSchemaEntry.TabIndex = 7;
			this.btnDeleteSchemaEntry.Text = "Delete";
			this.btnDeleteSchemaEntry.Click += new System.EventHandler(this.btnDeleteSchemaEntry_Click);
			// 
			// btnEditSchemaEntry
			// 
			this.btnEditSchemaEntry.Location = new System.Drawing.Point(344, 264);
			this.btnEditSchemaEntry.Name = "btnEditSchemaEntry";
			this.btnEditSchemaEntry.Size = new System.Drawing.Size(40, 24);
			this.btnEditSchemaEntry.TabIndex = 6;
			this.btnEditSchemaEntry.Text = "Edit";
			this.btnEditSchemaEntry.Click += new System.EventHandler(this.btnEditSchemaEntry_Click);
			// 
			// btnNewSchemaEntry
			// 
			this.btnNewSchemaEntry.Location = new System.Drawing.Point(384, 264);
			this.btnNewSchemaEntry.Name = "btnNewSchemaEntry";
			this.btnNewSchemaEntry.Size = new System.Drawing.Size(40, 24);
			this.btnNewSchemaEntry.TabIndex = 5;
			this.btnNewSchemaEntry.Text = "New";
			this.btnNewSchemaEntry.Click += new System.EventHandler(this.btnNewSchemaEntry_Click);
			// 
			// lvwSchemaEntries
			// 
			this.lvwSchemaEntries.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colFilter,
																							   this.colDescription});
			this.lvwSchemaEntries.FullRowSelect = true;
			this.lvwSchemaEntries.HideSelection = false;
			this.lvwSchemaEntries.Location = new System.Drawing.Point(160, 8);
			this.lvwSchemaEntries.MultiSelect = false;
			this.lvwSchemaEntries.Name = "lvwSchemaEntries";
			this.lvwSchemaEntries.Size = new System.Drawing.Size(264, 251);
			this.lvwSchemaEntries.TabIndex = 4;
			this.lvwSchemaEntries.View = System.Windows.Forms.View.Details;
			// 
			// colFilter
			// 
			this.colFilter.Text = "Filter";
			// 
			// colDescription
			// 
			this.colDescription.Text = "Description";
			this.colDescription.Width = 200;
			// 
			// btnDeleteSchema
			// 
			this.btnDeleteSchema.Location = new System.Drawing.Point(8, 264);
			this.btnDeleteSchema.Name = "btnDeleteSchema";
			this.btnDeleteSchema.Size = new System.Drawing.Size(48, 24);
			this.btnDeleteSchema.TabIndex = 3;
			this.btnDeleteSchema.Text = "Delete";
			this.btnDeleteSchema.Click += new System.EventHandler(this.btnDeleteSchema_Click);
			// 
			// btnRenameSchema
			// 
			this.btnRenameSchema.Location = new System.Drawing.Point(56, 264);
			this.btnRenameSchema.Name = "btnRenameSchema";
			this.btnRenameSchema.Size = new System.Drawing.Size(56, 24);
			this.btnRenameSchema.TabIndex = 2;
			this.btnRenameSchema.Text = "Rename";
			this.btnRenameSchema.Click += new System.EventHandler(this.btnRenameSchema_Click);
			// 
			// btnNewSchema
			// 
			this.btnNewSchema.Location = new System.Drawing.Point(112, 264);
			this.btnNewSchema.Name = "btnNewSchema";
			this.btnNewSchema.Size = new System.Drawing.Size(40, 24);
			this.btnNewSchema.TabIndex = 1;
			this.btnNewSchema.Text = "New";
			this.btnNewSchema.Click += new System.EventHandler(this.btnNewSchema_Click);
			// 
			// lbSchemas
			// 
			this.lbSchemas.Location = new System.Drawing.Point(8, 8);
			this.lbSchemas.Name = "lbSchemas";
			this.lbSchemas.Size = new System.Drawing.Size(144, 251);
			this.lbSchemas.TabIndex = 0;
			this.lbSchemas.SelectedIndexChanged += new System.EventHandler(this.lbSchemas_SelectedIndexChanged);
			// 
			// tpVisualStudio
			// 
			this.tpVisualStudio.Controls.Add(this.label7);
			this.tpVisualStudio.Controls.Add(this.label6);
			this.tpVisualStudio.Controls.Add(this.gbToolsItems);
			this.tpVisualStudio.Controls.Add(this.lbVisualStudioProducts);
			this.tpVisualStudio.Controls.Add(this.label5);
			this.tpVisualStudio.Controls.Add(this.label4);
			this.tpVisualStudio.Location = new System.Drawing.Point(4, 22);
			this.tpVisualStudio.Name = "tpVisualStudio";
			this.tpVisualStudio.Size = new System.Drawing.Size(432, 294);
			this.tpVisualStudio.TabIndex = 2;
			this.tpVisualStudio.Text = "Visual Studio";
			this.tpVisualStudio.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpVisualStudio_HelpRequested);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(192, 56);
			this.label7.TabIndex = 5;
			this.label7.Text = "The checked items will appear in the Tools menu of the appropriate Visual Studio " +
				"application in the order they were checked.";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(8, 216);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(192, 56);
			this.label6.TabIndex = 4;
			this.label6.Text = "WARNING: All changes made to these settings are effective immediately.  Changes m" +
				"ade here must be undone manually, if at all.";
			// 
			// gbToolsItems
			// 
			this.gbToolsItems.Controls.Add(this.cbShowCheckInProjectFile);
			this.gbToolsItems.Controls.Add(this.cbShowCheckOutProjectFile);
			this.gbToolsItems.Controls.Add(this.cbShowCheckInAll);
			this.gbToolsItems.Controls.Add(this.cbShowLabelProject);
			this.gbToolsItems.Controls.Add(this.cbShowAddProject);
			this.gbToolsItems.Controls.Add(this.cbShowAddFile);
			this.gbToolsItems.Controls.Add(this.cbShowCompare);
			this.gbToolsItems.Controls.Add(this.cbShowGetLatest);
			this.gbToolsItems.Controls.Add(this.cbShowUnCheckOut);
			this.gbToolsItems.Controls.Add(this.cbShowCheckOut);
			this.gbToolsItems.Controls.Add(this.cbShowCheckIn);
			this.gbToolsItems.Controls.Add(this.cbShowOpenSYMENIAClient);
			this.gbToolsItems.Location = new System.Drawing.Point(208, 32);
			this.gbToolsItems.Name = "gbToolsItems";
			this.gbToolsItems.Size = new System.Drawing.Size(216, 240);
			this.gbToolsItems.TabIndex = 3;
			this.gbToolsItems.TabStop = false;
			this.gbToolsItems.Text = "Show these items in the Tools menu";
			// 
			// cbShowCheckInProjectFile
			// 
			this.cbShowCheckInProjectFile.Location = new System.Drawing.Point(8, 192);
			this.cbShowCheckInProjectFile.Name = "cbShowCheckInProjectFile";
			this.cbShowCheckInProjectFile.Size = new System.Drawing.Size(160, 16);
			this.cbShowCheckInProjectFile.TabIndex = 11;
			this.cbShowCheckInProjectFile.Text = "Check in project file";
			this.cbShowCheckInProjectFile.CheckedChanged += new System.EventHandler(this.cbShowCheckInProjectFile_CheckedChanged);
			// 
			// cbShowCheckOutProjectFile
			// 
			this.cbShowCheckOutProjectFile.Location = new System.Drawing.Point(8, 176);
			this.cbShowCheckOutProjectFile.Name = "cbShowCheckOutProjectFile";
			this.cbShowCheckOutProjectFile.Size = new System.Drawing.Size(160, 16);
			this.cbShowCheckOutProjectFile.TabIndex = 10;
			this.cbShowCheckOutProjectFile.Text = "Check out project file";
			this.cbShowCheckOutProjectFile.CheckedChanged += new System.EventHandler(this.cbShowCheckOutProjectFile_CheckedChanged);
			// 
			// cbShowCheckInAll
			// 
			this.cbShowCheckInAll.Location = new System.Drawing.Point(8, 160);
			this.cbShowCheckInAll.Name = "cbShowCheckInAll";
			this.cbShowCheckInAll.Size = new System.Drawing.Size(160, 16);
			this.cbShowCheckInAll.TabIndex = 9;
			this.cbShowCheckInAll.Text = "Check in all project files";
			this.cbShowCheckInAll.CheckedChanged += new System.EventHandler(this.cbShowCheckInAll_CheckedChanged);
			// 
			// cbShowLabelProject
			// 
			this.cbShowLabelProject.Location = new System.Drawing.Point(8, 48);
			this.cbShowLabelProject.Name = "cbShowLabelProject";
			this.cbShowLabelProject.Size = new System.Drawing.Size(144, 16);
			this.cbShowLabelProject.TabIndex = 2;
			this.cbShowLabelProject.Text = "Label project version";
			this.cbShowLabelProject.CheckedChanged += new System.EventHandler(this.cbShowLabelProject_CheckedChanged);
			// 
			// cbShowAddProject
			// 
			this.cbShowAddProject.Location = new System.Drawing.Point(8, 32);
			this.cbShowAddProject.Name = "cbShowAddProject";
			this.cbShowAddProject.Size = new System.Drawing.Size(128, 16);
			this.cbShowAddProject.TabIndex = 1;
			this.cbShowAddProject.Text = "Add project to SYMENIA";
			this.cbShowAddProject.CheckedChanged += new System.EventHandler(this.cbShowAddProject_CheckedChanged);
			// 
			// cbShowAddFile
			// 
			this.cbShowAddFile.Location = new System.Drawing.Point(8, 144);
			this.cbShowAddFile.Name = "cbShowAddFile";
			this.cbShowAddFile.Size = new System.Drawing.Size(104, 16);
			this.cbShowAddFile.TabIndex = 8;
			this.cbShowAddFile.Text = "Add file to SYMENIA";
			this.cbShowAddFile.CheckedChanged += new System.EventHandler(this.cbShowAddFile_CheckedChanged);
			// 
			// cbShowCompare
			// 
			this.cbShowCompare.Location = new System.Drawing.Point(8, 128);
			this.cbShowCompare.Name = "cbShowCompare";
			this.cbShowCompare.Size = new System.Drawing.Size(168, 16);
			this.cbShowCompare.TabIndex = 7;
			this.cbShowCompare.Text = "Compare file to SYMENIA version";
			this.cbShowCompare.CheckedChanged += new System.EventHandler(this.cbShowCompare_CheckedChanged);
			// 
			// cbShowGetLatest
			// 
			this.cbShowGetLatest.Location = new System.Drawing.Point(8, 112);
			this.cbShowGetLatest.Name = "cbShowGetLatest";
			this.cbShowGetLatest.Size = new System.Drawing.Size(160, 16);
			this.cbShowGetLatest.TabIndex = 6;
			this.cbShowGetLatest.Text = "Get latest version of file";
			this.cbShowGetLatest.CheckedChanged += new System.EventHandler(this.cbShowGetLatest_CheckedChanged);
			// 
			// cbShowUnCheckOut
			// 
			this.cbShowUnCheckOut.Location = new System.Drawing.Point(8, 96);
			this.cbShowUnCheckOut.Name = "cbShowUnCheckOut";
			this.cbShowUnCheckOut.Size = new System.Drawing.Size(120, 16);
			this.cbShowUnCheckOut.TabIndex = 5;
			this.cbShowUnCheckOut.Text = "Un-Check out file";
			this.cbShowUnCheckOut.CheckedChanged += new System.EventHandler(this.cbShowUnCheckOut_CheckedChanged);
			// 
			// cbShowCheckOut
			// 
			this.cbShowCheckOut.Location = new System.Drawing.Point(8, 80);
			this.cbShowCheckOut.Name = "cbShowCheckOut";
			this.cbShowCheckOut.Size = new System.Drawing.Size(104, 16);
			this.cbShowCheckOut.TabIndex = 4;
			this.cbShowCheckOut.Text = "Check out file";
			this.cbShowCheckOut.CheckedChanged += new System.EventHandler(this.cbShowCheckOut_CheckedChanged);
			// 
			// cbShowCheckIn
			// 
			this.cbShowCheckIn.Location = new System.Drawing.Point(8, 64);
			this.cbShowCheckIn.Name = "cbShowCheckIn";
			this.cbShowCheckIn.Size = new System.Drawing.Size(104, 16);
			this.cbShowCheckIn.TabIndex = 3;
			this.cbShowCheckIn.Text = "Check in file";
			this.cbShowCheckIn.CheckedChanged += new System.EventHandler(this.cbShowCheckIn_CheckedChanged);
			// 
			// cbShowOpenSYMENIAClient
			// 
			this.cbShowOpenSYMENIAClient.Location = new System.Drawing.Point(8, 16);
			this.cbShowOpenSYMENIAClient.Name = "cbShowOpenSYMENIAClient";
			this.cbShowOpenSYMENIAClient.Size = new System.Drawing.Size(144, 16);
			this.cbShowOpenSYMENIAClient.TabIndex = 0;
			this.cbShowOpenSYMENIAClient.Text = "Open SYMENIA client";
			this.cbShowOpenSYMENIAClient.CheckedChanged += new System.EventHandler(this.cbShowOpenSYMENIAClient_CheckedChanged);
			// 
			// lbVisualStudioProducts
			// 
			this.lbVisualStudioProducts.Items.AddRange(new object[] {
																		"Visual Basic 2005 Express",
																		"Visual C# 2005 Express",
																		"Visual C++ 2005 Express",
																		"Visual Web Developer 2005 Express",
																		"Visual Studio 2003",
																		"Visual Studio 2005"});
			this.lbVisualStudioProducts.Location = new System.Drawing.Point(8, 48);
			this.lbVisualStudioProducts.Name = "lbVisualStudioProducts";
			this.lbVisualStudioProducts.Size = new System.Drawing.Size(192, 95);
			this.lbVisualStudioProducts.TabIndex = 0;
			this.lbVisualStudioProducts.SelectedIndexChanged += new System.EventHandler(this.lbVisualStudioProducts_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(176, 23);
			this.label5.TabIndex = 2;
			this.label5.Text = "Eligible Visual Studio Products";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "External Tools items for the SYMENIA Client";
			// 
			// tpDisplayActions
			// 
			this.tpDisplayActions.Controls.Add(this.groupBox2);
			this.tpDisplayActions.Controls.Add(this.groupBox3);
			this.tpDisplayActions.Location = new System.Drawing.Point(4, 22);
			this.tpDisplayActions.Name = "tpDisplayActions";
			this.tpDisplayActions.Size = new System.Drawing.Size(432, 294);
			this.tpDisplayActions.TabIndex = 3;
			this.tpDisplayActions.Text = "Display Actions";
			this.tpDisplayActions.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tpDisplayActions_HelpRequested);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbViewFileWriteableApp);
			this.groupBox2.Controls.Add(this.rbViewFileReadonlyApp);
			this.groupBox2.Controls.Add(this.rbViewFileReadonlySYMENIA);
			this.groupBox2.Location = new System.Drawing.Point(8, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(232, 104);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "On double-clicking a file, open it";
			// 
			// rbViewFileWriteableApp
			// 
			this.rbViewFileWriteableApp.Location = new System.Drawing.Point(8, 64);
			this.rbViewFileWriteableApp.Name = "rbViewFileWriteableApp";
			this.rbViewFileWriteableApp.Size = new System.Drawing.Size(216, 32);
			this.rbViewFileWriteableApp.TabIndex = 2;
			this.rbViewFileWriteableApp.Text = "Writeable in default application, local working copy";
			this.rbViewFileWriteableApp.CheckedChanged += new System.EventHandler(this.rbViewFile_CheckedChanged);
			// 
			// rbViewFileReadonlyApp
			// 
			this.rbViewFileReadonlyApp.Location = new System.Drawing.Point(8, 32);
			this.rbViewFileReadonlyApp.Name = "rbViewFileReadonlyApp";
			this.rbViewFileReadonlyApp.Size = new System.Drawing.Size(216, 32);
			this.rbViewFileReadonlyApp.TabIndex = 1;
			this.rbViewFileReadonlyApp.Text = "Readonly in default application, latest server version";
			this.rbViewFileReadonlyApp.CheckedChanged += new System.EventHandler(this.rbViewFile_CheckedChanged);
			// 
			// rbViewFileReadonlySYMENIA
			// 
			this.rbViewFileReadonlySYMENIA.Location = new System.Drawing.Point(8, 16);
			this.rbViewFileReadonlySYMENIA.Name = "rbViewFileReadonlySYMENIA";
			this.rbViewFileReadonlySYMENIA.Size = new System.Drawing.Size(216, 16);
			this.rbViewFileReadonlySYMENIA.TabIndex = 0;
			this.rbViewFileReadonlySYMENIA.Text = "Readonly in SYMENIA, latest server version";
			this.rbViewFileReadonlySYMENIA.CheckedChanged += new System.EventHandler(this.rbViewFile_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rbViewVersionApp);
			this.groupBox3.Controls.Add(this.rbViewVersionSYMENIA);
			this.groupBox3.Location = new System.Drawing.Point(8, 120);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(232, 56);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "On double-clicking a file version, open it";
			// 
			// rbViewVersionApp
			// 
			this.rbViewVersionApp.Location = new System.Drawing.Point(8, 32);
			this.rbViewVersionApp.Name = "rbViewVersionApp";
			this.rbViewVersionApp.Size = new System.Drawing.Size(216, 16);
			this.rbViewVersionApp.TabIndex = 1;
			this.rbViewVersionApp.Text = "Readonly in default application";
			// 
			// rbViewVersionSYMENIA
			// 
			this.rbViewVersionSYMENIA.Location = new System.Drawing.Point(8, 16);
			this.rbViewVersionSYMENIA.Name = "rbViewVersionSYMENIA";
			this.rbViewVersionSYMENIA.Size = new System.Drawing.Size(216, 16);
			this.rbViewVersionSYMENIA.TabIndex = 0;
			this.rbViewVersionSYMENIA.Text = "Readonly in SYMENIA";
			this.rbViewVersionSYMENIA.CheckedChanged += new System.EventHandler(this.rbViewVersion_CheckedChanged);
			// 
			// frmSettings
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(458, 367);
			this.ControlBox = false;
			this.Controls.Add(this.tcSettings);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SYMENIA Client Settings";
			this.Load += new System.EventHandler(this.frmSettings_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSettings_HelpRequested);
			this.Closed += new System.EventHandler(this.frmSettings_Closed);
			this.tcSettings.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudTimeout)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tpFamilies.ResumeLayout(false);
			this.tpSchemas.ResumeLayout(false);
			this.tpVisualStudio.ResumeLayout(false);
			this.gbToolsItems.ResumeLayout(false);
			this.tpDisplayActions.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The login of the user
		/// </summary>
		public string Login
		{
			// Setting this raises txtLogin.TextChanged, whose handler copies the text into
			// m_Settings.Login, so the setter also writes to the settings.
			get { return this.txtLogin.Text; }
			set { this.txtLogin.Text = value; }
		}



		/// <summary>
		/// The user's password
		/// </summary>
		public string Password
		{
			// Like Login, setting this raises TextChanged, which copies the text into
			// m_Settings.Password.
			get { return this.txtPassword.Text; }
			set { this.txtPassword.Text = value; }
		}



		/// <summary>
		/// The default SYMENIA server
		/// </summary>
		public string Server
		{
			// Setting this raises TextChanged, which copies the text into m_Settings.Server.
			get { return this.txtServer.Text; }
			set { this.txtServer.Text = value; }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Loads the settings.
		/// </summary>
		private void LoadSettings ()
		{
			// Each assignment below raises the matching change handler, which writes the same
			// value straight back into m_Settings.
			this.Server = m_Settings.Server;
			this.Password = m_Settings.Password;
			this.Login = m_Settings.Login;
			// AutoSave is stored as the string "True" or "False". Any other value, including a
			// missing one, leaves the box unchecked. The box is hidden by the designer but is
			// still loaded and saved.
			this.cbAutoSave.Checked = (m_Settings["AutoSave"] == "True");

			// Fills both list boxes. No schema or family is selected afterwards, so their entry
			// lists start empty.
			this.LoadSchemas();
			this.LoadFamilies();

			// Starts with no product chosen and the tools group disabled. Picking a product in the
			// list enables the group and refreshes its check boxes.
			this.lbVisualStudioProducts.SelectedItem = null;
			this.gbToolsItems.Enabled = false;

			this.txtCompareArguments.Text = m_Settings["CompareArguments"];
			this.txtCompareCommandLine.Text = m_Settings["CompareCommand"];
			this.txtFirstReadonly.Text = m_Settings["CompareFirstReadonly"];
			this.txtSecondReadonly.Text = m_Settings["CompareSecondReadonly"];
			this.txtExcludePath.Text = m_Settings["ExcludePath"];
			// int.Parse throws on a missing or non-numeric value. The designer sets no range on
			// nudTimeout, so it keeps NumericUpDown's default 0–100, and a stored value such as
			// 300 makes the Value assignment throw ArgumentOutOfRangeException.
			this.nudTimeout.Value = int.Parse ( m_Settings["Timeout"] );
			this.txtDefaultBindingDir.Path = m_Settings["DefaultBindingDir"];
						
			// An unknown or missing ViewFile leaves all three buttons unchecked. For example,
			// "WriteableApp" checks rbViewFileWriteableApp, whose handler writes "WriteableApp"
			// back. ViewVersion below works the same way.
			switch ( m_Settings["ViewFile"] )
			{
				case "ReadonlyApp"	: rbViewFileReadonlyApp.Checked = true;	break;
				case "ReadonlySYMENIA"	: rbViewFileReadonlySYMENIA.Checked = true;	break;
				case "WriteableApp"	: rbViewFileWriteableApp.Checked = true;	break;
			}
			switch ( m_Settings["ViewVersion"] )
			{
				case "App"	: this.rbViewVersionApp.Checked = true;	break;
				case "SYMENIA"	: this.rbViewVersionSYMENIA.Checked = true;	break;
			}
		}


		/// <summary>
		/// Emanate the 'form load' event.
		/// </summary>
		private void frmSettings_Load(object sender, System.EventArgs e)
		{
			// Load runs after the constructor, when no schema or family is selected yet, so their
			// New/Edit/Delete entry buttons start disabled.
			this.EnableSchemaControls ( false );
			this.EnableFamilyControls( false );
		}

		/// <summary>
		/// Form closed.
		/// </summary>
		private void frmSettings_Closed(object sender, System.EventArgs e)
		{
			// Either commit or rollback action
			if ( this.DialogResult == DialogResult.OK )
			{
				// btnOk's DialogResult is OK, so clicking it closes the dialog with that result.
				// Commit keeps every write made since BeginTransaction.
				this.m_Settings.CommitTransaction();
			}
			else
			{
				// Reached through the Cancel button, the Escape key (CancelButton) or any other
				// close without OK. Every write made since BeginTransaction is rolled back.
				this.m_Settings.RollbackTransaction();
			}
		}

		/// <summary>
		/// The server name changed.
		/// </summary>
		private void txtServer_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every keystroke, so m_Settings.Server tracks the box character by character.
			m_Settings.Server = this.Server;
		}



		/// <summary>
		/// The login name changed
		/// </summary>
		private void txtLogin_TextChanged(object sender, System.EventArgs e)
		{
			// Copies the login text into the settings on every change.
			m_Settings.Login = this.Login;
		}



		/// <summary>
		/// The password changed.
		/// </summary>
		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			// Copies the masked password text into the settings on every change.
			m_Settings.Password = this.Password;
		}

		/// <summary>
		/// Create a new schema.
		/// </summary>
		private void btnNewSchema_Click(object sender, System.EventArgs e)
		{
			// The schema is added only on OK. The entered text is passed as it is, with no check
			// here for an empty or duplicate name.
			frmSimpleTextEntry f = new frmSimpleTextEntry();
			f.Caption = "SYMENIA Client";
			f.Label = "New schema name:";
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Add the schema
				m_Settings.AddSchema(f.Value);
				// Rebuilds the whole list from the settings. The previous selection is not
				// restored.
				this.LoadSchemas();
			}
		}

		/// <summary>
		/// Load the schemas.
		/// </summary>
		private void LoadSchemas()
		{
			// Clear schemas
			this.lbSchemas.Items.Clear();
			// The list shows the schemas in the order GetSchemas returns them. Each item is the
			// Schema object itself, shown through its ToString and cast back by SelectedSchema.
			Schema[] schemas = m_Settings.GetSchemas();

			// Add them to the list
			foreach ( Schema s in schemas )
			{
				lbSchemas.Items.Add(s);
			}
		}

		/// <summary>
		/// Delete the selected schema.
		/// </summary>
		private void btnDeleteSchema_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no schema is selected.
			if ( this.SelectedSchema == null )
				return;

			// Check delete
			DialogResult r = MessageBox.Show ( "Are you sure you want to delete the schema '" + this.SelectedSchema.Name + "'?", "SYMENIA Client", MessageBoxButtons.YesNo );
			// Only Yes deletes. Deletion is by Id, so two schemas with the same name are told
			// apart.
			if ( r == DialogResult.Yes )
			{
				// Delete schema
				this.m_Settings.DeleteSchema ( this.SelectedSchema.Id );
				this.LoadSchemas();
			}
		}

		/// <summary>
		/// Rename the selected schema.
		/// </summary>
		private void btnRenameSchema_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no schema is selected.
			if ( this.SelectedSchema == null )
				return;

			// Show dialog
			frmSimpleTextEntry f = new frmSimpleTextEntry();
			f.Caption = "SYMENIA Client";
			f.Label = "New schema name:";
			// Pre-fills the dialog with the current name so the user edits it rather than retyping
			// it.
			f.Value = this.SelectedSchema.Name;
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Rename schema
				m_Settings.RenameSchema( this.SelectedSchema.Id, f.Value );
				// Reloads so the list shows the new name.
				this.LoadSchemas();
			}
		}

		/// <summary>
		/// Schema selected changed.
		/// </summary>
		private void lbSchemas_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The entry buttons follow the schema selection. A cleared selection disables them,
			// and LoadSchemaEntries then empties the entry list.
			this.EnableSchemaControls ( this.SelectedSchema != null );
			this.LoadSchemaEntries();
		}

		/// <summary>
		/// Load the schema entries.
		/// </summary>
		private void LoadSchemaEntries()
		{
			// Reset list
			this.lvwSchemaEntries.Items.Clear();

			// Clear if no schema selected
			if ( this.SelectedSchema == null ) return;

			// Get the schema object
			Schema s = m_Settings.GetSchema(this.SelectedSchema.Id);

			// Add the entries
			foreach ( SchemaEntry se in s.Entries )
			{
				// The Filter fills the first column and Name the Description column. Tag keeps the
				// SchemaEntry so SelectedSchemaEntry can recover its Id.
				ListViewItem i = lvwSchemaEntries.Items.Add ( se.Filter );
				i.SubItems.Add ( se.Name );
				i.Tag = se;
			}
		}

		/// <summary>
		/// Get the selected schema entry.
		/// </summary>
		private SchemaEntry SelectedSchemaEntry
		{
			get 
			{
				// MultiSelect is off, so at most one item is selected. With none, this returns
				// null and the edit and delete handlers return early.
				if ( lvwSchemaEntries.SelectedItems.Count == 0 )
					return null;

				return (SchemaEntry)(lvwSchemaEntries.SelectedItems[0].Tag);
			}
		}

		/// <summary>
		/// Enable/disable schema controls.
		/// </summary>
		private void EnableSchemaControls ( bool bEnable )
		{
			// All three buttons follow only whether a schema is selected, not whether an entry is.
			// Edit and Delete check for a selected entry themselves.
			this.btnNewSchemaEntry.Enabled = bEnable;
			this.btnEditSchemaEntry.Enabled = bEnable;
			this.btnDeleteSchemaEntry.Enabled = bEnable;
		}

		/// <summary>
		/// Get the selected schema.
		/// </summary>
		private Schema SelectedSchema
		{
			get 
			{
				// Returns null when nothing is selected. Every item was added as a Schema, so the
				// cast holds otherwise.
				return (Schema) lbSchemas.SelectedItem;
			}
		}

		/// <summary>
		/// Add a new schema entry.
		/// </summary>
		private void btnNewSchemaEntry_Click(object sender, System.EventArgs e)
		{
			// Show add window
			frmSchemaEntry f = new frmSchemaEntry();
			// Uses SelectedSchema.Id without a null check. This relies on the button being enabled
			// only while a schema is selected (EnableSchemaControls).
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Add the entry
				m_Settings.AddSchemaEntry( this.SelectedSchema.Id, f.Description, f.Filter );
				// Reloads only the entry list. The schema list and its selection stay as they are.
				this.LoadSchemaEntries();
			}
		}

		/// <summary>
		/// Edit a schema entry.
		/// </summary>
		private void btnEditSchemaEntry_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedSchemaEntry == null )
				return;

			// Show edit window
			frmSchemaEntry f = new frmSchemaEntry();
			// The entry's Name goes into the dialog's Description field and comes back from it on
			// update.
			f.Description = this.SelectedSchemaEntry.Name;
			f.Filter = this.SelectedSchemaEntry.Filter;
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Update the entry
				m_Settings.UpdateSchemaEntry( this.SelectedSchemaEntry.Id, f.Description, f.Filter );
				// The update is keyed by the entry's Id, which is read from the still-selected
				// item after the dialog closes.
				this.LoadSchemaEntries();
			}
		}

		/// <summary>
		/// Delete schema entry.
		/// </summary>
		private void btnDeleteSchemaEntry_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedSchemaEntry == null )
				return;

			// Only Yes deletes. Deletion is by the entry's Id.
			DialogResult r = MessageBox.Show ( "Are you sure you want to delete this schema entry?", "SYMENIA Client", MessageBoxButtons.YesNo );
			if ( r == DialogResult.Yes )
			{
				// Delete entry
				m_Settings.DeleteSchemaEntry( this.SelectedSchemaEntry.Id );
				this.LoadSchemaEntries();
			}
		}

		/// <summary>
		/// Create a new family
		/// </summary>
		private void btnNewFamily_Click(object sender, System.EventArgs e)
		{
			// Mirrors btnNewSchema_Click, but frmFamily returns both a description and an
			// extension, and both are stored.
			frmFamily f = new frmFamily();
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Add the family
				m_Settings.AddFamily ( f.Description, f.Extension );
				this.LoadFamilies();
			}
		}

		/// <summary>
		/// Load the Families.
		/// </summary>
		private void LoadFamilies()
		{
			// Clear families
			this.lbFamilies.Items.Clear();
			// The items are the Family objects themselves, shown through ToString and cast back by
			// SelectedFamily.
			Family[] Families = m_Settings.GetFamilies();

			// Add them to the list
			foreach ( Family fam in Families )
			{
				lbFamilies.Items.Add(fam);
			}
		}

		/// <summary>
		/// Delete the selected Family.
		/// </summary>
		private void btnDeleteFamily_Click(object sender, System.EventArgs e)
		{
			// Does nothing when no family is selected.
			if ( this.SelectedFamily == null )
				return;

			// Check delete
			DialogResult r = MessageBox.Show ( "Are you sure you want to delete the Family '" + this.SelectedFamily.Name + "'?", "SYMENIA Client", MessageBoxButtons.YesNo );
			// Only Yes deletes. Deletion is by Id, not by name.
			if ( r == DialogResult.Yes )
			{
				// Delete Family
				this.m_Settings.DeleteFamily ( this.SelectedFamily.Id );
				this.LoadFamilies();
			}
		}

		/// <summary>
		/// Edit the selected Family.
		/// </summary>
		private void btnEditFamily_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedFamily == null )
				return;

			// Show dialog
			frmFamily f = new frmFamily ();
			// Pre-fills the dialog with the family's Name and Extension.
			f.Description = this.SelectedFamily.Name;
			f.Extension = this.SelectedFamily.Extension;
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Edit family
				m_Settings.UpdateFamily ( this.SelectedFamily.Id, f.Description, f.Extension );
				// The update is keyed by Id, then the list is rebuilt without restoring the
				// selection.
				this.LoadFamilies();
			}
		}

		/// <summary>
		/// Family selected changed.
		/// </summary>
		private void lbFamilies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enables the entry buttons only while a family is selected, then shows that family's
			// entries or clears them.
			this.EnableFamilyControls ( this.SelectedFamily != null );
			this.LoadFamilyEntries();
		}

		/// <summary>
		/// Load the Family entries.
		/// </summary>
		private void LoadFamilyEntries()
		{
			// Reset list
			this.lvwFamilyEntries.Items.Clear();

			// Clear if no family selected
			if ( this.SelectedFamily == null ) return;

			// Get the Family object
			Family f = m_Settings.GetFamily(this.SelectedFamily.Id);

			// Add the entries
			foreach ( FamilyEntry fe in f.Entries )
			{
				// Extension fills the first column and Name the Description column. Tag keeps the
				// FamilyEntry for SelectedFamilyEntry.
				ListViewItem i = lvwFamilyEntries.Items.Add ( fe.Extension );
				i.SubItems.Add ( fe.Name );
				i.Tag = fe;
			}
		}

		/// <summary>
		/// Get the selected Family entry.
		/// </summary>
		private FamilyEntry SelectedFamilyEntry
		{
			get 
			{
				// At most one row can be selected because MultiSelect is off. With none, this
				// returns null.
				if ( lvwFamilyEntries.SelectedItems.Count == 0 )
					return null;

				return (FamilyEntry)(lvwFamilyEntries.SelectedItems[0].Tag);
			}
		}

		/// <summary>
		/// Enable/disable Family controls.
		/// </summary>
		private void EnableFamilyControls ( bool bEnable )
		{
			// Follows only the family selection. Edit and Delete guard against having no entry
			// selected.
			this.btnNewFamilyEntry.Enabled = bEnable;
			this.btnEditFamilyEntry.Enabled = bEnable;
			this.btnDeleteFamilyEntry.Enabled = bEnable;
		}

		/// <summary>
		/// Get the selected Family.
		/// </summary>
		private Family SelectedFamily
		{
			get 
			{
				// Returns null when nothing is selected. Otherwise the cast holds because only
				// Family objects are added.
				return (Family) lbFamilies.SelectedItem;
			}
		}

		/// <summary>
		/// Add a new Family entry.
		/// </summary>
		private void btnNewFamilyEntry_Click(object sender, System.EventArgs e)
		{
			// Show add window
			frmFamilyEntry f = new frmFamilyEntry();
			// Relies on the button being enabled only while a family is selected, so
			// SelectedFamily is not null.
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Add the entry
				m_Settings.AddFamilyEntry( this.SelectedFamily.Id, f.Description, f.Extension );
				this.LoadFamilyEntries();
			}
		}

		/// <summary>
		/// Edit a Family entry.
		/// </summary>
		private void btnEditFamilyEntry_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedFamilyEntry == null )
				return;

			// Show edit window
			frmFamilyEntry f = new frmFamilyEntry();
			// The entry's Name maps to the dialog's Description field.
			f.Description = this.SelectedFamilyEntry.Name;
			f.Extension = this.SelectedFamilyEntry.Extension;
			if ( f.ShowDialog() == DialogResult.OK )
			{
				// Update the entry
				m_Settings.UpdateFamilyEntry( this.SelectedFamilyEntry.Id, f.Description, f.Extension );
				this.LoadFamilyEntries();
			}
		}

		/// <summary>
		/// Delete Family entry.
		/// </summary>
		private void btnDeleteFamilyEntry_Click(object sender, System.EventArgs e)
		{
			if ( this.SelectedFamilyEntry == null )
				return;

			// Only Yes deletes. Deletion is by the entry's Id.
			DialogResult r = MessageBox.Show ( "Are you sure you want to delete this Family entry?", "SYMENIA Client", MessageBoxButtons.YesNo );
			if ( r == DialogResult.Yes )
			{
				// Delete entry
				m_Settings.DeleteFamilyEntry( this.SelectedFamilyEntry.Id );
				this.LoadFamilyEntries();
			}
		}

		/// <summary>
		/// OK button clicked.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Auto save changed.
		/// </summary>
		private void cbAutoSave_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writes the same "True"/"False" strings that LoadSettings compares against.
			m_Settings["AutoSave"] = this.cbAutoSave.Checked ? "True" : "False";
		}

		/// <summary>
		/// The selected visual studio product.
		/// </summary>
		private ProductRegistry SelectedProduct
		{
			get
			{
				// Return a product registry
				switch ( this.lbVisualStudioProducts.SelectedIndex )
				{
					// The indexes follow the order of the six items added to
					// lbVisualStudioProducts in InitializeComponent. For example, index 2, "Visual
					// C++ 2005 Express", returns VCExpress. Index -1, meaning no selection, falls
					// through to null.
					case 0: return m_Settings.VisualStudio.VBExpress;
					case 1: return m_Settings.VisualStudio.VCSExpress;
					case 2: return m_Settings.VisualStudio.VCExpress;
					case 3: return m_Settings.VisualStudio.VWDExpress;
					case 4: return m_Settings.VisualStudio.VS2003;
					case 5: return m_Settings.VisualStudio.VS2005;
				}

				// No match found
				return null;
			}
		}

		/// <summary>
		/// Set while the tools items are being refreshed from the registry.
		/// </summary>
		bool m_bUpdatingVSItem = false;

		/// <summary>
		/// Visual studio product list changed.
		/// </summary>
		private void lbVisualStudioProducts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clear selection?
			if ( this.lbVisualStudioProducts.SelectedItem == null )
			{
				// The selection was cleared, so the group is disabled and the check boxes keep
				// their last values.
				this.gbToolsItems.Enabled = false;
				return;
			}

			// Show control
			this.gbToolsItems.Enabled = true;

			// Get the selected product
			ProductRegistry pr = this.SelectedProduct;
			// Guards against a selection index outside 0–5.
			if (pr == null)
			{
				this.gbToolsItems.Enabled = false;
				return;
			}

			// While this flag is set, the Checked assignments below skip the add and remove
			// handlers. Without it, loading a product's state would add or delete its tool
			// entries.
			this.m_bUpdatingVSItem = true;

			// Show/hide items as appropriate
			this.cbShowAddFile.Checked = (pr.ExternalTools["Add file to SYMENIA"] != null);
			// Each box is checked exactly when an entry with that title exists. The titles must
			// match the ones the matching handler passes when it adds the tool.
			this.cbShowAddProject.Checked = (pr.ExternalTools["Add project to SYMENIA"] != null);
			this.cbShowCheckIn.Checked = (pr.ExternalTools["Check in to SYMENIA"] != null);
			this.cbShowCheckOut.Checked = (pr.ExternalTools["Check out from SYMENIA"] != null);
			this.cbShowCompare.Checked = (pr.ExternalTools["Compare to SYMENIA version"] != null);
			this.cbShowGetLatest.Checked = (pr.ExternalTools["Get latest version from SYMENIA"] != null);
			this.cbShowLabelProject.Checked = (pr.ExternalTools["Label project in SYMENIA"] != null);
			this.cbShowOpenSYMENIAClient.Checked = (pr.ExternalTools["Open SYMENIA client"] != null);
			this.cbShowUnCheckOut.Checked = (pr.ExternalTools["Un-check out from SYMENIA"] != null);
			this.cbShowCheckInAll.Checked = (pr.ExternalTools["Check in all project files to SYMENIA"] != null);
			this.cbShowCheckOutProjectFile.Checked = ( pr.ExternalTools["Check out project file from SYMENIA"] != null);
			this.cbShowCheckInProjectFile.Checked = (pr.ExternalTools["Check in project file to SYMENIA"] != null);

			// Cleared so the user's later clicks reach the handlers again.
			this.m_bUpdatingVSItem = false;
		}

		/// <summary>
		/// Add Open SYMENIA client item.
		/// </summary>
		private void cbShowOpenSYMENIAClient_CheckedChanged(object sender, System.EventArgs e)
		{
			// The handler is skipped during a refresh. pr is normally a real product here, because
			// the group box is disabled when none is selected.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowOpenSYMENIAClient.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( "", Application.ExecutablePath, Application.StartupPath, "Open SYMENIA client", Constants.ToolOptionsWindowed );

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				// Finds the entry by its title to get its Index, then deletes it by that index.
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Open SYMENIA client"].Index );
			}
		}

		/// <summary>
		/// Add 'Add file to SYMENIA'.
		/// </summary>
		private void cbShowAddFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// The argument string uses Visual Studio's $(ProjectDir) and $(ItemPath) macros, which
			// Visual Studio fills in when it runs the tool. It runs SYMENIA_ClientConsole.exe from
			// this program's startup folder.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowAddFile.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'ADDFILE' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Add file to SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				// Looks up the entry by the same title used above and removes it by its Index.
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Add file to SYMENIA"].Index );
			}

		}

		/// <summary>
		/// Add 'Add project to SYMENIA'.
		/// </summary>
		private void cbShowAddProject_CheckedChanged(object sender, System.EventArgs e)
		{
			// Works on the project rather than a file, so the only path argument is the project
			// file: $(ProjectDir)$(ProjectFileName).
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowAddProject.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'ADDPROJECT' '$(ProjectDir)$(ProjectFileName)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Add project to SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				// Removes the entry whose title is "Add project to SYMENIA".
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Add project to SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Add 'Check in file to SYMENIA'.
		/// </summary>
		private void cbShowCheckIn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the add-file tool but with the CHECKIN verb. The title is "Check in to
			// SYMENIA", which the refresh code also looks up.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCheckIn.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'CHECKIN' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Check in to SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Check in to SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Add 'Check out file from SYMENIA'.
		/// </summary>
		private void cbShowCheckOut_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes the CHECKOUT verb with the project folder and the current item's path.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCheckOut.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'CHECKOUT' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Check out from SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Check out from SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Compare file to SYMENIA version changed.
		/// </summary>
		private void cbShowCompare_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes the COMPARELOCAL verb with the project folder and item path.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCompare.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'COMPARELOCAL' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Compare to SYMENIA version", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Compare to SYMENIA version"].Index );
			}
		}

		/// <summary>
		/// Get latest version of file from SYMENIA changed.
		/// </summary>
		private void cbShowGetLatest_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes the GETLATEST verb with the project folder and item path.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowGetLatest.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'GETLATEST' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Get latest version from SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Get latest version from SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Lablel project version changed.
		/// </summary>
		private void cbShowLabelProject_CheckedChanged(object sender, System.EventArgs e)
		{
			// Like the add-project tool, this passes only the project file path, with the
			// LABELPROJECT verb.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowLabelProject.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'LABELPROJECT' '$(ProjectDir)$(ProjectFileName)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Label project in SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Label project in SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Un-check out file from SYMENIA changed.
		/// </summary>
		private void cbShowUnCheckOut_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes the UNCHECKOUT verb. Its title, "Un-check out from SYMENIA", differs from the
			// check box text and must match the lookup in the refresh code.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowUnCheckOut.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'UNCHECKOUT' '$(ProjectDir)' '$(ItemPath)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Un-check out from SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Un-check out from SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Check in all project files changed.
		/// </summary>
		private void cbShowCheckInAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Passes the CHECKINALL verb with only the project file path.
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCheckInAll.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'CHECKINALL' '$(ProjectDir)$(ProjectFileName)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Check in all project files to SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Check in all project files to SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Check out project file from SYMENIA changed.
		/// </summary>
		private void cbShowCheckOutProjectFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reuses the file-level CHECKOUT verb, passing the project file path where the file
			// tools pass $(ItemPath).
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCheckOutProjectFile.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'CHECKOUT' '$(ProjectDir)' '$(ProjectDir)$(ProjectFileName)'",
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Check out project file from SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Check out project file from SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Check in project file to SYMENIA changed.
		/// </summary>
		private void cbShowCheckInProjectFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reuses the file-level CHECKIN verb, passing the project file path where the file
			// tools pass $(ItemPath).
			if ( m_bUpdatingVSItem ) return;

			// Get the product
			ProductRegistry pr = this.SelectedProduct;

			// Add or remove item
			if ( this.cbShowCheckInProjectFile.Checked )
			{
				// Build record
				ExternalToolsRegistry.ExternalTool t = new ExternalToolsRegistry.ExternalTool
					( 
					"'CHECKIN' '$(ProjectDir)' '$(ProjectDir)$(ProjectFileName)'", 
					FileUtilities.SlashEnd(Application.StartupPath) + "SYMENIA_ClientConsole.exe", 
					Application.StartupPath, 
					"Check in project file to SYMENIA", 
					Constants.ToolOptionsConsole
					);

				// Save the tool
				pr.ExternalTools.AddTool ( t );
			}
			else
			{
				pr.ExternalTools.DeleteTool( pr.ExternalTools["Check in project file to SYMENIA"].Index );
			}
		}

		/// <summary>
		/// Compare command changed.
		/// </summary>
		private void txtCompareCommandLine_TextChanged(object sender, System.EventArgs e)
		{
			// Each of these text handlers stores the box's full text under its key on every
			// change.
			m_Settings["CompareCommand"] = this.txtCompareCommandLine.Text;
		}

		/// <summary>
		/// Compare arguments changed.
		/// </summary>
		private void txtCompareArguments_TextChanged(object sender, System.EventArgs e)
		{
			m_Settings["CompareArguments"] = this.txtCompareArguments.Text;
		}

		/// <summary>
		/// First readonly changed.
		/// </summary>
		private void txtFirstReadonly_TextChanged(object sender, System.EventArgs e)
		{
			m_Settings["CompareFirstReadonly"] = this.txtFirstReadonly.Text;
		}

		/// <summary>
		/// Second readonly changed.
		/// </summary>
		private void txtSecondReadonly_TextChanged(object sender, System.EventArgs e)
		{
			m_Settings["CompareSecondReadonly"] = this.txtSecondReadonly.Text;
		}

		/// <summary>
		/// Exclude path changed.
		/// </summary>
		private void txtExcludePath_TextChanged(object sender, System.EventArgs e)
		{
			// The exclude string is stored as typed, including an empty string.
			m_Settings["ExcludePath"] = this.txtExcludePath.Text;
		}



		/// <summary>
		/// View file option changed.
		/// </summary>
		private void rbViewFile_CheckedChanged(object sender, System.EventArgs e)
		{
			// Shared by all three buttons. Whichever button is checked when the event runs decides
			// the stored value. If none is checked, ViewFile is left as it was.
			if ( this.rbViewFileReadonlyApp.Checked ) m_Settings["ViewFile"] = "ReadonlyApp";
			if ( this.rbViewFileReadonlySYMENIA.Checked ) m_Settings["ViewFile"] = "ReadonlySYMENIA";
			if ( this.rbViewFileWriteableApp.Checked ) m_Settings["ViewFile"] = "WriteableApp";
		}

		/// <summary>
		/// View version option changed.
		/// </summary>
		private void rbViewVersion_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only rbViewVersionSYMENIA has this handler wired. The two buttons share a group box, so
			// choosing App unchecks SYMENIA and raises this event, and the handler then records "App".
			if ( this.rbViewVersionApp.Checked ) m_Settings["ViewVersion"] = "App";
			if ( this.rbViewVersionSYMENIA.Checked ) m_Settings["ViewVersion"] = "SYMENIA";
		}

		/// <summary>
		/// Timeout changed.
		/// </summary>
		private void nudTimeout_ValueChanged(object sender, System.EventArgs e)
		{
			// Stored as the decimal's string form. For example, 30 becomes "30", which int.Parse
			// in LoadSettings reads back. DecimalPlaces keeps its default of 0, so no fraction
			// appears.
			m_Settings["Timeout"] = this.nudTimeout.Value.ToString();
		}

		/// <summary>
		/// Clear messagebox defaults.
		/// </summary>
		private void btnClearMBDefaults_Click(object sender, System.EventArgs e)
		{
			// Clears each remembered message-box answer to an empty string. These writes go
			// through the open transaction like every other change, so Cancel undoes them.
			m_Settings["MBFileCheckOutOverwrite"] = "";
			m_Settings["MBFileUnCheckOutOverwrite"] = "";
			m_Settings["MBFileGetLatestOverwrite"] = "";
			m_Settings["MBFileGetVersionOverwrite"] = "";
			m_Settings["MBFileArchive"] = "";
			m_Settings["MBFileDelete"] = "";
			m_Settings["MBFileRollback"] = "";

			m_Settings["MBAddOOBFile"] = "";

			m_Settings["MBFolderCheckOutOverwrite"] = "";
			m_Settings["MBFolderUnCheckOutOverwrite"] = "";
			m_Settings["MBFolderGetLatestOverwrite"] = "";
			m_Settings["MBFolderArchive"] = "";

			m_Settings["MBProjectArchive"] = "";

			m_Settings["MBUserDelete"] = "";
		}

		/// <summary>
		/// General help.
		/// </summary>
		private void frmSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Handles F1 when no tab page has already handled it and opens the settings help page.
			SYMENIAHelp.ShowHelp("settings_form.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// General tab help.
		/// </summary>
		private void tpGeneral_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Setting Handled stops the help request from bubbling up to the form's handler, so
			// this tab's section opens instead of the general page.
			SYMENIAHelp.ShowHelp("settings_form.htm", "general");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Families tab help.
		/// </summary>
		private void tpFamilies_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("settings_form.htm", "file_families");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Schemas tab help.
		/// </summary>
		private void tpSchemas_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("settings_form.htm", "project_schemas");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Visual Studio tab help.
		/// </summary>
		private void tpVisualStudio_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("settings_form.htm", "visual_studio");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Display actions tab help.
		/// </summary>
		private void tpDisplayActions_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SYMENIAHelp.ShowHelp("settings_form.htm", "display_actions");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Subscribed to the folder box's Load event in InitializeComponent. Its body is empty.
		/// </summary>
		private void txtDefaultBindingDir_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Runs when the folder box raises OnFolderChanged and stores its Path, passed through
		/// FileUtilities.SlashEnd, under DefaultBindingDir.
		/// </summary>
		private void txtDefaultBindingDir_OnFolderChanged()
		{
			// Set the default directory
			m_Settings["DefaultBindingDir"] =  FileUtilities.SlashEnd ( this.txtDefaultBindingDir.Path );		
		}
	}
}
