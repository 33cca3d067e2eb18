using System;
using System.Collections.Generic;
using Framework.baInterfaces;

namespace Framework.Lib
{
	/// <summary>
	/// A table of one state per transaction state and control; a pair never set cannot be read.
	/// </summary>
	public class StateMachine
	{
		private Dictionary<Tuple<TransactionStateKind, object>, object> states
			= new Dictionary<Tuple<TransactionStateKind, object>, object>();

		public object this[TransactionStateKind tstate, object obj]
		{
			get {return states[Tuple.Create(tstate, obj)];}
			set {states[Tuple.Create(tstate, obj)] = value;}
		}
	}
}
