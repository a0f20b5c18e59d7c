/*
 * Adds description and filter rows to the entry dialog. Its properties read and write those text
 * boxes directly.
 */
using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// One entry of a schema: its description and its file filter (such as *.cs).
	/// </summary>
	public class frmSchemaEntry : frmEntryDialog
	{
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtFilter;

		public frmSchemaEntry()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each AddRow call places its row below the earlier ones and moves the buttons down.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.Text = "Schema entry";
			AddRow("Description:", this.txtDescription);
			AddRow("Filter:", this.txtFilter);
		}

		public string Description
		{
			get { return txtDescription.Text; }
			set { txtDescription.Text = value; }
		}

		public string Filter
		{
			get { return txtFilter.Text; }
			set { txtFilter.Text = value; }
		}
	}
}
