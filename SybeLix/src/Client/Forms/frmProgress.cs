/*
 * A small tool window with no control box and a single label. Callers set ProgressText to describe
 * the work that is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Shown modeless while work runs, saying what is being done.
	/// </summary>
	public class frmProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProgress;

		public frmProgress()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProgress = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblProgress
			// 
			this.lblProgress.Location = new System.Drawing.Point(12, 12);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(356, 40);
			// 
			// frmProgress
			// 
			this.ClientSize = new System.Drawing.Size(380, 64);
			this.ControlBox = false;
			this.Controls.Add(this.lblProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SYMENIA Client";
			this.ResumeLayout(false);
		}
		#endregion

		public string ProgressText
		{
			get { return lblProgress.Text; }
			set { lblProgress.Text = value; }
		}
	}
}
