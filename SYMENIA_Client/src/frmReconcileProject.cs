/*
 * Compares a bound project's server files with its local working folder and shows two trees:
 * server files that have no local copy, and local files matching the schema filter that the server
 * does not list. ReloadData builds both trees once, from the constructor. After that, each action
 * (get latest, archive, add, delete, or dragging a server file onto a local file to move it)
 * changes the server or the disk and then removes the affected node instead of reloading. Menu
 * enabling follows the selection through EnableMenus, and the right-click menus are rebuilt from
 * the main menu items each time. Every server call goes through m_Client, and the local-to-server
 * path mapping comes from the project binding held in m_Settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using SybeLix;
using SybeLix.Client;
using SybeLix.Client.Forms;
using SybeLix.Metadata;

namespace SYMENIA_Client
{
	public class frmReconcileProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlServer;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlLocal;
		private System.Windows.Forms.TreeView tvwServer;
		private System.Windows.Forms.TreeView tvwLocal;
		private Client			m_Client;
		private Settings		m_Settings;
		private ClientUtilities	m_ClientUtilities;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuServer;
		private System.Windows.Forms.MenuItem mnuClient;
		private ContextMenu PopupMenu;
		private System.Windows.Forms.MenuItem mnuGetLatest;
		private System.Windows.Forms.MenuItem mnuAddFile;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuArchive;
		/// <summary>
		/// Project being reconciled. Its Id selects the binding and the add target, and its
		/// RootFolderId is the root of the server listing.
		/// </summary>
		private ProjectMetadata	m_Project;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmReconcileProject(
			ProjectMetadata pm,
			Client c,
			ClientUtilities cu,
			Settings s)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These are stored before ReloadData runs, because ReloadData reads all four.
			m_Client = c;
			m_Settings = s;
			m_Project = pm;
			m_ClientUtilities = cu;

			// Both trees share the extension icon list, so the indexes from
			// ShellIcons.GetExtIconIndex in ReloadData refer to it.
			tvwLocal.ImageList = ShellIcons.ExtIcons;
			tvwServer.ImageList = ShellIcons.ExtIcons;
			
			ReloadData();
		}

		private void ReloadData()
		{
			try
			{
				// The binding supplies LocalPath and ServerPath, which map between the two trees;
				// without one the catch below shows "Unbound project." and closes the form.
				ProjectBinding pb = m_Settings.GetProjectBinding(
					m_Client.Server,
					m_Project.Id);

				if (pb == null)
					throw new Exception("Unbound project.");

				// Read everything we need first
				SYMENIAFileTree sft = new SYMENIAFileTree(m_Project.Name, m_Project);
				FileMetadata[] fm = null;
				// On a refused listing the server error is shown and the form closes. Returning
				// from inside the try also skips EnableMenus at the end.
				if (!m_Client.GetFolderFiles(
					m_Project.RootFolderId,
					true,
					ref fm))
				{
					MessageBox.Show(
						m_Client.ServerError,
						"SYMENIA Client");
					Close();
					return;
				}
				foreach (FileMetadata f in fm)
				{
					// The two strings are joined as they are, with no separator added. A server
					// file goes into the server tree only when nothing exists at that local path.
					string localName = pb.LocalPath 
						+ f.FullPath;
					if (!File.Exists(localName))
					{
						TreeNode tn = sft.AddFile(f.FullPath, f);
						tn.ImageIndex = ShellIcons.GetExtIconIndex(
							FileUtilities.ExtractExtension(f.Name));
						tn.SelectedImageIndex = tn.ImageIndex;
					}
				}

				tvwServer.Nodes.Clear();
				tvwServer.Nodes.Add(sft.HeadNode);
				sft.HeadNode.ExpandAll();

				// The local tree is rooted at the local folder and carries no project data.
				SYMENIAFileTree lft = new SYMENIAFileTree(pb.LocalPath, null);
				ArrayList al = FileUtilities.FindFilesDeep(
					pb.LocalPath,
					m_Settings.GetSchema(pb.SchemaId).FilterString(),
					"");

				foreach (FileInfo fi in al)
				{
					bool bFound = false;
					// Uppercasing here and on FullPath below makes the match case-insensitive.
					string serverName = pb.ServerPath(fi.FullName).ToUpper();

					// An empty ExcludePath turns exclusion off. Otherwise a file is skipped when
					// its full path, with '/' turned into '\', contains the setting anywhere,
					// ignoring case; for example "\bin\" skips "C:\Work\bin\x.dll".
					if(m_Settings["ExcludePath"] != "")
					{
						if(fi.FullName.Replace('/', '\\').ToUpper().IndexOf(m_Settings["ExcludePath"].ToUpper()) != -1)
						{
							continue;
						}
					}
					// A linear scan over the whole server listing for every local file, so the
					// cost grows as local count times server count.
					foreach (FileMetadata f in fm)
					{
						if (f.FullPath.ToUpper() == serverName)
						{
							bFound = true;
							break;
						}
					}

					if (!bFound)
					{
						// The node is placed by its server-relative path, so both trees use the
						// same folder layout.
						string localName = pb.ServerPath(
							fi.FullName);
						TreeNode tn = lft.AddFile(localName, fi);
						tn.ImageIndex = ShellIcons.GetExtIconIndex(
							FileUtilities.ExtractExtension(localName));
						tn.SelectedImageIndex = tn.ImageIndex;
					}
				}

				tvwLocal.Nodes.Clear();
				tvwLocal.Nodes.Add(lft.HeadNode);
				lft.HeadNode.ExpandAll();
			}
			catch (Exception ex)
			{
				// The reason is shown. Close is guarded as well, so a failed reload never
				// propagates out of the constructor or the caller.
				MessageBox.Show(ex.Message, "SYMENIA Client");
				try
				{
					Close();
				}
				catch (Exception)
				{
					// Do nothing
				}
			}
			// This runs after both a successful load and the catch path, so the menus match
			// whatever selection the trees now hold.
			EnableMenus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReconcileProject));
			this.pnlServer = new System.Windows.Forms.Panel();
			this.tvwServer = new System.Windows.Forms.TreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlLocal = new System.Windows.Forms.Panel();
			this.tvwLocal = new System.Windows.Forms.TreeView();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuServer = new System.Windows.Forms.MenuItem();
			this.mnuGetLatest = new System.Windows.Forms.MenuItem();
			this.mnuArchive = new System.Windows.Forms.MenuItem();
			this.mnuClient = new System.Windows.Forms.MenuItem();
			this.mnuAddFile = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.PopupMenu = new System.Windows.Forms.ContextMenu();
			this.pnlServer.SuspendLayout();
			this.pnlLocal.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlServer
			// 
			this.pnlServer.Controls.Add(this.label1);
			this.pnlServer.Controls.Add(this.tvwServer);
			this.pnlServer.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlServer.Location = new System.Drawing.Point(0, 0);
			this.pnlServer.Name = "pnlServer";
			this.pnlServer.Size = new System.Drawing.Size(272, 413);
			this.pnlServer.TabIndex = 0;
			// 
			// tvwServer
			// 
			this.tvwServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvwServer.HideSelection = false;
			this.tvwServer.ImageIndex = -1;
			this.tvwServer.Location = new System.Drawing.Point(8, 24);
			this.tvwServer.Name = "tvwServer";
			this.tvwServer.SelectedImageIndex = -1;
			this.tvwServer.Size = new System.Drawing.Size(264, 384);
			this.tvwServer.TabIndex = 0;
			this.tvwServer.Click += new System.EventHandler(this.tvwServer_Click);
			this.tvwServer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwServer_MouseDown);
			this.tvwServer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwServer_KeyPress);
			this.tvwServer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwLocal_AfterSelect);
			this.tvwServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvwServer_KeyDown);
			this.tvwServer.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvwServer_ItemDrag);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(272, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 413);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlLocal
			// 
			this.pnlLocal.Controls.Add(this.label2);
			this.pnlLocal.Controls.Add(this.tvwLocal);
			this.pnlLocal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLocal.Location = new System.Drawing.Point(280, 0);
			this.pnlLocal.Name = "pnlLocal";
			this.pnlLocal.Size = new System.Drawing.Size(264, 413);
			this.pnlLocal.TabIndex = 2;
			// 
			// tvwLocal
			// 
			this.tvwLocal.AllowDrop = true;
			this.tvwLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvwLocal.HideSelection = false;
			this.tvwLocal.ImageIndex = -1;
			this.tvwLocal.Location = new System.Drawing.Point(0, 24);
			this.tvwLocal.Name = "tvwLocal";
			this.tvwLocal.SelectedImageIndex = -1;
			this.tvwLocal.Size = new System.Drawing.Size(256, 384);
			this.tvwLocal.TabIndex = 0;
			this.tvwLocal.Click += new System.EventHandler(this.tvwLocal_Click);
			this.tvwLocal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwLocal_MouseDown);
			this.tvwLocal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tvwLocal_KeyPress);
			this.tvwLocal.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwLocal_AfterSelect);
			this.tvwLocal.DragOver += new System.Windows.Forms.DragEventHandler(this.tvwLocal_DragOver);
			this.tvwLocal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvwLocal_KeyDown);
			this.tvwLocal.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvwLocal_DragDrop);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuServer,
																					  this.mnuClient});
			// 
			// mnuServer
			// 
			this.mnuServer.Index = 0;
			this.mnuServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuGetLatest,
																					  this.mnuArchive});
			this.mnuServer.Text = "&Server Files";
			// 
			// mnuGetLatest
			// 
			this.mnuGetLatest.Index = 0;
			this.mnuGetLatest.Text = "&Get latest version";
			this.mnuGetLatest.Click += new System.EventHandler(this.mnuGetLatest_Click);
			// 
			// mnuArchive
			// 
			this.mnuArchive.Index = 1;
			this.mnuArchive.Text = "&Archive file";
			this.mnuArchive.Click += new System.EventHandler(this.mnuArchive_Click);
			// 
			// mnuClient
			// 
			this.mnuClient.Index = 1;
			this.mnuClient.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuAddFile,
																					  this.mnuDelete});
			this.mnuClient.Text = "&Client Files";
			this.mnuClient.Click += new System.EventHandler(this.mnuClient_Click);
			// 
			// mnuAddFile
			// 
			this.mnuAddFile.Index = 0;
			this.mnuAddFile.Text = "&Add file to SYMENIA";
			this.mnuAddFile.Click += new System.EventHandler(this.mnuAddFile_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 1;
			this.mnuDelete.Text = "&Delete file";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "SYMENIA files with no local binding";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(232, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Local files not in SYMENIA";
			// 
			// frmReconcileProject
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 413);
			this.Controls.Add(this.pnlLocal);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlServer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmReconcileProject";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reconcile Project";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmReconcileProject_HelpRequested);
			this.pnlServer.ResumeLayout(false);
			this.pnlLocal.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Walks the tree breadth-first, one level per pass: src holds the current level and dest
		/// collects the children. Each node whose Text equals strText, ignoring case, gets
		/// BackColor c.
		/// </summary>
		private void HighlightNodesWithText(TreeNode tn, string strText, Color c)
		{
			ArrayList src = new ArrayList();
			ArrayList dest = new ArrayList();
			ArrayList end = new ArrayList();
			src.Add(tn);

			while (src.Count > 0)
			{
				foreach(TreeNode tnTemp in src)
				{
					if (tnTemp.Text.ToUpper() == strText.ToUpper())
					{
						tnTemp.BackColor = c;
					}

					dest.AddRange(tnTemp.Nodes);
					end.Add(tnTemp);
				}
				// Visited nodes are removed only after the loop, because changing src while the
				// foreach enumerates it would throw InvalidOperationException.
				foreach(TreeNode tnTemp in end)
				{
					src.Remove(tnTemp);
				}

				src.AddRange(dest);
				end.Clear();
				dest.Clear();
			}
		}

		private void tvwServer_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeNode tn = (TreeNode)e.Item;
			// Only file nodes can be dragged; folder and root nodes hold other data.
			if (((SYMENIAFileTree.SYMENIAFileTreeNode)tn.Tag).Data is FileMetadata)
			{
				HighlightNodesWithText(tvwLocal.Nodes[0], tn.Text, Color.Yellow);
		
				// DoDragDrop blocks until the drop finishes, so the yellow highlight of same-named
				// local files lasts exactly as long as the drag.
				DoDragDrop((((FileMetadata)((SYMENIAFileTree.SYMENIAFileTreeNode)tn.Tag).Data)), DragDropEffects.Move);
				
				HighlightNodesWithText(tvwLocal.Nodes[0], tn.Text, Color.White);
			}
		}

		private void tvwLocal_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point p = tvwLocal.PointToClient(new Point(e.X, e.Y));
			TreeNode tn = tvwLocal.GetNodeAt(p);

			// Only a FileMetadata payload is accepted. The node under the pointer is selected as
			// feedback, and tn may be null over empty space.
			if (e.Data.GetDataPresent(typeof(SybeLix.Metadata.FileMetadata)))
			{
				e.Effect = DragDropEffects.Move;
				tvwLocal.SelectedNode = tn;
			}
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Uses the same level-by-level walk as HighlightNodesWithText, matches by Id instead of
		/// text, and returns the first hit or null. It needs the server tree to have a root at
		/// Nodes[0].
		/// </summary>
		private TreeNode FindServerNode(FileMetadata fm)
		{
			ArrayList src = new ArrayList();
			ArrayList dest = new ArrayList();
			ArrayList end = new ArrayList();
			src.Add(tvwServer.Nodes[0]);

			while (src.Count > 0)
			{
				foreach(TreeNode tnTemp in src)
				{
					FileMetadata fmTemp = 
						((SYMENIAFileTree.SYMENIAFileTreeNode)
						tnTemp.Tag).Data as FileMetadata;
					if (fmTemp != null && fmTemp.Id == fm.Id)
						return tnTemp;

					dest.AddRange(tnTemp.Nodes);
					end.Add(tnTemp);
				}
				foreach(TreeNode tnTemp in end)
				{
					src.Remove(tnTemp);
				}

				src.AddRange(dest);
				end.Clear();
				dest.Clear();
			}
			return null;
		}

		/// <summary>
		/// Moves the dragged server file into the server folder of the local file it was dropped
		/// on. It is also renamed when the names differ by more than case. A drop on a folder does
		/// nothing.
		/// </summary>
		private void tvwLocal_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point p = tvwLocal.PointToClient(new Point(e.X, e.Y));
			TreeNode tn = tvwLocal.GetNodeAt(p);

			if (e.Data.GetDataPresent(typeof(SybeLix.Metadata.FileMetadata)))
			{
				if (tn == null)
					return;

				FileMetadata fm = (SybeLix.Metadata.FileMetadata)
					e.Data.GetData(typeof(SybeLix.Metadata.FileMetadata));
				FileInfo fi = (FileInfo)((SYMENIAFileTree.SYMENIAFileTreeNode)tn.Tag).Data;
				if (fi == null)
					return;

				// The binding is looked up by the dragged file's own ProjectId. The throw below
				// sits outside the try, so the catch that follows does not handle it.
				ProjectBinding pb = m_Settings.GetProjectBinding(
					m_Client.Server,
					fm.ProjectId);

				if (pb == null)
					throw new Exception("Unbound project.");

				// Figure out where it should go
				try
				{
					int folderId = -1;

					// Strip backslashes, get new path
					string serverPath = 
						FileUtilities.RemoveSlash(
							FileUtilities.ExtractPath(
								pb.ServerPath(fi.FullName)));

					// ForcePath returns the folder id through the ref argument. When it returns
					// false, only the server error is shown and both trees stay unchanged.
					if (m_Client.ForcePath(
						pb.ProjectId,
						serverPath, 
						ref folderId))
					{
						m_Client.MoveFile(fm.Id, folderId);
						// The comparison ignores case, so dropping "A.CS" onto "a.cs" only moves
						// the file.
						if (fm.Name.ToUpper() != fi.Name.ToUpper())
							m_Client.RenameFile(fm.Id, fi.Name);
						tn.Remove();

						// Remove the entry from the server tree
						FindServerNode(fm).Remove();
					}
					else
					{
						MessageBox.Show(
							m_Client.ServerError,
							"SYMENIA Client");
					}

				}
				catch (Exception)
				{
					// Any exception in the move, including one from FindServerNode returning null,
					// is reported as a timeout and closes the form.
					MessageBox.Show("Connection timed out.", "SYMENIA Client");
					Close();
				}
			}
		}

		private void mnuClient_Click(object sender, System.EventArgs e)
		{
		
		}

		private void tvwServer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				// The node under the pointer is selected first, so the popup acts on the clicked
				// node, and it appears only for file nodes.
				tvwServer.SelectedNode = tvwServer.GetNodeAt(e.X, e.Y);

				if (SelectedFileMetadata != null)
					ShowServerPopup(new Point(e.X, e.Y));
			}
		}

		private void tvwLocal_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				tvwLocal.SelectedNode = tvwLocal.GetNodeAt(e.X, e.Y);
				
				if (SelectedFileInfo != null)
					ShowLocalPopup(new Point(e.X, e.Y));
			}
		}

		private void tvwLocal_Click(object sender, System.EventArgs e)
		{
		
		}

		private void tvwServer_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Each top-level menu is enabled only while its tree's selected node holds the matching
		/// data type.
		/// </summary>
		private void EnableMenus()
		{
			mnuServer.Enabled = (SelectedFileMetadata != null);
			mnuClient.Enabled = (SelectedFileInfo != null);
		}

		private void ShowLocalPopup(Point p)
		{
			// The popup is cleared and refilled on every show. CloneMenu copies the items' Click
			// handlers, so the popup runs the same handlers as the main menu.
			PopupMenu.MenuItems.Clear();

			foreach (System.Windows.Forms.MenuItem mi in mnuClient.MenuItems)
				PopupMenu.MenuItems.Add(mi.CloneMenu());

			PopupMenu.Show(tvwLocal, p); 
		}

		private void ShowServerPopup(Point p)
		{
			PopupMenu.MenuItems.Clear();

			foreach (System.Windows.Forms.MenuItem mi in mnuServer.MenuItems)
				PopupMenu.MenuItems.Add(mi.CloneMenu());

			PopupMenu.Show(tvwServer, p); 
		}

		/// <summary>
		/// Both trees' AfterSelect events are wired to this handler.
		/// </summary>
		private void tvwLocal_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			EnableMenus();
		}

		/// <summary>
		/// Null when nothing is selected or the node's data is not a FileMetadata. The cast assumes
		/// every node's Tag is a SYMENIAFileTreeNode.
		/// </summary>
		private FileMetadata SelectedFileMetadata
		{
			get 
			{
				if (tvwServer.SelectedNode == null)
					return null;
				else
					return 
						((SYMENIAFileTree.SYMENIAFileTreeNode)
						tvwServer.SelectedNode.Tag).Data as FileMetadata; 
			}
		}

		private FileInfo SelectedFileInfo
		{
			get 
			{
				if (tvwLocal.SelectedNode == null)
					return null;
				else
					return 
						((SYMENIAFileTree.SYMENIAFileTreeNode)
						tvwLocal.SelectedNode.Tag).Data as FileInfo; 
			}
		}

		private void mnuGetLatest_Click(object sender, System.EventArgs e)
		{
			FileMetadata fm = SelectedFileMetadata;

			// A failed get closes the form. On success the node is removed, because the file no
			// longer lacks a local copy.
			if (!m_ClientUtilities.GetLatestVersion(
				fm,
				m_Settings,
				m_Client))
			{
				Close();
				return;
			}

			// Remove tree entry
			tvwServer.SelectedNode.Remove(); 
			EnableMenus();
		}

		/// <summary>
		/// A read, compression or server exception is shown, then closes the form; a refused add
		/// only shows the server error.
		/// </summary>
		private void mnuAddFile_Click(object sender, System.EventArgs e)
		{
			FileInfo fi = SelectedFileInfo;
			try 
			{
				byte[] data = 
					FileUtilities.CompressedContent(fi.FullName);
				ProjectBinding pb = m_Settings.GetProjectBinding(
					m_Client.Server,
					m_Project.Id);
				if (pb == null)
					throw new Exception("Unbound project.");
				
				// The file is added to the project with folder id -1, under the server path mapped
				// from its local path. A successful add removes its local node.
				if (m_Client.AddFile(
					m_Project.Id, 
					-1, 
					pb.ServerPath(fi.FullName), 
					data, 
					true))
				{
					tvwLocal.SelectedNode.Remove();
					EnableMenus();
				}
				else
				{
					MessageBox.Show(
						m_Client.ServerError,
						"SYMENIA Client");
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "SYMENIA Client");
				Close();
			}
		}

		private void mnuArchive_Click(object sender, System.EventArgs e)
		{
			FileMetadata fm = SelectedFileMetadata;

			// A failed archive closes the form; a successful one removes the server node.
			if (m_ClientUtilities.ArchiveFile(
				fm,
				m_Settings,
				m_Client))
			{
				tvwServer.SelectedNode.Remove();
				EnableMenus();
			}
			else
			{
				Close();
			}
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			FileInfo fi = SelectedFileInfo;

			// Ask for confirmation
			if (frmMessageBox.Show(
				"Would you like to delete the file " + fi.Name + "?" ,
				"SYMENIA Client",
				"MBFileDelete",
				m_Settings) == DialogResult.Yes)
			{
				File.Delete(fi.FullName);
				tvwLocal.SelectedNode.Remove();
				EnableMenus();
			}
		}

		private void tvwServer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}

		private void tvwLocal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}

		private void tvwLocal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Delete key asks before deleting a local file, and in the server tree below it
			// archives the selected file.
			if (e.KeyCode == Keys.Delete && SelectedFileInfo != null)
				mnuDelete_Click(sender, e);
		}

		private void tvwServer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && SelectedFileMetadata != null)
				mnuArchive_Click(sender, e);
		}

		private void frmReconcileProject_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Marking the event handled stops it from passing on to other handlers.
			SYMENIAHelp.ShowHelp("client_reconcileproject.htm");
			hlpevent.Handled = true;				
		}
	}
}
