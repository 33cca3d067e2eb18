namespace Framework.baInterfaces
{
	/// <summary>
	/// Does the data work of each transaction state set on it.
	/// </summary>
	public interface IBindingManager : ITransactionState
	{
		bool IsEmpty{get;}
		/// <summary>
		/// The resting state that fits the data now held.
		/// </summary>
		TransactionStateKind DefaultTransactionState{get;}
	}
}
