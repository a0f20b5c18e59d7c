/*
 * Restores archived files. The tree control is given the client and settings and then loads the
 * archive. Each selection change in the tree refills the file list with the selected folder's
 * files. Restoring files sends the ids of the selected list entries. Restoring a project sends the
 * tree's selected project id, and on success that project is removed from the tree.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SybeLix.Metadata;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Browses the archive: the archived files by project and folder, restored by file or by
	/// project.
	/// </summary>
	public class frmArchiveBrowse : System.Windows.Forms.Form
	{
		private SybeLix.Client.ArchiveTreeControl atcArchive;
		private System.Windows.Forms.ListBox lbFiles;
		private System.Windows.Forms.Button btnRestoreFiles;
		private System.Windows.Forms.Button btnRestoreProject;
		private Client m_Client;

		public frmArchiveBrowse(Client c, Settings s)
		{
			InitializeComponent();

			m_Client = c;
			atcArchive.SetClientAndSettings(c, s);
			atcArchive.Reload();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.atcArchive = new SybeLix.Client.ArchiveTreeControl();
			this.lbFiles = new System.Windows.Forms.ListBox();
			this.btnRestoreFiles = new System.Windows.Forms.Button();
			this.btnRestoreProject = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// atcArchive
			// 
			this.atcArchive.Location = new System.Drawing.Point(8, 8);
			this.atcArchive.Name = "atcArchive";
			this.atcArchive.Size = new System.Drawing.Size(240, 320);
			this.atcArchive.OnSelectionChanged += new SybeLix.Client.ArchiveTreeControlEvent(this.atcArchive_OnSelectionChanged);
			// 
			// lbFiles
			// 
			this.lbFiles.Location = new System.Drawing.Point(256, 8);
			this.lbFiles.Name = "lbFiles";
			this.lbFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbFiles.Size = new System.Drawing.Size(240, 320);
			// 
			// btnRestoreFiles
			// 
			this.btnRestoreFiles.Location = new System.Drawing.Point(376, 336);
			this.btnRestoreFiles.Name = "btnRestoreFiles";
			this.btnRestoreFiles.Size = new System.Drawing.Size(120, 23);
			this.btnRestoreFiles.Text = "Restore files";
			this.btnRestoreFiles.Click += new System.EventHandler(this.btnRestoreFiles_Click);
			// 
			// btnRestoreProject
			// 
			this.btnRestoreProject.Location = new System.Drawing.Point(128, 336);
			this.btnRestoreProject.Name = "btnRestoreProject";
			this.btnRestoreProject.Size = new System.Drawing.Size(120, 23);
			this.btnRestoreProject.Text = "Restore project";
			this.btnRestoreProject.Click += new System.EventHandler(this.btnRestoreProject_Click);
			// 
			// frmArchiveBrowse
			// 
			this.ClientSize = new System.Drawing.Size(504, 368);
			this.Controls.Add(this.atcArchive);
			this.Controls.Add(this.lbFiles);
			this.Controls.Add(this.btnRestoreFiles);
			this.Controls.Add(this.btnRestoreProject);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmArchiveBrowse";
			this.Text = "Archive";
			this.ResumeLayout(false);
		}
		#endregion

		private void atcArchive_OnSelectionChanged()
		{
			lbFiles.Items.Clear();
			foreach(FileArchiveMetadata fam in atcArchive.GetSelectedFolderFiles())
				lbFiles.Items.Add(new ArchivedFile(fam));
		}

		private void btnRestoreFiles_Click(object sender, EventArgs e)
		{
			int[] aFileIds = new int[lbFiles.SelectedItems.Count];
			for(int i = 0; i < aFileIds.Length; i++)
				aFileIds[i] = ((ArchivedFile)lbFiles.SelectedItems[i]).File.FileId;
			// The ids are gathered first; with nothing selected, no request is sent.
			if(aFileIds.Length == 0)
				return;
			if(!m_Client.RestoreFiles(aFileIds))
				MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
			// The tree is reloaded and the list rebuilt even after a failed restore, so both show
			// the archive as it now stands.
			atcArchive.Reload();
			atcArchive_OnSelectionChanged();
		}

		private void btnRestoreProject_Click(object sender, EventArgs e)
		{
			int iProjectId = atcArchive.SelectedProjectId;
			// -1 means that no project is selected.
			if(iProjectId == -1)
				return;
			if(m_Client.RestoreProject(iProjectId))
				atcArchive.RemoveProject(iProjectId);
			else
				MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
			atcArchive_OnSelectionChanged();
		}

		/// <summary>
		/// An archived file in the list, shown by its name.
		/// </summary>
		private class ArchivedFile
		{
			public FileArchiveMetadata File;

			public ArchivedFile(FileArchiveMetadata fam)
			{
				File = fam;
			}

			public override string ToString()
			{
				return File.Name;
			}
		}
	}
}
