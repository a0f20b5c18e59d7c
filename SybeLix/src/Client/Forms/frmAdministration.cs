/*
 * Manages the server's user accounts in one dialog. The constructor keeps the settings and client,
 * then LoadUsers fills the list from the server. Selecting a user copies its login and
 * administrator flag into the fields. Add, Update and Delete send the fields to the client and
 * hand the result to Done, which reports a refusal and reloads the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SybeLix.Metadata;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// The server's users: listed, added, updated and deleted through the client.
	/// </summary>
	public class frmAdministration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbUsers;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.CheckBox cbAdministrator;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnDelete;
		private Settings m_Settings;
		private Client m_Client;

		public frmAdministration(Settings s, Client c)
		{
			InitializeComponent();

			m_Settings = s;
			m_Client = c;
			LoadUsers();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbUsers = new System.Windows.Forms.ListBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.cbAdministrator = new System.Windows.Forms.CheckBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbUsers
			// 
			this.lbUsers.Location = new System.Drawing.Point(8, 8);
			this.lbUsers.Name = "lbUsers";
			this.lbUsers.Size = new System.Drawing.Size(200, 200);
			this.lbUsers.FormattingEnabled = true;
			this.lbUsers.SelectedIndexChanged += new System.EventHandler(this.lbUsers_SelectedIndexChanged);
			this.lbUsers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbUsers_Format);
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(216, 8);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(160, 20);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(216, 36);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(160, 20);
			// 
			// cbAdministrator
			// 
			this.cbAdministrator.Location = new System.Drawing.Point(216, 64);
			this.cbAdministrator.Name = "cbAdministrator";
			this.cbAdministrator.Size = new System.Drawing.Size(160, 20);
			this.cbAdministrator.Text = "Administrator";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(216, 96);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(301, 96);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 23);
			this.btnUpdate.Text = "Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(301, 128);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmAdministration
			// 
			this.ClientSize = new System.Drawing.Size(384, 216);
			this.Controls.Add(this.lbUsers);
			this.Controls.Add(this.txtLogin);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.cbAdministrator);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnDelete);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmAdministration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Administrative tools";
			this.ResumeLayout(false);
		}
		#endregion

		private UserMetadata SelectedUser
		{
			get { return (UserMetadata)lbUsers.SelectedItem; }
		}

		private void LoadUsers()
		{
			lbUsers.Items.Clear();
			UserMetadata[] aUsers = null;
			// The list was cleared first, so on failure it stays empty while the server's error is
			// shown.
			if(!m_Client.GetUsers(ref aUsers))
			{
				MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
				return;
			}
			lbUsers.Items.AddRange(aUsers);
		}

		private void lbUsers_Format(object sender, ListControlConvertEventArgs e)
		{
			// Items are UserMetadata objects, and this Format handler shows each one by its Login.
			e.Value = ((UserMetadata)e.ListItem).Login;
		}

		private void lbUsers_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(SelectedUser == null)
				return;
			txtLogin.Text = SelectedUser.Login;
			// The password box is cleared, not filled from the selected user.
			txtPassword.Text = "";
			// Administrator is an int flag: any nonzero value ticks the box. Add and Update send
			// it back as 1 or 0.
			cbAdministrator.Checked = SelectedUser.Administrator != 0;
		}

		/// <summary>
		/// Shows the server's word when a call was refused, and the list as it now stands.
		/// </summary>
		private void Done(bool bSuccess)
		{
			if(!bSuccess)
				MessageBox.Show(m_Client.ServerError, "SYMENIA Client");
			LoadUsers();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Done(m_Client.AddUser(txtLogin.Text, txtPassword.Text, cbAdministrator.Checked ? 1 : 0));
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			if(SelectedUser != null)
				Done(m_Client.UpdateUser(SelectedUser.Id, txtLogin.Text, txtPassword.Text, cbAdministrator.Checked ? 1 : 0));
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if(SelectedUser == null)
				return;
			// An earlier answer remembered in Settings under Constants.MBUserDelete can answer
			// this question without showing a dialog.
			if(frmMessageBox.Show("Are you sure you want to delete the user " + SelectedUser.Login + "?", "SYMENIA Client", Constants.MBUserDelete, m_Settings) == DialogResult.Yes)
				Done(m_Client.DeleteUser(SelectedUser.Id));
		}
	}
}
