using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// A Yes/No question with a "don't ask again" box. The answer given with the box ticked is
	/// kept in Settings under the question's key (the MB... constants) and answers from then on;
	/// the settings dialog clears those keys.
	/// </summary>
	public class frmMessageBox : frmEntryDialog
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.CheckBox chkRemember;

		public frmMessageBox()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.chkRemember = new System.Windows.Forms.CheckBox();
			this.lblText.Height = 60;
			this.chkRemember.Text = "Don't ask me again";
			this.btnOk.Text = "Yes";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnCancel.Text = "No";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
			AddRow("", this.lblText);
			AddRow("", this.chkRemember);
		}

		public static DialogResult Show(string strText, string strCaption, string strSettingsKey, Settings s)
		{
			string strAnswer = s[strSettingsKey];
			if(strAnswer == DialogResult.Yes.ToString())
				return DialogResult.Yes;
			if(strAnswer == DialogResult.No.ToString())
				return DialogResult.No;

			frmMessageBox frm = new frmMessageBox();
			frm.Text = strCaption;
			frm.lblText.Text = strText;
			DialogResult dr = frm.ShowDialog();
			if(frm.chkRemember.Checked)
				s[strSettingsKey] = dr.ToString();
			return dr;
		}
	}
}
