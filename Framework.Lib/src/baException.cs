using System;
using System.Reflection;

namespace Framework.Lib
{
	/// <summary>
	/// Wraps an exception with the method it was caught in.
	/// </summary>
	public class baException : Exception
	{
		public baException(Exception ex, MethodBase method)
			: base(method.DeclaringType.FullName + "." + method.Name + ": " + ex.Message, ex)
		{
		}
	}
}
