/*
 * A tree view of server projects and their folders, with files optionally shown, fetched lazily
 * through a Client. Each unexpanded folder holds an empty placeholder child, so its expand arrow
 * appears. Expanding a folder clears its children and refetches them in
 * tvw_BeforeExpand/ExpandFolder. Refresh methods add a placeholder and collapse then expand a node
 * to force that refetch. Project root nodes filtered out by ShowProjects are kept in
 * m_alHiddenProjects, and lookups search that list too. Drag and drop moves folders (TreeNode
 * data) or files (an ArrayList of FileMetadata) on the server. Network failures are reported
 * through OnNetworkError rather than thrown. SetClientAndSettings must be called before Reload or
 * any expansion.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using SybeLix.Metadata;
using System.Runtime.InteropServices;

namespace SybeLix.Client
{
  public delegate void TreeControlNetworkErrorEvent();
  public delegate void TreeControlSelectionChanged();

  /// <summary>
  /// Summary description for ProjectTreeControl.
  /// </summary>
  public class ProjectTreeControl : System.Windows.Forms.TreeView
  {    private bool m_bShowFiles = false;

    private System.Windows.Forms.ImageList ilIcons;
    private System.ComponentModel.IContainer components;
    private Client m_Client;

    private TreeControlNetworkErrorEvent m_NetworkErrorEvent;
    public event TreeControlNetworkErrorEvent OnNetworkError
    {
      add { m_NetworkErrorEvent += value; }
      remove { m_NetworkErrorEvent -= value; }
    }

    private TreeControlSelectionChanged m_SelectionChangedEvent;
    public event TreeControlSelectionChanged OnSelectionChange
    {
      add { m_SelectionChangedEvent += value; }
      remove { m_SelectionChangedEvent -= value; }
    }


    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, int lParam);

    private Settings m_Settings;
    public ProjectTreeControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Image 0 is used for unselected nodes and image 1 for the selected node, matching the two
      // icons added in this order.
      this.ImageList = ilIcons;
      ilIcons.Images.Add(ShellIcons.GetIcon(Application.StartupPath, false));
      ilIcons.Images.Add(ShellIcons.GetIcon(Application.StartupPath, true));
      this.ImageIndex = 0;
      this.SelectedImageIndex = 1;
      this.ShowLines = false;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.ilIcons = new System.Windows.Forms.ImageList(this.components);
      // 
      // ilIcons
      // 
      this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.ilIcons.ImageSize = new System.Drawing.Size(16, 16);
      this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // ProjectTreeControl
      // 
      this.AllowDrop = true;
      this.HideSelection = false;
      this.Size = new System.Drawing.Size(150, 112);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvw_MouseUp);
      this.DragOver += new System.Windows.Forms.DragEventHandler(this.ProjectTreeControl_DragOver);
      this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvw_AfterSelect);
      this.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ProjectTreeControl_QueryContinueDrag);
      this.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvw_BeforeExpand);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ProjectTreeControl_DragEnter);
      this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ProjectTreeControl_ItemDrag);
      this.ParentChanged += new System.EventHandler(this.ProjectTreeControl_ParentChanged);
      this.DragLeave += new System.EventHandler(this.ProjectTreeControl_DragLeave);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProjectTreeControl_DragDrop);
      this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.ProjectTreeControl_GiveFeedback);

    }
    #endregion

    public void SetClientAndSettings(Client c, Settings s)
    {
      m_Client = c;
      m_Settings = s;
    }

    public bool ShowFiles { get { return m_bShowFiles; } set {m_bShowFiles = value; } }
    public void Clear()
    {
      Nodes.Clear();
    }


    
    private class FolderNode
    {
      public ProjectMetadata Project;
      public FolderMetadata Data;
      
      public FolderNode(ProjectMetadata p, FolderMetadata f)
      {
        this.Project = p;
        this.Data = f;
      }
    }

    /// <summary>
    /// The placeholder child is added only when expanding would show something: subfolders, or
    /// files while ShowFiles is on. A null parent adds the node at the root.
    /// </summary>
    private void AddFolder(FolderNode fn, TreeNode parent)
    {
      TreeNode tn = new TreeNode(fn.Data.Name);
      tn.Tag = fn;
      if ((fn.Data.FileCount > 0 && ShowFiles) || fn.Data.SubfolderCount > 0)
      {
        tn.Nodes.Add(new TreeNode(""));
      }
      if (parent == null)
      {
        Nodes.Add(tn);
      }
      else
      {
        parent.Nodes.Add(tn);
      }
    }

    private void ExpandFolder(TreeNode tn)
    {
      // Clearing first drops the placeholder and any stale children, so every expansion rebuilds
      // this level from the server.
      tn.Nodes.Clear();

      try    //We're doing networking, so let's fail gracefully
      {
        FolderNode fn = (FolderNode)tn.Tag;

        FolderMetadata[] ar =null;
        if (m_Client.GetSubfolders(fn.Project.Id, fn.Data.Id, ref ar))
        {
          foreach (FolderMetadata fm in ar)
          {
            this.AddFolder(new FolderNode(fn.Project, fm), tn);
          }
        }
        if (ShowFiles)
        {
          FileMetadata[] ar2 =null;
          if (m_Client.GetFolderFiles(fn.Data.Id, false, ref ar2))
          {
            foreach (FileMetadata fm in ar2)
            {
              Client c = m_Client;
              TreeNode tnF = tn.Nodes.Add(fm.Name);
              tnF.Tag = fm;
              // Colouring happens only when the project has a local binding. Checkout colour is
              // set first; a missing local copy then overrides it with red.
              ProjectBinding pb = m_Settings.GetProjectBinding(c.Server, fn.Project.Id);
              if (pb != null)
              {
                string sLocalFile = pb.LocalPath + fm.FullPath;
                if (fm.EditorId != -1)
                {
                  if (fm.EditorId == c.User.Id)
                  {
                    // Mint green background, we originated the checkout
                    tnF.BackColor = Color.FromArgb(230, 255, 230);
                  }
                  else
                  {
                    // Dusty rose background, someone else originated the checkout
                    tnF.BackColor = Color.FromArgb(255, 230, 230);
                  }
                }
                if (System.IO.File.Exists(sLocalFile) == false)
                {
                  tnF.BackColor = Color.Red;
                }
              }
            }
          }
        }
      }
      catch (Exception)
      {
        if (m_NetworkErrorEvent != null) 
        {
          m_NetworkErrorEvent();
        }
      }
    }

    public void Reload()
    {
      try    //We're doing networking, so let's fail gracefully
      {
        // If something was selected, clearing removes it, so selection listeners are told before
        // the tree is rebuilt.
        bool bSelected = SelectedNode != null;
        Nodes.Clear();
        if (bSelected)
          if (m_SelectionChangedEvent!=null) m_SelectionChangedEvent();

        ProjectMetadata[] ap = null;
        if (!m_Client.GetProjects(ref ap)) return;
        FolderMetadata[] af = null;
        if (!m_Client.GetRootFolders(ref af)) return;

        // Projects and root folders are paired by index: project ap[i] gets root folder af[i], so
        // both calls must return them in the same order.
        for (int i=0; i<ap.Length; i++)
        {
          FolderNode fn = new FolderNode(ap[i], af[i]);
          AddFolder(fn, null);
        }
      }
      catch (Exception)
      {
        if (m_NetworkErrorEvent != null) 
        {
          m_NetworkErrorEvent();
        }
      }
    }

    private void tvw_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      try
      {
        ExpandFolder(e.Node);
      }
      catch (Exception)
      {
        if (m_NetworkErrorEvent != null) 
        {
          m_NetworkErrorEvent();
        }
      }
    }

    private void tvw_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      if (m_SelectionChangedEvent != null) m_SelectionChangedEvent();
    }

    public void RefreshFile(FileMetadata fm)
    {
      // For "Src\\Ui\\Main.cs" the segments are Src, Ui and Main.cs. The loop walks only the
      // folder segments, matching names case-insensitively.
      string[] astrNodePath = fm.FullPath.Split('\\');
      TreeNode tnProject = FindProjectNode(fm.ProjectId);
      if (tnProject == null) return;
      if (m_alHiddenProjects.Contains(tnProject)) return;
      // A file inside a collapsed or hidden branch has no node to refresh, so nothing is done. The
      // walk also stops at the first collapsed folder.
      if (tnProject.IsExpanded == false) return;

      for (int i=0; i<astrNodePath.Length-1; i++)
      {
        TreeNode tnTemp = null;
        foreach (TreeNode tnCurrent in tnProject.Nodes)
        {
          if (tnCurrent.Tag.GetType() == typeof(FolderNode))
          {
            FolderNode fn = (FolderNode)tnCurrent.Tag;
            if (fn.Data.Name.ToUpper() == astrNodePath[i].ToUpper()) 
            {
              tnTemp = tnCurrent;
              break;
            }
          }
        }
        if (tnTemp == null) return;
        else if (tnTemp.IsExpanded == false) return;
        else tnProject = tnTemp;
      }

      foreach (TreeNode tnCurrent in tnProject.Nodes)
      {
        if (tnCurrent.Tag.GetType() == typeof(FileMetadata))
        {
          FileMetadata fmNode = (FileMetadata)tnCurrent.Tag;
          // When the file's node is found, its folder is re-expanded, which refetches all its
          // files and their colours.
          if (fmNode.Id == fm.Id)
          {
            tnProject.Nodes.Add("");
            tnProject.Collapse();
            tnProject.Expand();
            return;
          }
        }
      }
    }

    public FileMetadata SelectedFile
    {
      get
      {
        TreeNode tn = this.SelectedNode;
        if (tn == null) return null;
        if (tn.Tag.GetType() == typeof (FileMetadata))
        {
          return (FileMetadata)(this.SelectedNode.Tag);
        }
        else
          return null;
      }
      set
      {
        if (value == null)
        {
          SelectedNode = null;
          return;
        }
        // Unlike RefreshFile, this forces each level along the path to reload and expand, so the
        // file can be found even in a collapsed branch. Any failed match leaves nothing selected.
        string[] astrNodePath = value.FullPath.Split('\\');
        TreeNode tnProject = FindProjectNode(value.ProjectId);
        if (tnProject == null) 
        {
          SelectedNode = null;
          return;
        }
        tnProject.Nodes.Add("");
        tnProject.Collapse();
        tnProject.Expand();

        // The last path segment is the file name, so only the segments before it are folder steps.
        for (int i=0; i<astrNodePath.Length-1; i++)
        {
          TreeNode tnTemp = null;
          foreach (TreeNode tnCurrent in tnProject.Nodes)
          {
            if (tnCurrent.Tag.GetType() == typeof(FolderNode))
            {
              FolderNode fn = (FolderNode)tnCurrent.Tag;
              if (fn.Data.Name.ToUpper() == astrNodePath[i].ToUpper()) 
              {
                tnTemp = tnCurrent;
                break;
              }
            }
          }
          if (tnTemp == null) 
          {
            SelectedNode = null;
            return;
          }
          tnProject = tnTemp;
          tnProject.Nodes.Add("");
          tnProject.Collapse();
          tnProject.Expand();
        }

        foreach (TreeNode tnCurrent in tnProject.Nodes)
        {
          if (tnCurrent.Tag.GetType() == typeof(FileMetadata))
          {
            FileMetadata fm = (FileMetadata)tnCurrent.Tag;
            if (fm.Id == value.Id)
            {
              SelectedNode = tnCurrent;
              return;
            }
          }
        }
        SelectedNode = null;
      }
    }

    /// <summary>
    /// Visible roots are searched before hidden ones. Every root is assumed to carry a FolderNode
    /// tag.
    /// </summary>
    private TreeNode FindProjectNode(int iProjectId)
    {
      foreach (TreeNode tnCurrent in Nodes)
      {
        if (((FolderNode)tnCurrent.Tag).Data.ProjectId == iProjectId)
        {
          return tnCurrent;
        }
      }
      foreach (TreeNode tnCurrent in m_alHiddenProjects)
      {
        if (((FolderNode)tnCurrent.Tag).Data.ProjectId == iProjectId)
        {
          return tnCurrent;
        }
      }
      return null;
    }

    /// <summary>
    /// A selected file maps to its parent folder node, so folder operations work when a file is
    /// selected.
    /// </summary>
    private TreeNode SelectedFolderTreeNode
    {
      get
      {
        TreeNode tn = SelectedNode;
        if (tn == null) return null;
        if (tn.Tag.GetType() == typeof (FileMetadata))
        {
          return tn.Parent;
        }
        else
          return tn;
      }
    }

    public FolderMetadata NodeFolder(TreeNode tn)
    {
      if (tn == null) return null;
      return ((FolderNode)(tn.Tag)).Data;
    }

    public FolderMetadata SelectedFolder
    {
      get
      {
        return NodeFolder(SelectedFolderTreeNode);
      }
    }

    private ProjectMetadata NodeProject(TreeNode tn)
    {
      if (tn == null) return null;
      if (tn.Tag.GetType() == typeof (FileMetadata))
      {
        // A file node's project comes from its parent folder's FolderNode.
        return ((FolderNode)(tn.Parent.Tag)).Project;
      }
      return ((FolderNode)(tn.Tag)).Project;
    }

    public ProjectMetadata SelectedProject
    {
      get
      {
        return NodeProject(SelectedNode);
      }
    }

    public TreeNode SelectedProjectNode
    {
      get
      {
        if (SelectedNode == null) return null;
        // Climbs to the root node, which is the project's root folder.
        return FirstAncestor(SelectedNode);
      }
    }

    public void RefreshSelectedNode()
    {
      TreeNode tn = SelectedNode;
      if (tn != null)
      {
        if (tn.Tag.GetType() == typeof (FolderNode))
        {
          tn.Nodes.Add("");
          tn.Collapse();
          tn.Expand();
        }
      }
    }
  

    public void RefreshSelectedFolder()
    {
      TreeNode tn = SelectedFolderTreeNode;
      if (tn != null)
      {
        tn.Nodes.Add("");
        tn.Collapse();
        tn.Expand();
      }

    }
    /// <summary>
    /// Re-expands the parent of the selected folder, then reselects the folder by Id among the
    /// freshly built children. fm is captured before the reload discards the old node.
    /// </summary>
    public void RefreshSelectedFolderParent()
    {
      FolderMetadata fm = SelectedFolder;
      TreeNode tn = SelectedFolderTreeNode;
      if (tn != null)
      {
        tn = tn.Parent;
      
        if (tn != null)
        {
          tn.Nodes.Add("");
          tn.Collapse();
          tn.Expand();
          foreach (TreeNode tnF in tn.Nodes)
          {
            if (((FolderNode)(tnF.Tag)).Data.Id == fm.Id) 
            {
              this.SelectedNode = tnF;
              return;
            }
          }
        }
      }
    }

    public void RemoveSelectedNode()
    {
      TreeNode tn = SelectedNode;
      if (tn != null)
      {
        if (tn.Parent == null)
        {
          this.Nodes.Remove(tn);
        }
        else
        {
          tn.Parent.Nodes.Remove(tn);
        }
      }
    }

    public void DeleteFileNode(FileMetadata fm)
    {
      // Breadth-first search over visible and hidden project roots. Each pass checks one level,
      // queues all children for the next pass, and stops at the first node whose FileMetadata Id
      // matches.
      ArrayList alPossibles = new ArrayList(Nodes);
      alPossibles.AddRange(m_alHiddenProjects);
      ArrayList alNextLevel = new ArrayList();
      ArrayList alAll = new ArrayList();
      while (alPossibles.Count > 0)
      {
        foreach (TreeNode tnCheck in alPossibles)
        {
          alAll.AddRange(tnCheck.Nodes);
          alNextLevel.Add(tnCheck);
          // a folder not expanded yet holds a placeholder child with no tag
          if (tnCheck.Tag is FileMetadata)
          {
            if (((FileMetadata)(tnCheck.Tag)).Id == fm.Id)
            {
              tnCheck.Remove();
              return;
            }
          }
        }
        // Checked nodes are removed after the loop because the list cannot change while it is
        // being enumerated.
        foreach (TreeNode tnRemove in alNextLevel)
        {
          alPossibles.Remove(tnRemove);
        }
        alPossibles.AddRange(alAll);
        alAll.Clear();
        alNextLevel.Clear();
      }
    }

    private void tvw_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        // A right-click selects the node under the pointer. The selection change is raised
        // explicitly when no project ends up selected, for example after clicking empty space.
        SelectPoint(e.X, e.Y);
        if (SelectedProject == null)
        {
          if (m_SelectionChangedEvent != null) m_SelectionChangedEvent();
        }
      }
     	
    }

    private void SelectPoint(int x, int y)
    {
      SelectedNode = GetNodeAt(x, y);
    }
    public void SelectNone()
    {
      this.SelectedNode = null;
    }

    ArrayList m_alHiddenProjects = new ArrayList();
    /// <summary>
    /// All previously hidden roots are restored first, so each call starts from the full set. Then
    /// every root whose project Id is not in aProjectId is hidden.
    /// </summary>
    public void ShowProjects(int[] aProjectId)
    {
      foreach (TreeNode tn in m_alHiddenProjects)
      {
        Nodes.Add(tn);
      }
      m_alHiddenProjects.Clear();

      foreach (TreeNode tn in Nodes)
      {
        FolderNode fn = (FolderNode)tn.Tag;
        if (Array.IndexOf(aProjectId, fn.Project.Id) == -1)
        {
          m_alHiddenProjects.Add(tn);
        }
      }
      // Removal happens in a separate loop because Nodes cannot change while it is being
      // enumerated.
      foreach (TreeNode tn in m_alHiddenProjects)
      {
        Nodes.Remove(tn);
      }
    }
    private void ProjectTreeControl_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
    {
    }


    private void ProjectTreeControl_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
    {
      this.SelectedNode = (TreeNode) e.Item;
      // A folder with ParentId -1 is a project root and is never dragged. Files and other folders
      // start a move drag.
      if ((SelectedFolder != null) && (SelectedFolder.ParentId == -1)) return;
      this.DoDragDrop(e.Item, DragDropEffects.Move);
    }
    
    private void ProjectTreeControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {

      if (e.Data.GetDataPresent(typeof(TreeNode)))
      {
        TreeNode tnData = (TreeNode) e.Data.GetData(typeof(TreeNode));
        try
        {
          // The drop target is the folder selected during DragOver (a file target resolves to its
          // folder). The tree changes only when the server accepts the move; otherwise the
          // server's error text is shown.
          if (m_Client.MoveFolder(this.NodeFolder(tnData).Id, this.SelectedFolder.Id))
          {
            tnData.Remove();
            SelectedNode.Nodes.Add("");
            SelectedNode.Collapse();
            SelectedNode.Expand();
          }
          else
          {
            MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
          }
        }
        catch (Exception)
        {
          if (m_NetworkErrorEvent != null) 
          {
            m_NetworkErrorEvent();
          }
        }
      }

      if (e.Data.GetDataPresent(typeof(System.Collections.ArrayList)))
      {
        System.Collections.ArrayList al = (System.Collections.ArrayList)e.Data.GetData(typeof(System.Collections.ArrayList));
        // Files are moved one by one. The first network failure stops the loop, so earlier files
        // stay moved. Selection listeners are then told so the file views can refresh.
        foreach (FileMetadata fm in al)
        {
          try
          {
            m_Client.MoveFile(fm.Id, this.SelectedFolder.Id);
          }
          catch (Exception)
          {
            if (m_NetworkErrorEvent != null) 
            {
              m_NetworkErrorEvent();
            }
            return;
          }
        }
        if (m_SelectionChangedEvent != null) m_SelectionChangedEvent();
      }
    }
    DateTime m_dtBeginHover;
    private void ProjectTreeControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      m_dtBeginHover = DateTime.Now;
    }

    private void ProjectTreeControl_DragLeave(object sender, System.EventArgs e)
    {

    }


    /// <summary>
    /// Returns true when tnParent is tnChild itself or on its parent chain.
    /// </summary>
    private bool Ancestor(TreeNode tnParent, TreeNode tnChild)
    {
      while (tnChild != tnParent)
      {
        if (tnChild.Parent == null) return false;
        tnChild = tnChild.Parent;
      }
      return true;
    }

    private TreeNode FirstAncestor(TreeNode tnChild)
    {
      while (tnChild.Parent != null)
      {
        tnChild = tnChild.Parent;
      }
      return tnChild;
    }

    private void ProjectTreeControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
    {
      // Within 10 pixels of the top edge the window message is sent with wParam 0, and within 10
      // pixels of the bottom edge with wParam 1.
      Point p = PointToClient( new Point(e.X ,e.Y));
      if (p.Y < 10)
      {
        SendMessage(this.Handle, 0x115, (IntPtr)0, 0);
      }
      if (p.Y > (this.Height - 10))
      {
        SendMessage(this.Handle, 0x115, (IntPtr)1, 0);
      }
      TreeNode tnHit = GetNodeAt(p.X, p.Y);
      if (tnHit != null)
      {
        if (tnHit == SelectedNode) 
        {
          // Hovering over the same node for more than 750 ms expands it. Moving to another node
          // selects it and restarts the timer, so a node hovered for 800 ms opens.
          if ((DateTime.Now - m_dtBeginHover).TotalMilliseconds > 750)
            SelectedNode.Expand();
        }
        else
        {
          SelectedNode = tnHit;
          m_dtBeginHover = DateTime.Now;
        }
      }

      if (e.Data.GetDataPresent(typeof(TreeNode)))
      {
        TreeNode tnData = (TreeNode) e.Data.GetData(typeof(TreeNode));
        // A folder may be moved only within its own project, and not onto itself or one of its
        // descendants, which Ancestor detects.
        if (SelectedProject != null && NodeProject(tnData).Id == SelectedProject.Id)
        {
          if (Ancestor(tnData, SelectedNode) == false)
          {
            e.Effect = DragDropEffects.Move;
          }
          else 
          {
            e.Effect = DragDropEffects.None;
          }
        }
        else
        {
          e.Effect = DragDropEffects.None;
        }
      }

      if (e.Data.GetDataPresent(typeof(System.Collections.ArrayList)))
      {
        System.Collections.ArrayList al = (System.Collections.ArrayList)e.Data.GetData(typeof(System.Collections.ArrayList));
        // Only the first file's project is checked. An empty list leaves Effect unchanged; with
        // no node selected there is no project to drop on.
        if (al.Count > 0)
        {
          if (SelectedProject != null && ((FileMetadata)(al[0])).ProjectId == SelectedProject.Id) 
          {
            e.Effect = DragDropEffects.Move;
          }
          else
          {
            e.Effect = DragDropEffects.None;
          }
        }
      }
     
    }

    private void ProjectTreeControl_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
    {

    }
   
    private void ProjectTreeControl_ParentChanged(object sender, System.EventArgs e)
    {

    }


  }

}
