/*
 * Tests the program as a user runs it. MainFrm is shown and an item of its first menu is pressed,
 * which opens a relational form as an MDI child. The test then drives that form's bar, fields and
 * DataSet. The expected names and counts are those of the rows the form read from Geo.xml.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using App.WinForm;
using App.WinForm.BaseFrm;
using Framework.UI.baController;
using Xunit;

namespace Tests
{
	// The program as a user starts it: MainFrm shown, its Relational Forms menu pressed.
	public class ProgramTests
	{
		private MainFrm main = new MainFrm();

		/// <summary>
		/// Item 0 opens a MasterDetailForm and item 1 a LookupForm, and the child just opened is
		/// the last one in MdiChildren.
		/// </summary>
		private Form Open(int menuItem)
		{
			main.Show();
			main.Menu.MenuItems[0].MenuItems[menuItem].PerformClick();
			return main.MdiChildren.Last();
		}

		/// <summary>
		/// Returns the first direct child of type T and throws if there is none. Both grids of a
		/// form are bound to the same DataSet.
		/// </summary>
		private static T Find<T>(Form form)
		{
			return form.Controls.OfType<T>().First();
		}

		[Fact]
		public void MasterDetailOpensAsANewChildOnEachPress()
		{
			Form first = Open(0);
			Form second = Open(0);
			Assert.IsType<MasterDetailForm>(first);
			Assert.IsType<MasterDetailForm>(second);
			// Each press builds a new child with its own copy of the data.
			Assert.NotSame(first, second);
			Assert.Same(main, second.MdiParent);
			main.Dispose();
		}

		[Fact]
		public void MasterDetailKeepsConfirmedAndDropsCancelledChanges()
		{
			Form form = Open(0);
			AddEditDelete bar = Find<AddEditDelete>(form);
			TextBox name = Find<TextBox>(form);
			DataSet geo = (DataSet)Find<DataGridView>(form).DataSource;
			DataTable countries = geo.Tables["Countries"];
			FrameworkTests.Press(bar.EditButton);
			name.Text = "Italia";
			// Pressing Edit again cancels, so row 0 keeps its name Italy from Geo.xml.
			FrameworkTests.Press(bar.EditButton);
			Assert.Equal("Italy", countries.Rows[0]["Name"]);
			Assert.Equal("Italy", name.Text);
			FrameworkTests.Press(bar.EditButton);
			name.Text = "Italia";
			FrameworkTests.Press(bar.ConfirmButton);
			Assert.Equal("Italia", countries.Rows[0]["Name"]);
			FrameworkTests.Press(bar.AddButton);
			name.Text = "Portugal";
			FrameworkTests.Press(bar.ConfirmButton);
			Assert.Equal("Portugal", countries.Rows[3]["Name"]);
			// Moving the position to the second country makes it the row that the delete removes.
			form.BindingContext[geo, "Countries"].Position = 1;
			FrameworkTests.Press(bar.DeleteButton);
			FrameworkTests.Press(bar.ConfirmButton);
			Assert.Equal(new object[] {"Italia", "Spain", "Portugal"}, countries.Rows.Cast<DataRow>().Select(r => r["Name"]));
			// The asserts expect the deleted country's cities to go with it, leaving four cities.
			Assert.Empty(geo.Tables["Cities"].Select("CountryId = 2"));
			Assert.Equal(4, geo.Tables["Cities"].Rows.Count);
			main.Dispose();
		}

		[Fact]
		public void LookupSetsTheCountryPickedByName()
		{
			Form form = Open(1);
			Assert.IsType<LookupForm>(form);
			Assert.Same(main, form.MdiParent);
			AddEditDelete bar = Find<AddEditDelete>(form);
			ComboBox country = Find<ComboBox>(form);
			DataTable cities = ((DataSet)Find<DataGridView>(form).DataSource).Tables["Cities"];
			FrameworkTests.Press(bar.EditButton);
			// Index 2 picks the third country by position, and the binding writes that country's
			// Id to the city's CountryId.
			country.SelectedIndex = 2;
			FrameworkTests.Press(bar.ConfirmButton);
			Assert.Equal("Spain", country.Text);
			Assert.Equal(((DataRowView)country.SelectedItem)["Id"], cities.Rows[0]["CountryId"]);
			FrameworkTests.Press(bar.AddButton);
			Find<TextBox>(form).Text = "Nice";
			country.SelectedIndex = 1;
			FrameworkTests.Press(bar.ConfirmButton);
			Assert.Equal(7, cities.Rows.Count);
			// The row's values after its first column: the CountryId picked at index 1, then the
			// name.
			Assert.Equal(new object[] {2, "Nice"}, cities.Rows[6].ItemArray.Skip(1));
			FrameworkTests.Press(bar.AddButton);
			FrameworkTests.Press(bar.AddButton);
			// Cancelling the add leaves the CurrencyManager with the seven confirmed rows and no
			// pending row.
			Assert.Equal(7, form.BindingContext[cities.DataSet, "Cities"].Count);
			main.Dispose();
		}
	}
}
