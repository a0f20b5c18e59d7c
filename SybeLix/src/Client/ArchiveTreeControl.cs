/*
 * Shows archived files as a tree with one root per project and lets the host query and trim it.
 * Reload pulls archived projects, projects and archived files from the Client and groups the files
 * by ProjectId into one SYMENIAFileTree each. It stores every project's FileArchiveMetadata array
 * in the Data of its root's SYMENIAFileTreeNode, which RemoveProject, RemoveFiles,
 * SelectedProjectId and GetSelectedFolderFiles then read. SetClientAndSettings has to run before
 * Reload, and the host hears of changes through OnSelectionChanged and OnUngracefulDisconnect.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SybeLix.Metadata;

namespace SybeLix.Client
{
	/// <summary>
	/// Parameterless signature shared by both events, so handlers learn only that something
	/// happened and must query the control for details.
	/// </summary>
	public delegate void ArchiveTreeControlEvent();

	public class ArchiveTreeControl : System.Windows.Forms.UserControl
	{
        #region Durable data
        private System.Windows.Forms.TreeView tvw;
        private System.Windows.Forms.ImageList ilIcons;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Class members
        /// <summary>
        /// Backing fields for the custom events, invoked directly by the control; they are null
        /// while nobody subscribes, hence the null checks before each call.
        /// </summary>
        private ArchiveTreeControlEvent m_UngracefulDisconnectEvent;
        private ArchiveTreeControlEvent m_SelectionChangedEvent;

        private Client m_Client;
        private Settings m_Settings;
        #endregion
        #region Construction
        public ArchiveTreeControl()
		{
			InitializeComponent();
            // Index 0 is the unselected image and index 1 the selected one, so these two Add calls
            // must stay in this order to match the indexes set below.
            ilIcons.Images.Add(ShellIcons.GetIcon(Application.StartupPath, false));
            ilIcons.Images.Add(ShellIcons.GetIcon(Application.StartupPath, true));
            tvw.ImageIndex = 0;
            tvw.SelectedImageIndex = 1;
		}

        /// <summary>
        /// Disposing the designer container also disposes the image list, which was created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvw = new System.Windows.Forms.TreeView();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvw
            // 
            this.tvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvw.HideSelection = false;
            this.tvw.ImageList = this.ilIcons;
            this.tvw.Location = new System.Drawing.Point(0, 0);
            this.tvw.Name = "tvw";
            this.tvw.ShowLines = false;
            this.tvw.Size = new System.Drawing.Size(150, 150);
            this.tvw.TabIndex = 0;
            this.tvw.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterSelect);
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ArchiveTreeControl
            // 
            this.Controls.Add(this.tvw);
            this.Name = "ArchiveTreeControl";
            this.ResumeLayout(false);
        }

        public event ArchiveTreeControlEvent OnUngracefulDisconnect
        {
            add 
            {
                m_UngracefulDisconnectEvent += value;
            }
            remove 
            {
                m_UngracefulDisconnectEvent -= value;
            }
        }

        public event ArchiveTreeControlEvent OnSelectionChanged
        {
            add 
            {
                m_SelectionChangedEvent += value;
            }
            remove 
            {
                m_SelectionChangedEvent -= value;
            }
        }

        /// <summary>
        /// Must be called before Reload: with no Client, Reload's first server call throws, the
        /// exception is caught and OnUngracefulDisconnect is raised instead.
        /// </summary>
        public void SetClientAndSettings(Client c, Settings s)
        {
            m_Client = c;
            m_Settings = s;
        }
        #endregion

        #region External code interface
        /// <summary>
        /// A root belongs to a project when the first entry of its metadata array has that
        /// ProjectId, so roots with an empty array never match.
        /// </summary>
        public void RemoveProject(int iProjectId)
        {
            // a copy of the roots, as removing one shifts the tree's own list
            foreach (TreeNode nRoot in new ArrayList(tvw.Nodes))
            {
                SYMENIAFileTree.SYMENIAFileTreeNode n = (SYMENIAFileTree.SYMENIAFileTreeNode)nRoot.Tag;
                FileArchiveMetadata[] a = (FileArchiveMetadata[])n.Data;
                if (0 < a.Length && a[ 0 ].ProjectId == iProjectId)
                {
                    nRoot.Remove();
                }
            }
        }

        public void RemoveFiles(int iProjectId, int[] aFileIds)
        {
            // Sorts the caller's array in place because BinarySearch needs ascending order; for
            // example ids {7, 3} become {3, 7}.
            Array.Sort(aFileIds);

            foreach (TreeNode nRoot in tvw.Nodes)
            {
                SYMENIAFileTree.SYMENIAFileTreeNode n = (SYMENIAFileTree.SYMENIAFileTreeNode)nRoot.Tag;
                FileArchiveMetadata[] a = (FileArchiveMetadata[])n.Data;
                if (0 < a.Length && a[ 0 ].ProjectId == iProjectId)
                {
                    ArrayList l = new ArrayList();
                    foreach (FileArchiveMetadata t in a)
                    {
                        // A negative result means the id is not in the list, so the file survives:
                        // with ids {3, 7} and files 3, 5, 7 only file 5 is kept.
                        int i = Array.BinarySearch(aFileIds, t.FileId);
                        if (0 > i)  // This file not found - save it
                        {
                            l.Add(t);
                        }
                    }
                    a = new FileArchiveMetadata[ l.Count ];
                    for (int i = 0 ; i < l.Count ; ++i)
                    {
                        a[ i ] = (FileArchiveMetadata)l[ i ];
                    }
                    // Only the root's metadata array is replaced, and folder nodes stay in the
                    // tree. If every file was removed the array is empty, so SelectedProjectId
                    // then returns -1 and RemoveProject no longer finds that root.
                    n.Data = a;
                }
            }
        }

        public void Reload()
        {
            try
            {
                // Cleared first, so a failed server call below leaves the tree empty after its
                // error message.
                tvw.Nodes.Clear();

                ProjectArchiveMetadata[] aProjects = null;
                if (! m_Client.GetArchivedProjects(ref aProjects))
                {
                    MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
                    return;
                }

                ProjectMetadata[] aActiveProjects = null;
                if (! m_Client.GetProjects(ref aActiveProjects))
                {
                    MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
                    return;
                }

                FileArchiveMetadata[] aArchivedFiles = null;
                if (! m_Client.GetArchivedFiles(ref aArchivedFiles))
                {
                    MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
                    return;
                }

                Hashtable hmTrees         = new Hashtable();
                Hashtable hmMasterFileLists = new Hashtable();
                // One tree and one file list per ProjectId, each created the first time that id
                // appears.
                foreach (FileArchiveMetadata fTemp in aArchivedFiles)
                {
                    SYMENIAFileTree t;
                    ArrayList a;
                    if (hmTrees.ContainsKey(fTemp.ProjectId))
                    {
                        t = (SYMENIAFileTree)hmTrees[ fTemp.ProjectId ];
                        a = (ArrayList)hmMasterFileLists[fTemp.ProjectId ];
                    }
                    else
                    {
                        t = new SYMENIAFileTree(fTemp.Project, fTemp.ProjectId);
                        hmTrees[ fTemp.ProjectId ] = t;
                        a = new ArrayList();
                        hmMasterFileLists[fTemp.ProjectId ] = a;
                    }
                    // The object AddFile returns for the file's path is removed at once, and the
                    // file itself is kept only in list a, which becomes the root's metadata array.
                    t.AddFile(fTemp.FullPath, null).Remove();
                    a.Add(fTemp);
                }

                foreach (SYMENIAFileTree stTemp in hmTrees.Values)
                {
                    // The head node's Data serves as the key into the ProjectId-keyed table, so at
                    // this point it must hold the project id. It is then overwritten with the
                    // metadata array the other methods expect.
                    ArrayList a = (ArrayList)hmMasterFileLists[((SYMENIAFileTree.SYMENIAFileTreeNode)stTemp.HeadNode.Tag).Data ];
                    FileArchiveMetadata[] aMetadata = new FileArchiveMetadata[ a.Count ];
                    for (int i = 0; i < aMetadata.Length; ++i)
                    {
                        aMetadata[ i ] = (FileArchiveMetadata)a[ i ];
                    }
                    ((SYMENIAFileTree.SYMENIAFileTreeNode)stTemp.HeadNode.Tag).Data = aMetadata;
                    tvw.Nodes.Add(stTemp.HeadNode);
                }
            }
            catch (Exception )
            {
                // Any exception, including one from the client calls, ends the reload with the
                // tree possibly only partly filled and is reported only through this event.
                if (null != m_UngracefulDisconnectEvent)
                {
                    m_UngracefulDisconnectEvent();
                }
            }
        }
        #endregion

        #region Non-public utilities
        /// <summary>
        /// Forwards every selection change to OnSelectionChanged subscribers.
        /// </summary>
        private void tvw_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (null != m_SelectionChangedEvent)
            {
                m_SelectionChangedEvent();
            }
        }
        #endregion

        #region Public interface
        public int SelectedProjectId
        {
            get
            {
                if (null == tvw.SelectedNode)
                {
                    return (-1);
                }

                // Walks up to the root, where the project's metadata array is stored.
                TreeNode n = tvw.SelectedNode;
                while (null != n.Parent)
                {
                    n = n.Parent;
                }

                FileArchiveMetadata[] aMetadata = (FileArchiveMetadata[])((SYMENIAFileTree.SYMENIAFileTreeNode)n.Tag).Data ;
                if (0 == aMetadata.Length)
                {
                    return (-1);
                }
                return aMetadata[ 0 ].ProjectId;
            }
        }

        public ArrayList GetSelectedFolderFiles()
        {
            TreeNode n = tvw.SelectedNode;
            if (null == n)
            {
                return new ArrayList();
            }
            // The first backslash ends the root's label, so cutting up to it drops the project
            // name: if SlashEnd returns Proj\docs\ for the selected path, s becomes docs\.
            string s = FileUtilities.SlashEnd(n.FullPath);
            s = s.Substring(s.IndexOf( '\\') + 1);
            TreeNode h = n;
            while (null != h.Parent)
            {
                h = h.Parent;
            }
            FileArchiveMetadata[] aFiles = ((SYMENIAFileTree.SYMENIAFileTreeNode)h.Tag).Data as FileArchiveMetadata[];
            ArrayList aFolder = new ArrayList();
            foreach (FileArchiveMetadata f in aFiles)
            {
                // Keeps files that start with s and have no backslash after it, meaning only files
                // directly in that folder: with s as docs\, docs\a.txt is kept and docs\sub\b.txt
                // is not.
                if ((0 == f.FullPath.IndexOf(s)) && (-1 == f.FullPath.Substring(s.Length).IndexOf( '\\')))
                {
                    aFolder.Add(f);
                }
            }
            return aFolder;
        }
        #endregion
    }
}
