/*
 * Displays a file version's content in a fixed-width, read-only text box without word wrap.
 * LoadContent shows the bytes as UTF-8 text, or a one-line note of name and size when the bytes
 * are not text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeLix.Client
{
	/// <summary>
	/// Shows the content of a file version: its text, or a note for binary content.
	/// </summary>
	public class VersionViewer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtContent;

		public VersionViewer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtContent = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtContent
			// 
			this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtContent.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ReadOnly = true;
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtContent.WordWrap = false;
			// 
			// VersionViewer
			// 
			this.Controls.Add(this.txtContent);
			this.Name = "VersionViewer";
			this.ResumeLayout(false);
		}

		public void ClearContent()
		{
			txtContent.Text = "";
		}

		public void LoadContent(string strName, byte[] bContent)
		{
			// One zero byte anywhere marks the content as binary; empty content holds none and
			// shows as empty text.
			if(Array.IndexOf(bContent, (byte)0) != -1)
				txtContent.Text = strName + ": binary content, " + bContent.Length + " bytes.";
			else
				txtContent.Text = System.Text.Encoding.UTF8.GetString(bContent);
		}
	}
}
