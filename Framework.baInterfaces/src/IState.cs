using System.Drawing;

namespace Framework.baInterfaces
{
	/// <summary>
	/// What a control shows in one transaction state.
	/// </summary>
	public interface IState
	{
		bool Enabled{get;set;}
		string Text{get;set;}
		Color ForeColor{get;set;}
	}
}
