/*
 * A button whose enabled flag, text and fore color a state sets.
 */
namespace Framework.baInterfaces
{
	public interface IButton : IState
	{
	}
}
