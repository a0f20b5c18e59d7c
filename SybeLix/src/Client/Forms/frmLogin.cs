/*
 * Collects the server, login and password in rows of the entry dialog, starting from the values
 * held in Settings. The OK click handler writes the three fields back to Settings.
 */
using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// The server and login to use, filled from Settings; on OK what was chosen is stored there.
	/// </summary>
	public class frmLogin : frmEntryDialog
	{
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtPassword;
		private Settings m_Settings;

		public frmLogin(Settings s)
		{
			m_Settings = s;
			this.txtServer = new System.Windows.Forms.TextBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtPassword.PasswordChar = '*';
			this.Text = "Log in to SYMENIA";
			AddRow("Server:", this.txtServer);
			AddRow("Login:", this.txtLogin);
			AddRow("Password:", this.txtPassword);
			// Settings changes only through this OK handler, so a cancelled dialog leaves the
			// stored values as they were.
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

			Server = s.Server;
			Login = s.Login;
			// These properties set the text boxes, so the fields open with the stored values.
			Password = s.Password;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			m_Settings.Server = Server;
			m_Settings.Login = Login;
			m_Settings.Password = Password;
		}

		public string Server
		{
			get { return txtServer.Text; }
			set { txtServer.Text = value; }
		}

		public string Login
		{
			get { return txtLogin.Text; }
			set { txtLogin.Text = value; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}
	}
}
