/*
 * Enables or disables one object according to the transaction state, using a state machine that
 * holds only an enabled flag per state. The static factory picks the table from the ComponentUsage
 * value and returns null for any other usage, so callers must check the result.
 * SetTransactionStateState then looks up the flag for a state and writes it to the object through
 * IState.
 */
using System;
using Framework.Lib;
using Framework.baInterfaces;

namespace Framework.UI.baController
{
	/// <summary>
	/// Rappresenta gli stati di un generico oggetto
	/// </summary>
	public class TransactionStateCtrl
	{
		private object objectToBeManaged;
		private StateMachine stMachine=null;

		/// <summary>
		/// Private, so instances come only from GetTransactionStateCtrl, which never returns one
		/// with a null table.
		/// </summary>
		private TransactionStateCtrl()
		{
		}

		public static TransactionStateCtrl GetTransactionStateCtrl(
			object obj,
			ComponentUsage ComponentDefaultBehaviour)
		{
			try
			{
				TransactionStateCtrl tStCtrl = new TransactionStateCtrl();
				tStCtrl.objectToBeManaged = obj;
				tStCtrl.stMachine = null;

				switch(ComponentDefaultBehaviour)
				{
					case ComponentUsage.ActivateOnKeyState:
						tStCtrl.stMachine = tStCtrl.SearchStateMachine(obj);
						break;

					case ComponentUsage.Follow:
						tStCtrl.stMachine = tStCtrl.UseStateMachine(obj);
						break;
				}

				// This line is reached with a null table for any usage other than the two cases
				// above.
				if(tStCtrl.stMachine == null) return null;

				return tStCtrl;
			}
			catch (Exception ex)
			{
				throw new baException(ex, System.Reflection.MethodInfo.GetCurrentMethod());
			}
		}


		/// <summary>
		/// ActivateOnKeyState table: the object is enabled in Checking, AddEmptyData, DefData and
		/// Changing. It is disabled in the other six states, including while adding, modifying or
		/// deleting.
		/// </summary>
		private StateMachine SearchStateMachine(object obj)
		{
			try
			{
				StateMachine stMchn = new StateMachine();
				stMchn[TransactionStateKind.AddNoData, obj] = new State(false);
				stMchn[TransactionStateKind.Modify, obj] = new State(false);
				stMchn[TransactionStateKind.Delete, obj] = new State(false);
				stMchn[TransactionStateKind.Checking, obj] = new State(true);
				stMchn[TransactionStateKind.AddNewRow, obj] = new State(false);
				stMchn[TransactionStateKind.AddEmptyData, obj] = new State(true);
				stMchn[TransactionStateKind.DefData, obj] = new State(true);
				stMchn[TransactionStateKind.Changing, obj] = new State(true);
				stMchn[TransactionStateKind.Off, obj] = new State(false);
				stMchn[TransactionStateKind.Unavailable, obj] = new State(false);

				return stMchn;
			}
			catch (Exception ex)
			{
				throw new baException(ex, System.Reflection.MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Follow table: the object is enabled only in AddNoData and Modify, that is, while a
		/// record is being added or edited.
		/// </summary>
		private StateMachine UseStateMachine(object obj)
		{
			try
			{
				StateMachine stMchn = new StateMachine();
				stMchn[TransactionStateKind.AddNoData, obj] = new State(true);
				stMchn[TransactionStateKind.Modify, obj] = new State(true);
				stMchn[TransactionStateKind.Delete, obj] = new State(false);
				stMchn[TransactionStateKind.AddNewRow, obj] = new State(false);
				stMchn[TransactionStateKind.AddEmptyData, obj] = new State(false);
				stMchn[TransactionStateKind.Off, obj] = new State(false);
				stMchn[TransactionStateKind.Unavailable, obj] = new State(false);

				stMchn[TransactionStateKind.DefData, obj] = new State(false);
				stMchn[TransactionStateKind.Changing, obj] = new State(false);
				stMchn[TransactionStateKind.Checking, obj] = new State(false);

				return stMchn;
			}
			catch (Exception ex)
			{
				throw new baException(ex, System.Reflection.MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Does nothing when no object is managed. Otherwise the object must implement IState, and
		/// a failed cast is rethrown as baException.
		/// </summary>
		public void SetTransactionStateState(TransactionStateKind tstate)
		{
			try
			{
				if(objectToBeManaged != null)
					((IState)objectToBeManaged).Enabled
						=
						((IState)stMachine[tstate, objectToBeManaged]).Enabled;
			}
			catch (Exception ex)
			{
				throw new baException(ex, System.Reflection.MethodInfo.GetCurrentMethod());
			}
		}
	}
}
