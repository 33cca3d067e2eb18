namespace Framework.baInterfaces
{
	/// <summary>
	/// How a form control follows the transaction state; None has no table.
	/// </summary>
	public enum ComponentUsage
	{
		None,
		ActivateOnKeyState,
		Follow
	}
}
