/*
 * Shows the cities in a read-only grid and edits the current city's name and country with the bar
 * from BaseForm. The grid is managed by key state, and the two fields follow the bar.
 */
namespace App.WinForm.BaseFrm
{
  using System.Drawing;
  using System.Windows.Forms;
  using Framework.baInterfaces;
  using Framework.UI.baController;

  /// <summary>
  /// The cities, the current city's name, and its country picked by name from the countries.
  /// </summary>
  public class LookupForm : BaseForm
  {
    private baDataGridView citiesGrd;
    private System.Windows.Forms.Label nameLbl;
    private baTextBox nameTxt;
    private System.Windows.Forms.Label countryLbl;
    private baComboBox countryCbo;

    public LookupForm()
    {
      InitializeComponent();
      Manage(citiesGrd, ComponentUsage.ActivateOnKeyState);
      Manage(nameTxt, ComponentUsage.Follow);
      Manage(countryCbo, ComponentUsage.Follow);
      // Start comes after Manage, because it fires the first state change that the managed fields
      // must receive.
      Start("Cities");
    }

    private void InitializeComponent()
    {
      this.citiesGrd = new baDataGridView();
      this.nameLbl = new System.Windows.Forms.Label();
      this.nameTxt = new baTextBox();
      this.countryLbl = new System.Windows.Forms.Label();
      this.countryCbo = new baComboBox();
      // 
      // citiesGrd: moves between the cities, at rest only
      // 
      this.citiesGrd.DataSource = geo;
      this.citiesGrd.DataMember = "Cities";
      this.citiesGrd.ReadOnly = true;
      this.citiesGrd.AllowUserToAddRows = false;
      this.citiesGrd.Location = new System.Drawing.Point(8, 8);
      this.citiesGrd.Size = new System.Drawing.Size(360, 250);
      // 
      // nameTxt
      // 
      this.nameLbl.Text = "Name";
      this.nameLbl.Location = new System.Drawing.Point(380, 11);
      this.nameLbl.Size = new System.Drawing.Size(60, 20);
      this.nameTxt.Location = new System.Drawing.Point(440, 8);
      this.nameTxt.Size = new System.Drawing.Size(180, 20);
      Bind(this.nameTxt, "Text", "Cities.Name");
      // 
      // countryCbo: shows the countries by name and keeps the Id in Cities.CountryId
      // 
      this.countryLbl.Text = "Country";
      this.countryLbl.Location = new System.Drawing.Point(380, 41);
      this.countryLbl.Size = new System.Drawing.Size(60, 20);
      this.countryCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.countryCbo.DataSource = geo.Tables["Countries"];
      this.countryCbo.DisplayMember = "Name";
      this.countryCbo.ValueMember = "Id";
      this.countryCbo.Location = new System.Drawing.Point(440, 38);
      this.countryCbo.Size = new System.Drawing.Size(180, 21);
      Bind(this.countryCbo, "SelectedValue", "Cities.CountryId");
      // 
      // addEditDelete
      // 
      this.addEditDelete.Location = new System.Drawing.Point(8, 268);
      // 
      // LookupForm
      // 
      this.ClientSize = new System.Drawing.Size(630, 300);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
        this.citiesGrd, this.nameLbl, this.nameTxt, this.countryLbl, this.countryCbo, this.addEditDelete});
      this.Text = "Lookup";
    }
  }
}
