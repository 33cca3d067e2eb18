namespace Framework.UI.baResources
{
	public class Defaults
	{
		/// <summary>
		/// The base name of the captions of the add, edit, delete and confirm buttons.
		/// </summary>
		public static string AddEditDelete()
		{
			return "Framework.UI.baResources.AddEditDelete";
		}
	}
}
