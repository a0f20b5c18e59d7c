/*
 * Builds a Windows Forms TreeNode hierarchy from backslash-separated relative paths, with one node
 * per path segment and shared nodes for folders that repeat. Each TreeNode's Tag points back to
 * its SYMENIAFileTreeNode wrapper, and Parent, Path and the child search use that link to find the
 * wrapper again. Files come in through AddFile, either one at a time or from a directory scan in
 * PopulateFromDisk. Folder nodes carry null data and leaf nodes carry the caller's object.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SybeLix;
using System.IO;

namespace SybeLix
{
	public class SYMENIAFileTree
	{
		private SYMENIAFileTreeNode m_HeadNode;

		public SYMENIAFileTree(string strRootText, object strRootData)
		{
			m_HeadNode = new SYMENIAFileTreeNode(strRootText, strRootData);
		}

		public void Clear()
		{
			m_HeadNode.ClearChildren();
		}

		public TreeNode HeadNode
		{
			get { return m_HeadNode.Node; }
		}

		public class SYMENIAFileTreeNode
		{
			public TreeNode Node;
			public object Data;

			public SYMENIAFileTreeNode(string strText, object oData)
			{
				Data = oData;
				Node = new TreeNode(strText);
				// Parent and AddFile cast Tag back to this type, so every node in the tree has to
				// be created through this constructor.
				Node.Tag = this;
				Node.ImageIndex = 0;
				Node.SelectedImageIndex = 1;
			}

			public string Text
			{
				get { return Node.Text; }
				set { Node.Text = value; }
			}

			public void ClearChildren()
			{
				Node.Nodes.Clear();
			}

			/// <summary>
			/// Consumes alLevels from the front as it descends, so the caller's list ends up with
			/// one item. Intermediate segments reuse a child whose text matches exactly. The last
			/// segment always gets a new node, so adding the same file twice gives two leaves.
			/// </summary>
			public TreeNode AddFile(ArrayList alLevels, object oData)
			{
				if(alLevels.Count == 1)
				{
					SYMENIAFileTreeNode oChild = new SYMENIAFileTreeNode((string)alLevels[0], oData);
					oChild.Parent = this;
					return oChild.Node;
				}

				foreach(TreeNode tn in Node.Nodes)
				{
					SYMENIAFileTreeNode st = (SYMENIAFileTreeNode)tn.Tag;
					if(st.Text == (string)alLevels[0])
					{
						alLevels.RemoveAt(0);
						return st.AddFile(alLevels, oData);
					}
				}

				SYMENIAFileTreeNode sChild = new SYMENIAFileTreeNode((string)alLevels[0], null);
				sChild.Parent = this;
				alLevels.RemoveAt(0);
				return sChild.AddFile(alLevels, oData);
			}

			public string Path
			{
				get
				{
					// The head node has no parent, so a head labelled Root gives \Root and its
					// child src gives \Root\src.
					if(Parent == null) return '\\' + Text;
					else return Parent.Path + '\\' + Text;
				}
			}

			public SYMENIAFileTreeNode Parent
			{
				get
				{
					if(Node.Parent == null) return null;
					else return (SYMENIAFileTreeNode)Node.Parent.Tag;
				}

				set
				{
					if(Node.Parent != null)
					{
						Node.Parent.Nodes.Remove(Node);
					}

					if(value != null)
					{
						value.Node.Nodes.Add(Node);
					}
				}
			}
		}

		public TreeNode AddFile(string strPath, object oData)
		{
			ArrayList alLevels = new ArrayList();
			// Empty segments are dropped, so \src\a.cs and src\a.cs both become src then a.cs.
			foreach(string str in strPath.Split('\\'))
			{
				if(str != "")
				{
					alLevels.Add(str);
				}
			}

			return m_HeadNode.AddFile(alLevels, oData);
		}

		public delegate void ModifyNode(TreeNode tn);

		public void PopulateFromDisk(string strRootPath)
		{
			PopulateFromDisk(strRootPath, "*.*", "", null);
		}

		public void PopulateFromDisk(string strRootPath, string strFileFilter, string strExclude, ModifyNode Modify)
		{
			ArrayList alFiles = FileUtilities.FindFilesDeep(strRootPath, strFileFilter, strExclude);
			string strRootBase = new DirectoryInfo(strRootPath).FullName;

			foreach(FileInfo fi in alFiles)
			{
				// Cutting the root's full-path length off each file's full name leaves the
				// relative part: root C:\p and file C:\p\src\a.cs give \src\a.cs.
				TreeNode tn = AddFile(fi.FullName.Substring(strRootBase.Length), fi);
				if(Modify != null)
				{
					Modify(tn);
				}
			}

		}

	}
}
