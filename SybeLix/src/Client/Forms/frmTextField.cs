using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Shows a text in a resizable window. Persist keeps the window's place and size in Settings
	/// under a name, so the next window of that name opens where this one was.
	/// </summary>
	public class frmTextField : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtValue;
		private Settings m_Settings = null;
		private string m_strPersistName = "";

		public frmTextField()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtValue.Multiline = true;
			this.txtValue.Name = "txtValue";
			this.txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			// 
			// frmTextField
			// 
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.txtValue);
			this.Name = "frmTextField";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SYMENIA Client";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTextField_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion

		public string Caption
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public string Value
		{
			get { return txtValue.Text; }
			set { txtValue.Text = value; }
		}

		public string[] Lines
		{
			get { return txtValue.Lines; }
			set { txtValue.Lines = value; }
		}

		public bool WordWrap
		{
			get { return txtValue.WordWrap; }
			set { txtValue.WordWrap = value; }
		}

		public bool Readonly
		{
			get { return txtValue.ReadOnly; }
			set { txtValue.ReadOnly = value; }
		}

		public Font TextFont
		{
			get { return txtValue.Font; }
			set { txtValue.Font = value; }
		}

		/// <summary>
		/// Takes the place and size last kept under the name ("left,top,width,height"), and keeps
		/// this window's when it closes.
		/// </summary>
		public void Persist(Settings s, string strName)
		{
			m_Settings = s;
			m_strPersistName = strName;
			string[] aBounds = s[strName].Split(',');
			if(aBounds.Length == 4)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Bounds = new Rectangle(int.Parse(aBounds[0]), int.Parse(aBounds[1]), int.Parse(aBounds[2]), int.Parse(aBounds[3]));
			}
		}

		private void frmTextField_FormClosed(object sender, FormClosedEventArgs e)
		{
			if(m_Settings != null)
			{
				Rectangle r = this.Bounds;
				m_Settings[m_strPersistName] = r.Left + "," + r.Top + "," + r.Width + "," + r.Height;
			}
		}
	}
}
