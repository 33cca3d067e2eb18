/*
 * Holds a control's enabled flag, text and fore color for one transaction state.
 */
using System.Drawing;
using Framework.baInterfaces;

namespace Framework.Lib
{
	public class State : IState
	{
		/// <summary>
		/// Leaves Text null and ForeColor at its default.
		/// </summary>
		public State(bool enabled)
		{
			Enabled = enabled;
		}

		public State(bool enabled, string text, Color foreColor)
		{
			Enabled = enabled;
			Text = text;
			ForeColor = foreColor;
		}

		public bool Enabled {get; set;}
		public string Text {get; set;}
		public Color ForeColor {get; set;}
	}
}
