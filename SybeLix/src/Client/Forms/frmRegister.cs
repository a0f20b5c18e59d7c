/*
 * On OK, stores the typed name and code in Settings and then asks TrialSecurity to check the
 * registration. The name field starts from the stored RegistrationName.
 */
using System;
using System.Windows.Forms;
using SybeLix.Security;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Takes a registration name and code, kept in Settings; OK closes the dialog only when
	/// TrialSecurity finds the registration valid.
	/// </summary>
	public class frmRegister : frmEntryDialog
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtCode;
		private TrialSecurity m_Security;
		private Settings m_Settings;

		public frmRegister(TrialSecurity security, Settings s)
		{
			m_Security = security;
			m_Settings = s;
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.Text = "Register SYMENIA";
			AddRow("Name:", this.txtName);
			AddRow("Registration code:", this.txtCode);
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.txtName.Text = s["RegistrationName"];
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// Both values are saved before the check runs, and they stay saved even when the check
			// fails.
			m_Settings["RegistrationName"] = txtName.Text;
			m_Settings["RegistrationCode"] = txtCode.Text;
			if(!m_Security.ValidRegistration())
			{
				MessageBox.Show("The registration code is not valid for this name.", "SYMENIA Client");
				// Setting DialogResult back to None keeps the dialog open after the OK button has
				// set it to OK.
				this.DialogResult = DialogResult.None;
			}
		}
	}
}
