/*
 * Puts one text box in a row of the entry dialog, with Label and Value exposing the row's label
 * and its text.
 */
using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Asks for one line of text; with ForceEntry, OK needs a value that is not empty.
	/// </summary>
	public class frmSimpleTextEntry : frmEntryDialog
	{
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label lblValue;
		private bool m_bForceEntry = false;

		public frmSimpleTextEntry()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtValue = new System.Windows.Forms.TextBox();
			this.txtValue.Name = "txtValue";
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			this.lblValue = AddRow("", this.txtValue);
		}

		private void txtValue_TextChanged(object sender, EventArgs e)
		{
			// OK is disabled only when entry is forced and the box is empty.
			btnOk.Enabled = !m_bForceEntry || txtValue.Text != "";
		}

		public string Label
		{
			get { return lblValue.Text; }
			set { lblValue.Text = value; }
		}

		public string Value
		{
			get { return txtValue.Text; }
			set { txtValue.Text = value; }
		}

		public bool ForceEntry
		{
			get { return m_bForceEntry; }
			set
			{
				m_bForceEntry = value;
				// Rechecks the OK button at once, because changing ForceEntry alone raises no
				// TextChanged.
				txtValue_TextChanged(this, EventArgs.Empty);
			}
		}
	}
}
