/*
 * Builds a fixed About dialog with an OK button that also answers Enter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// The product's name and version.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAbout;
		private System.Windows.Forms.Button btnOk;

		public frmAbout()
		{
			InitializeComponent();

			Version ver = typeof(frmAbout).Assembly.GetName().Version;
			lblAbout.Text = "SYMENIA" + Environment.NewLine + "Version " + ver.Major + "." + ver.Minor;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblAbout = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAbout
			// 
			this.lblAbout.Location = new System.Drawing.Point(12, 12);
			this.lblAbout.Name = "lblAbout";
			this.lblAbout.Size = new System.Drawing.Size(256, 48);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(193, 68);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(280, 103);
			this.Controls.Add(this.lblAbout);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About SYMENIA";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
