using System.Drawing;
using System.Windows.Forms;
using Framework.baInterfaces;

namespace Framework.UI.baController
{
	/// <summary>
	/// A bar of add, edit, delete and confirm buttons that its own AddEditDelCtrl keeps in step
	/// with the transaction state.
	/// </summary>
	public class AddEditDelete : UserControl, IAddEditDelete
	{
		private baButton addButton = new baButton();
		private baButton editButton = new baButton();
		private baButton deleteButton = new baButton();
		private baButton confirmButton = new baButton();
		private TransactionStateKind transactionState;
		private AddEditDelCtrl controller;

		public event AddEditDelEventHandler AddClick;
		public event AddEditDelEventHandler EditClick;
		public event AddEditDelEventHandler DeleteClick;
		public event AddEditDelEventHandler ConfirmClick;
		public event AddEditDelEventHandler TransactionStateChanged;

		/// <summary>
		/// The controller is created last, once the buttons it paints exist.
		/// </summary>
		public AddEditDelete()
		{
			baButton[] buttons = {addButton, editButton, deleteButton, confirmButton};
			for(int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Location = new Point(i * 80, 0);
				Controls.Add(buttons[i]);
			}
			Size = new Size(buttons.Length * 80, 23);
			addButton.Click += delegate {Raise(AddClick);};
			editButton.Click += delegate {Raise(EditClick);};
			deleteButton.Click += delegate {Raise(DeleteClick);};
			confirmButton.Click += delegate {Raise(ConfirmClick);};
			controller = new AddEditDelCtrl(this, TransactionStateKind.Off);
		}

		private void Raise(AddEditDelEventHandler handler)
		{
			if(handler != null) handler(this, new AddEditDelEventArgs(TransactionState));
		}

		public IBindingManager BindingManager {get; set;}
		public TransactionStateKind OldTransactionState {get; set;}

		public object Controller
		{
			get {return controller;}
		}

		/// <summary>
		/// Raises TransactionStateChanged only when the value changes, as its handler sets it again.
		/// </summary>
		public TransactionStateKind TransactionState
		{
			get {return transactionState;}
			set
			{
				if(transactionState == value) return;
				transactionState = value;
				Raise(TransactionStateChanged);
			}
		}

		public IButton AddButton
		{
			get {return addButton;}
		}

		public IButton EditButton
		{
			get {return editButton;}
		}

		public IButton DeleteButton
		{
			get {return deleteButton;}
		}

		public IButton ConfirmButton
		{
			get {return confirmButton;}
		}
	}
}
