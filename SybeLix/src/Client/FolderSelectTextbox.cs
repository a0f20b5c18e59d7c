/*
 * A folder picker that pairs a text box with a "..." button. The button opens a folder browser
 * seeded with the current text and writes the chosen folder back into the box. Every change to the
 * text, whether typed or picked, raises OnFolderChanged. Path normalises the text so it always
 * ends in a backslash.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace SybeLix.Client
{
  /// <summary>
  /// Summary description for FolderSelectTextbox.
  /// </summary>
  public class FolderSelectTextbox : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.TextBox txtPath;
    private System.Windows.Forms.Button btnSelectFolder;
    private System.Windows.Forms.FolderBrowserDialog FolderBrowser;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public FolderSelectTextbox()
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
      this.txtPath = new System.Windows.Forms.TextBox();
      this.btnSelectFolder = new System.Windows.Forms.Button();
      this.FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
      this.SuspendLayout();
      // 
      // txtPath
      // 
      this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPath.Location = new System.Drawing.Point(0, 0);
      this.txtPath.Name = "txtPath";
      this.txtPath.Size = new System.Drawing.Size(136, 20);
      this.txtPath.TabIndex = 0;
      this.txtPath.Text = "";
      this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
      // 
      // btnSelectFolder
      // 
      this.btnSelectFolder.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.btnSelectFolder.Location = new System.Drawing.Point(136, 0);
      this.btnSelectFolder.Name = "btnSelectFolder";
      this.btnSelectFolder.Size = new System.Drawing.Size(24, 20);
      this.btnSelectFolder.TabIndex = 1;
      this.btnSelectFolder.Text = "...";
      this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
      // 
      // FolderBrowser
      // 
      this.FolderBrowser.Description = "Select Folder";
      // 
      // FolderSelectTextbox
      // 
      this.Controls.Add(this.btnSelectFolder);
      this.Controls.Add(this.txtPath);
      this.Name = "FolderSelectTextbox";
      this.Size = new System.Drawing.Size(160, 20);
      this.ResumeLayout(false);

    }

    private void btnSelectFolder_Click(object sender, System.EventArgs e)
    {
      // Seeding the dialog with the typed text lets it open at the folder already entered.
      FolderBrowser.SelectedPath = txtPath.Text;
      if (FolderBrowser.ShowDialog() == DialogResult.OK)
      {
        // Going through Path changes the text box, so TextChanged fires and subscribers are
        // notified without a separate call.
        Path = FolderBrowser.SelectedPath;
      }
    }

    public delegate void FolderChanged();
    private FolderChanged m_FolderChanged;
    public event FolderChanged OnFolderChanged
    {
      add { m_FolderChanged += value; }
      remove { m_FolderChanged -= value; }
    }
    /// <summary>
    /// Fires on every keystroke as well as on dialog picks, so listeners may see partial paths.
    /// </summary>
    private void txtPath_TextChanged(object sender, System.EventArgs e)
    {
      if (m_FolderChanged != null)
        m_FolderChanged();
    }

    public string Path
    {
      get
      {
        // An empty box yields "C:\\". Otherwise a trailing backslash is added if missing, so
        // "D:\\data" becomes "D:\\data\\" and "D:\\data\\" is returned as is.
        if (txtPath.Text == "") return "C:\\";
        if (txtPath.Text[txtPath.Text.Length - 1] == '\\') return txtPath.Text;
        return txtPath.Text + "\\";
      }
      set
      {
        txtPath.Text = value;
      }
    }

    public bool ValidPath
    {
      // The colon check rejects relative paths such as "data\\" even when such a folder exists
      // under the working directory.
      get {return System.IO.Directory.Exists(this.Path) && (this.Path.IndexOf(':') != -1 ); }
    }
  }
}
