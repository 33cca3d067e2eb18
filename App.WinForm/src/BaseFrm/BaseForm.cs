namespace App.WinForm.BaseFrm
{
  using System;
  using System.Collections;
  using System.Data;
  using System.IO;
  using System.Windows.Forms;
  using Framework.baInterfaces;
  using Framework.UI.baController;

  /// <summary>
  /// What the relational forms share: each reads its own copy of Geo.xml, and its fields follow
  /// the transaction state of its add, edit, delete and confirm bar.
  /// </summary>
  public class BaseForm : System.Windows.Forms.Form
  {
    protected DataSet geo = new DataSet();
    protected AddEditDelete addEditDelete = new AddEditDelete();
    private ArrayList fieldCtrls = new ArrayList();

    public BaseForm()
    {
      geo.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Geo.xml"));
      // The rows read count as the data at rest, so a cancel keeps them.
      geo.AcceptChanges();
      addEditDelete.TransactionStateChanged += new AddEditDelEventHandler(addEditDelete_TransactionStateChanged);
    }

    /// <summary>
    /// Binds a field's property to a column, so that what is typed reaches the row at once.
    /// </summary>
    protected void Bind(Control field, string propertyName, string dataMember)
    {
      field.DataBindings.Add(propertyName, geo, dataMember, true, DataSourceUpdateMode.OnPropertyChanged);
    }

    protected void Manage(object field, ComponentUsage usage)
    {
      fieldCtrls.Add(TransactionStateCtrl.GetTransactionStateCtrl(field, usage));
    }

    /// <summary>
    /// Hands the bar the rows of the table being edited and starts it in their resting state.
    /// </summary>
    protected void Start(string tableName)
    {
      addEditDelete.BindingManager = new BindingManager(BindingContext[geo, tableName]);
      addEditDelete.TransactionState = addEditDelete.BindingManager.DefaultTransactionState;
    }

    private void addEditDelete_TransactionStateChanged(object sender, AddEditDelEventArgs e)
    {
      foreach(TransactionStateCtrl ctrl in fieldCtrls)
        ctrl.SetTransactionStateState(e.TransactionState);
    }
  }
}
