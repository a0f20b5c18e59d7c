/*
 * Wraps a date-time picker in one row of the entry dialog and exposes that row's label as Label.
 */
using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Asks for a date and time; Timestamp gives it in the database's yyyyMMddHHmmss form.
	/// </summary>
	public class frmSelectDateTime : frmEntryDialog
	{
		private System.Windows.Forms.DateTimePicker dtpValue;
		private System.Windows.Forms.Label lblValue;

		public frmSelectDateTime()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dtpValue = new System.Windows.Forms.DateTimePicker();
			this.dtpValue.CustomFormat = "MM/dd/yyyy hh:mm:ss tt";
			this.dtpValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpValue.Name = "dtpValue";
			this.lblValue = AddRow("", this.dtpValue);
		}

		public string Label
		{
			get { return lblValue.Text; }
			set { lblValue.Text = value; }
		}

		public DateTime Value
		{
			get { return dtpValue.Value; }
			set { dtpValue.Value = value; }
		}

		public string Timestamp
		{
			// This uses the 24-hour HH, while the picker shows 12-hour hh with AM/PM, so a picker
			// showing 03:05:09 PM ends in 150509.
			get { return Value.ToString("yyyyMMddHHmmss"); }
		}
	}
}
