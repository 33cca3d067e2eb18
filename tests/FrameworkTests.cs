/*
 * xUnit tests that press the bar's buttons on a shown form. They check the captions, colors and
 * enabled flags the buttons take, which rows a confirm keeps and a cancel drops, and which fields
 * a controller enables for each usage. Each test builds its form and its one-table DataSet through
 * Open and disposes the form at its end. Tests in the assembly run one at a time.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Framework.baInterfaces;
using Framework.Lib;
using Framework.UI.baController;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class FrameworkTests
	{
		// A shown form holding a bar over one table of a DataSet, and a text box bound to its Name.
		private Form form = new Form();
		/// <summary>
		/// xUnit makes a new instance for each test, so each test starts with an empty DataSet and
		/// a new bar.
		/// </summary>
		private DataSet data = new DataSet();
		private AddEditDelete bar = new AddEditDelete();
		private TextBox name = new TextBox();

		/// <summary>
		/// With no names the Items table is empty and the bar starts Unavailable; with one or more
		/// names it starts DefData.
		/// </summary>
		private void Open(params string[] names)
		{
			DataTable items = data.Tables.Add("Items");
			items.Columns.Add("Name");
			foreach(string n in names) items.Rows.Add(n);
			// The added rows then count as unchanged, so the RejectChanges run by a cancel leaves
			// them in place.
			data.AcceptChanges();
			form.Controls.Add(bar);
			form.Controls.Add(name);
			name.DataBindings.Add("Text", data, "Items.Name", true, DataSourceUpdateMode.OnPropertyChanged);
			form.Show();
			bar.BindingManager = new BindingManager(form.BindingContext[data, "Items"]);
			bar.TransactionState = bar.BindingManager.DefaultTransactionState;
		}

		/// <summary>
		/// The bar hands out baButtons, which derive from Button, so PerformClick raises the Click
		/// that the bar turns into its own event.
		/// </summary>
		internal static void Press(IButton button)
		{
			((Button)button).PerformClick();
		}

		[Fact]
		public void ButtonsFollowTheStateTable()
		{
			Open("Rome");
			Assert.Equal(TransactionStateKind.DefData, bar.TransactionState);
			Press(bar.EditButton);
			Assert.Equal(TransactionStateKind.Modify, bar.TransactionState);
			Assert.Equal("Cancel", bar.EditButton.Text);
			Assert.Equal("Add", bar.AddButton.Text);
			Assert.True(bar.ConfirmButton.Enabled);
			// The confirm button's color marks the pending kind: orange for a change, green for an
			// add and red for a delete.
			Assert.Equal(Color.Orange, bar.ConfirmButton.ForeColor);
			Assert.False(bar.AddButton.Enabled);
			Assert.False(bar.DeleteButton.Enabled);
			// A second press of Edit acts as its cancel and returns the bar to DefData.
			Press(bar.EditButton);
			Assert.Equal(TransactionStateKind.DefData, bar.TransactionState);
			Assert.Equal("Edit", bar.EditButton.Text);
			Assert.False(bar.ConfirmButton.Enabled);
			Press(bar.AddButton);
			Assert.Equal(TransactionStateKind.AddNoData, bar.TransactionState);
			Assert.Equal(Color.Green, bar.ConfirmButton.ForeColor);
			// This second Add press cancels the add, so Delete is pressed from DefData.
			Press(bar.AddButton);
			Press(bar.DeleteButton);
			Assert.Equal(TransactionStateKind.Delete, bar.TransactionState);
			Assert.Equal(Color.Red, bar.ConfirmButton.ForeColor);
			Assert.Equal("Confirm", bar.ConfirmButton.Text);
			form.Dispose();
		}

		[Fact]
		public void ConfirmKeepsAndCancelDropsTheChange()
		{
			Open("Rome");
			DataTable items = data.Tables["Items"];
			Press(bar.AddButton);
			// The box writes through on each property change, so the new row holds the name before
			// the confirm.
			name.Text = "Paris";
			// Confirming ends the edit and accepts the DataSet, so the added row stays as the
			// second row.
			Press(bar.ConfirmButton);
			Assert.Equal(2, items.Rows.Count);
			Assert.Equal("Paris", items.Rows[1]["Name"]);
			Press(bar.EditButton);
			name.Text = "Lyon";
			// Cancelling runs CancelCurrentEdit and RejectChanges and then refreshes, so both the
			// row and the box show Paris again.
			Press(bar.EditButton);
			Assert.Equal("Paris", items.Rows[1]["Name"]);
			Assert.Equal("Paris", name.Text);
			// Delete works on the current row, and Rome remaining shows that Paris was still
			// current.
			Press(bar.DeleteButton);
			Press(bar.ConfirmButton);
			Assert.Equal(1, items.Rows.Count);
			Assert.Equal("Rome", items.Rows[0]["Name"]);
			form.Dispose();
		}

		[Fact]
		public void CancelAfterTheFirstRowReturnsToTheDefaultState()
		{
			Open();
			Assert.Equal(TransactionStateKind.Unavailable, bar.TransactionState);
			Press(bar.AddButton);
			// The second Add press cancels and returns to the default state, which is still
			// Unavailable because the dropped row was never counted.
			Press(bar.AddButton);
			Assert.Equal(TransactionStateKind.Unavailable, bar.TransactionState);
			Press(bar.AddButton);
			name.Text = "Rome";
			Press(bar.ConfirmButton);
			// After a confirm the bar rests in Changing, not in DefData.
			Assert.Equal(TransactionStateKind.Changing, bar.TransactionState);
			Press(bar.AddButton);
			// Cancelling this add returns to DefData, because the table now holds the confirmed
			// row.
			Press(bar.AddButton);
			Assert.Equal(TransactionStateKind.DefData, bar.TransactionState);
			Assert.Equal(1, data.Tables["Items"].Rows.Count);
			form.Dispose();
		}

		[Fact]
		public void FieldsAreEnabledByTheirUsage()
		{
			baTextBox key = new baTextBox(), follower = new baTextBox();
			TransactionStateCtrl keyCtrl
				= TransactionStateCtrl.GetTransactionStateCtrl(key, ComponentUsage.ActivateOnKeyState);
			TransactionStateCtrl followCtrl
				= TransactionStateCtrl.GetTransactionStateCtrl(follower, ComponentUsage.Follow);
			// For each state, a key field is enabled only in Checking, AddEmptyData, DefData and
			// Changing, and a following field only in AddNoData and Modify.
			foreach(TransactionStateKind tstate in System.Enum.GetValues(typeof(TransactionStateKind)))
			{
				keyCtrl.SetTransactionStateState(tstate);
				followCtrl.SetTransactionStateState(tstate);
				Assert.Equal(
					tstate == TransactionStateKind.Checking || tstate == TransactionStateKind.AddEmptyData
					|| tstate == TransactionStateKind.DefData || tstate == TransactionStateKind.Changing,
					key.Enabled);
				Assert.Equal(
					tstate == TransactionStateKind.AddNoData || tstate == TransactionStateKind.Modify,
					follower.Enabled);
			}
			// None gives no controller. A plain TextBox, which is not IState, makes the calls
			// throw a baException whose message names the failing method.
			Assert.Null(TransactionStateCtrl.GetTransactionStateCtrl(key, ComponentUsage.None));
			baException ex = Assert.Throws<baException>(() =>
				TransactionStateCtrl.GetTransactionStateCtrl(new TextBox(), ComponentUsage.Follow)
					.SetTransactionStateState(TransactionStateKind.Modify));
			Assert.Contains("TransactionStateCtrl.SetTransactionStateState", ex.Message);
		}
	}
}
