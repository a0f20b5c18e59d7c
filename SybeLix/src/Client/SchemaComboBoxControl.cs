/*
 * A drop-down list of schemas filled from Settings. It exposes the selection either as a Schema or
 * by its Id. LoadSchemas must be called before SchemaId or SelectedSchema can select anything.
 */
using System;
using System.Windows.Forms;

namespace SybeLix.Client
{
  /// <summary>
  /// Summary description for SchemaComboBoxControl.
  /// </summary>
  public class SchemaComboBoxControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.ComboBox cboSchema;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public SchemaComboBoxControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }


    private void InitializeComponent()
    {
      this.cboSchema = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // cboSchema
      // 
      this.cboSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.cboSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboSchema.Location = new System.Drawing.Point(0, 0);
      this.cboSchema.Name = "cboSchema";
      this.cboSchema.Size = new System.Drawing.Size(184, 21);
      this.cboSchema.TabIndex = 1;
      // 
      // SchemaComboBoxControl
      // 
      this.Controls.Add(this.cboSchema);
      this.Name = "SchemaComboBoxControl";
      this.Size = new System.Drawing.Size(184, 21);
      this.Load += new System.EventHandler(this.SchemaComboBoxControl_Load);
      this.ResumeLayout(false);

    }


    public void LoadSchemas(Settings s)
    {
      // The list is rebuilt from scratch on each call, and the first schema is preselected when
      // there is any.
      cboSchema.Items.Clear();
      Schema[] a = s.GetSchemas();
      foreach (Schema schm in a)
      {
        cboSchema.Items.Add(schm);
      }
      if (cboSchema.Items.Count > 0) cboSchema.SelectedIndex = 0;
    }
    private void SchemaComboBoxControl_Load(object sender, System.EventArgs e)
    {
    
    }
    public int SchemaId
    {
      get
      {
        // -1 stands for no selection.
        if (SelectedSchema == null) return -1;
        return SelectedSchema.Id;
      }
      set
      {
        // Selects the first item whose Id equals value. Setting an Id that no item has leaves no
        // item selected.
        foreach (Schema schma in cboSchema.Items)
        {
          if (schma.Id == value)
          {
            cboSchema.SelectedItem = schma;
            return;
          }
          cboSchema.SelectedItem = null;
        }
      }
    }

    public Schema SelectedSchema
    {
      get { return (Schema) cboSchema.SelectedItem; }
      set 
      {
        if (value == null)
        {
          // A null schema is routed through SchemaId with -1.
          SchemaId = -1;
          return;
        }
        SchemaId = value.Id;
      }
    }
  }
}
