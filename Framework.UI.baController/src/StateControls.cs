using System.Windows.Forms;
using Framework.baInterfaces;

namespace Framework.UI.baController
{
	// Form controls whose Text, Enabled and ForeColor a state table sets.

	public class baButton : Button, IButton
	{
	}

	public class baTextBox : TextBox, IState
	{
	}

	public class baComboBox : ComboBox, IState
	{
	}

	public class baDataGridView : DataGridView, IState
	{
	}
}
