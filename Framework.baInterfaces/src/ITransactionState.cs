/*
 * Anything that carries a transaction state that can be read and set.
 */
namespace Framework.baInterfaces
{
	public interface ITransactionState
	{
		TransactionStateKind TransactionState{get;set;}
	}
}
