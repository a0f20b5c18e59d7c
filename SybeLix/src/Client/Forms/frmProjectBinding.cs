using System;
using System.Windows.Forms;

namespace SybeLix.Client.Forms
{
	/// <summary>
	/// Where a project lives locally and which schema chooses its files.
	/// </summary>
	public class frmProjectBinding : frmEntryDialog
	{
		private SybeLix.Client.FolderSelectTextbox fstLocalPath;
		private SybeLix.Client.SchemaComboBoxControl cboSchema;

		public frmProjectBinding(Settings s)
		{
			this.fstLocalPath = new SybeLix.Client.FolderSelectTextbox();
			this.cboSchema = new SybeLix.Client.SchemaComboBoxControl();
			this.fstLocalPath.Height = 22;
			this.cboSchema.Height = 22;
			this.Text = "Project binding";
			AddRow("Local folder:", this.fstLocalPath);
			AddRow("Schema:", this.cboSchema);
			this.cboSchema.LoadSchemas(s);
		}

		public string LocalPath
		{
			get { return fstLocalPath.Path; }
			set { fstLocalPath.Path = value; }
		}

		public int SchemaId
		{
			get { return cboSchema.SchemaId; }
			set { cboSchema.SchemaId = value; }
		}

		/// <summary>
		/// The chosen schema's filters, space delimited (such as "*.cs *.resx").
		/// </summary>
		public string Filters
		{
			get { return cboSchema.SelectedSchema == null ? "" : cboSchema.SelectedSchema.FilterString(); }
		}
	}
}
