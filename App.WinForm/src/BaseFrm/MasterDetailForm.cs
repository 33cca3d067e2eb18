namespace App.WinForm.BaseFrm
{
  using System.Drawing;
  using System.Windows.Forms;
  using Framework.baInterfaces;
  using Framework.UI.baController;

  /// <summary>
  /// The countries, the current country's name, and its cities through the relation.
  /// </summary>
  public class MasterDetailForm : BaseForm
  {
    private baDataGridView countriesGrd;
    private System.Windows.Forms.Label nameLbl;
    private baTextBox nameTxt;
    private baDataGridView citiesGrd;

    public MasterDetailForm()
    {
      InitializeComponent();
      Manage(countriesGrd, ComponentUsage.ActivateOnKeyState);
      Manage(nameTxt, ComponentUsage.Follow);
      Manage(citiesGrd, ComponentUsage.Follow);
      Start("Countries");
    }

    private void InitializeComponent()
    {
      this.countriesGrd = new baDataGridView();
      this.nameLbl = new System.Windows.Forms.Label();
      this.nameTxt = new baTextBox();
      this.citiesGrd = new baDataGridView();
      // 
      // countriesGrd: moves between the countries, at rest only
      // 
      this.countriesGrd.DataSource = geo;
      this.countriesGrd.DataMember = "Countries";
      this.countriesGrd.ReadOnly = true;
      this.countriesGrd.AllowUserToAddRows = false;
      this.countriesGrd.Location = new System.Drawing.Point(8, 8);
      this.countriesGrd.Size = new System.Drawing.Size(260, 250);
      // 
      // nameTxt
      // 
      this.nameLbl.Text = "Name";
      this.nameLbl.Location = new System.Drawing.Point(280, 11);
      this.nameLbl.Size = new System.Drawing.Size(50, 20);
      this.nameTxt.Location = new System.Drawing.Point(330, 8);
      this.nameTxt.Size = new System.Drawing.Size(200, 20);
      Bind(this.nameTxt, "Text", "Countries.Name");
      // 
      // citiesGrd: the current country's cities; Mono's grid fails on an empty detail list that
      // offers a new row, so rows are changed or deleted here, not added
      // 
      this.citiesGrd.DataSource = geo;
      this.citiesGrd.DataMember = "Countries.CountriesCities";
      this.citiesGrd.AllowUserToAddRows = false;
      this.citiesGrd.Location = new System.Drawing.Point(280, 38);
      this.citiesGrd.Size = new System.Drawing.Size(340, 220);
      // 
      // addEditDelete
      // 
      this.addEditDelete.Location = new System.Drawing.Point(8, 268);
      // 
      // MasterDetailForm
      // 
      this.ClientSize = new System.Drawing.Size(630, 300);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.countriesGrd, this.nameLbl, this.nameTxt, this.citiesGrd, this.addEditDelete});
      this.Text = "Master/Detail";
    }
  }
}
