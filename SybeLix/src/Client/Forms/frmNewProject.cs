using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// A new project: its name, with the local folder and schema of its binding. OK needs a name.
	/// </summary>
	public class frmNewProject : frmProjectBinding
	{
		private System.Windows.Forms.TextBox txtProjectName;

		public frmNewProject(Settings s) : base(s)
		{
			this.txtProjectName = new System.Windows.Forms.TextBox();
			this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
			this.Text = "New project";
			AddRow("Project name:", this.txtProjectName);
			btnOk.Enabled = false;
		}

		private void txtProjectName_TextChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = txtProjectName.Text != "";
		}

		public string ProjectName
		{
			get { return txtProjectName.Text; }
			set { txtProjectName.Text = value; }
		}

		public bool ReadonlyName
		{
			get { return txtProjectName.ReadOnly; }
			set { txtProjectName.ReadOnly = value; }
		}
	}
}
