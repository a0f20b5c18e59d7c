using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// A family of related files: its description and its primary extension (such as .cs).
	/// </summary>
	public class frmFamily : frmEntryDialog
	{
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtExtension;

		public frmFamily() : this("Family", "Primary extension:")
		{
		}

		protected frmFamily(string strCaption, string strExtensionLabel)
		{
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtExtension = new System.Windows.Forms.TextBox();
			this.Text = strCaption;
			AddRow("Description:", this.txtDescription);
			AddRow(strExtensionLabel, this.txtExtension);
		}

		public string Description
		{
			get { return txtDescription.Text; }
			set { txtDescription.Text = value; }
		}

		public string Extension
		{
			get { return txtExtension.Text; }
			set { txtExtension.Text = value; }
		}
	}

	/// <summary>
	/// One entry of a family: its description and the extension of the related file.
	/// </summary>
	public class frmFamilyEntry : frmFamily
	{
		public frmFamilyEntry() : base("Family entry", "Extension:")
		{
		}
	}
}
