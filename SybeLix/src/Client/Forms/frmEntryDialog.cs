using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// A fixed dialog of labelled rows over OK and Cancel buttons; the entry dialogs build on it.
	/// </summary>
	public class frmEntryDialog : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button btnOk;
		protected System.Windows.Forms.Button btnCancel;
		private int m_iTop = 12;

		public frmEntryDialog()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			// 
			// frmEntryDialog
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(380, 80);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SYMENIA Client";
			this.ResumeLayout(false);
			PlaceButtons();
		}
		#endregion

		/// <summary>
		/// Adds a row: the label on the left, the control filling the rest of the width.
		/// </summary>
		protected Label AddRow(string strLabel, Control ctl)
		{
			Label lbl = new Label();
			lbl.Location = new Point(12, m_iTop + 3);
			lbl.Size = new Size(110, 20);
			lbl.Text = strLabel;
			ctl.Location = new Point(126, m_iTop);
			ctl.Width = this.ClientSize.Width - 138;
			// the rows come before the buttons in the tab order, so that the first field has the focus
			ctl.TabIndex = m_iTop;
			this.Controls.Add(lbl);
			this.Controls.Add(ctl);
			m_iTop += Math.Max(ctl.Height, 20) + 8;
			PlaceButtons();
			return lbl;
		}

		private void PlaceButtons()
		{
			this.btnCancel.Location = new Point(this.ClientSize.Width - 87, m_iTop + 4);
			this.btnOk.Location = new Point(this.ClientSize.Width - 168, m_iTop + 4);
			this.btnOk.TabIndex = m_iTop;
			this.btnCancel.TabIndex = m_iTop + 1;
			this.ClientSize = new Size(this.ClientSize.Width, m_iTop + 39);
		}

		public string Caption
		{
			get { return this.Text; }
			set { this.Text = value; }
		}
	}
}
