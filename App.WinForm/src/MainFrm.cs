/*
 * Hosts a maximized MDI container window that opens child forms from its "Relational Forms" menu.
 * Each menu click (F2 or F3) creates a new form from the BaseFrm namespace, sets this window as
 * its MDI parent and shows it.
 */
namespace App.WinForm
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Summary description for MainFrm.
  /// </summary>
  public class MainFrm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.MainMenu mainMnu;
    private System.Windows.Forms.MenuItem BaseItm;
    private System.Windows.Forms.MenuItem GeoItm;
    private System.Windows.Forms.MenuItem LookupItm;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public MainFrm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The components container is disposed only on explicit disposal, not from the finalizer
      // path.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mainMnu = new System.Windows.Forms.MainMenu(this.components);
      this.BaseItm = new System.Windows.Forms.MenuItem();
      this.GeoItm = new System.Windows.Forms.MenuItem();
      this.LookupItm = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // mainMnu
      // 
      this.mainMnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.BaseItm});
      this.mainMnu.RightToLeft = System.Windows.Forms.RightToLeft.No;
      // 
      // BaseItm
      // 
      this.BaseItm.Index = 0;
      this.BaseItm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.GeoItm,
                                                                            this.LookupItm});
      this.BaseItm.Text = "Relational Forms";
      // 
      // GeoItm
      // 
      this.GeoItm.Index = 0;
      this.GeoItm.Shortcut = System.Windows.Forms.Shortcut.F2;
      this.GeoItm.Text = "Master/Detail";
      this.GeoItm.Click += new System.EventHandler(this.GeoItm_Click);
      // 
      // LookupItm
      // 
      this.LookupItm.Index = 1;
      this.LookupItm.Shortcut = System.Windows.Forms.Shortcut.F3;
      this.LookupItm.Text = "Lookup";
      this.LookupItm.Click += new System.EventHandler(this.LookupItm_Click);
      // 
      // MainFrm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(795, 544);
      this.IsMdiContainer = true;
      this.Menu = this.mainMnu;
      this.Name = "MainFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Prototype";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() 
    {
			// Application.Run blocks until this window closes, so closing it ends the program.
			System.Windows.Forms.Application.Run(new MainFrm());    
    }

    private void GeoItm_Click(object sender, System.EventArgs e)
    {
      // A new form is made on every click, so pressing F2 again opens another child rather than
      // reactivating the existing one.
      BaseFrm.MasterDetailForm f = new App.WinForm.BaseFrm.MasterDetailForm();
      // Setting MdiParent before Show makes the child open inside this container's client area
      // instead of as a separate top-level window.
      f.MdiParent = this;
      f.Show();
    }

    private void LookupItm_Click(object sender, System.EventArgs e)
    {
      // Same pattern as GeoItm_Click, bound to F3.
      BaseFrm.LookupForm f = new App.WinForm.BaseFrm.LookupForm();
      f.MdiParent = this;
      f.Show();
    }
  }
}
