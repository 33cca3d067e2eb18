/*
 * Event data holding one TransactionStateKind that handlers may overwrite; this is how
 * AddEditDelCtrl hands the state a click produced back to the component.
 */
using System;

using Framework.baInterfaces;

namespace Framework.UI.baController
{
	public class AddEditDelEventArgs : EventArgs
	{
		private TransactionStateKind transactionState;


		public AddEditDelEventArgs() {}

		public AddEditDelEventArgs(TransactionStateKind transactionState)
		{
			this.transactionState = transactionState;
		}

		public TransactionStateKind TransactionState
		{
			get {return transactionState;}
			set {transactionState = value;}
		}

	}
}
