using System.Data;
using System.Windows.Forms;
using Framework.baInterfaces;

namespace Framework.UI.baController
{
	/// <summary>
	/// Does the data work of each transaction state on the rows of a form's CurrencyManager over a
	/// table of a DataSet: adds, keeps or drops the pending change.
	/// </summary>
	public class BindingManager : IBindingManager
	{
		private BindingManagerBase bindingManagerBase;
		private TransactionStateKind transactionState = TransactionStateKind.Off;

		public BindingManager(BindingManagerBase bindingManagerBase)
		{
			this.bindingManagerBase = bindingManagerBase;
		}

		private DataTable Table
		{
			get {return ((DataView)((CurrencyManager)bindingManagerBase).List).Table;}
		}

		/// <summary>
		/// Confirm (Changing) keeps the pending add, change or delete in the DataSet; a resting
		/// state after one of them is its cancel and drops it, with the bound controls refreshed.
		/// </summary>
		public TransactionStateKind TransactionState
		{
			get {return transactionState;}
			set
			{
				switch(value)
				{
					case TransactionStateKind.AddNoData:
						bindingManagerBase.AddNew();
						break;

					case TransactionStateKind.Modify:
					case TransactionStateKind.Delete:
						break;

					case TransactionStateKind.Changing:
						if(transactionState == TransactionStateKind.Delete)
							bindingManagerBase.RemoveAt(bindingManagerBase.Position);
						else bindingManagerBase.EndCurrentEdit();
						Table.DataSet.AcceptChanges();
						break;

					default:
						if
						(
							transactionState == TransactionStateKind.AddNoData
							||
							transactionState == TransactionStateKind.Modify
							||
							transactionState == TransactionStateKind.Delete
						)
						{
							bindingManagerBase.CancelCurrentEdit();
							Table.DataSet.RejectChanges();
							((CurrencyManager)bindingManagerBase).Refresh();
						}
						break;
				}
				transactionState = value;
			}
		}

		/// <summary>
		/// A row being added is not counted until it is confirmed.
		/// </summary>
		public bool IsEmpty
		{
			get {return Table.Rows.Count == 0;}
		}

		public TransactionStateKind DefaultTransactionState
		{
			get {return IsEmpty ? TransactionStateKind.Unavailable : TransactionStateKind.DefData;}
		}
	}
}
