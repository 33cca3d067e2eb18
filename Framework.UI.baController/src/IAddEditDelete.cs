/*
 * The contract a host control meets so AddEditDelCtrl can drive it: four buttons that serve as
 * table keys, the current and previous transaction state, a binding manager to notify, and events
 * for each click and for state changes.
 */
using System.Drawing;
using Framework.baInterfaces;

namespace Framework.UI.baController
{
	public interface IAddEditDelete
	{
		IBindingManager BindingManager{get;set;}
		object Controller{get;}
		System.Drawing.Point Location{get;set;}
		TransactionStateKind TransactionState{get;set;}
		TransactionStateKind OldTransactionState{get;set;}

		IButton AddButton{get;}
		IButton EditButton{get;}
		IButton DeleteButton{get;}
		IButton ConfirmButton{get;}

		event AddEditDelEventHandler AddClick;
		event AddEditDelEventHandler EditClick;
		event AddEditDelEventHandler DeleteClick;
		event AddEditDelEventHandler ConfirmClick;
		event AddEditDelEventHandler TransactionStateChanged;
	}

	/// <summary>
	/// The signature shared by all five events above.
	/// </summary>
	public delegate void AddEditDelEventHandler(object sender, AddEditDelEventArgs e);
}
