namespace Framework.baInterfaces
{
	/// <summary>
	/// The states a component goes through while its data is shown, added, modified or deleted.
	/// </summary>
	public enum TransactionStateKind
	{
		AddNoData,
		Modify,
		Delete,
		Checking,
		AddNewRow,
		AddEmptyData,
		DefData,
		Changing,
		Off,
		Unavailable
	}
}
