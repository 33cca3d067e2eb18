/*
 * Drives the four buttons of an add/edit/delete toolbar from a transaction state that the host
 * component holds. The constructor builds a table that gives each button an enabled flag, a
 * caption and a colour for every TransactionStateKind, and then subscribes to the component's
 * click and state-change events. A click on Add, Edit or Delete goes through
 * ChangeTransactionState. That method either starts the operation or, when one is already running,
 * cancels back to the saved previous state, and it passes the result to the binding manager. The
 * buttons are repainted from the table only when the component raises TransactionStateChanged.
 */
using System;
using System.Resources;
using System.Reflection;
using Framework.baInterfaces;
using Framework.Lib;
using Framework.UI.baResources;

namespace Framework.UI.baController
{
	/// <summary>
	/// The class keeps no transaction state of its own: both state properties read and write the
	/// wrapped component, so the current and previous states are stored only there.
	/// </summary>
	public class AddEditDelCtrl : ITransactionState
	{
		/// <summary>
		/// Keyed by (state, button) pairs. ConstructStateMachine fills it once, and after that only
		/// SetButtonsState reads it.
		/// </summary>
		private StateMachine stateMachine;
		private IAddEditDelete theComponent;
		/// <summary>
		/// Supplies the localized captions. It must exist before ConstructStateMachine runs,
		/// because that method reads every caption through it.
		/// </summary>
		ResourceManager rm;

		/// <summary>
		/// Fills 40 entries: one for each of the four buttons in each of ten states. Confirm is
		/// enabled only in AddNoData, Modify and Delete, coloured Green, Orange and Red
		/// respectively, so its colour shows which operation will be committed. In every other
		/// state Confirm is disabled and Gray.
		/// </summary>
		private void ConstructStateMachine()
		{
			try
			{

				stateMachine = new StateMachine();
				// While adding, Add stays enabled with the AddCancel caption, because a second
				// press reaches the cancel branch of ChangeTransactionState. Modify and Delete do
				// the same on their own buttons with EditCancel and DeleteCancel.
				stateMachine[
					TransactionStateKind.AddNoData,
					theComponent.AddButton
				]
					=
					new State
					(
						true,
						rm.GetString("AddCancel"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNoData,
					theComponent.EditButton
				]
					=
					new State
					(
						false,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNoData,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNoData,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						true,
						rm.GetString("Confirm"),
						System.Drawing.Color.Green
					);

				stateMachine[
					TransactionStateKind.Modify,
					theComponent.AddButton
				]
					=
					new State
					(
						false,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Modify,
					theComponent.EditButton
				]
					=
					new State
					(
						true,
						rm.GetString("EditCancel"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Modify,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Modify,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						true,
						rm.GetString("Confirm"),
						System.Drawing.Color.Orange
					);

				stateMachine[
					TransactionStateKind.Delete,
					theComponent.AddButton
				]
					=
					new State
					(
						false,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Delete,
					theComponent.EditButton
				]
					=
					new State
					(
						false,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Delete,
					theComponent.DeleteButton
				]
					=
					new State
					(
						true,
						rm.GetString("DeleteCancel"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Delete,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						true,
						rm.GetString("Confirm"),
						System.Drawing.Color.Red
					);

				// With data shown, Add, Edit and Delete are all available and nothing is pending
				// to confirm.
				stateMachine[
					TransactionStateKind.DefData,
					theComponent.AddButton
				]
					=
					new State
					(
						true,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.DefData,
					theComponent.EditButton
				]
					=
					new State
					(
						true,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.DefData,
					theComponent.DeleteButton
				]
					=
					new State
					(
						true,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.DefData,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// Checking disables all four buttons.
				stateMachine[
					TransactionStateKind.Checking,
					theComponent.AddButton
				]
					=
					new State
					(
						false,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Checking,
					theComponent.EditButton
				]
					=
					new State
					(
						false,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Checking,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Checking,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// In AddNewRow only Edit is enabled.
				stateMachine[
					TransactionStateKind.AddNewRow,
					theComponent.AddButton
				]
					=
					new State
					(
						false,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNewRow,
					theComponent.EditButton
				]
					=
					new State
					(
						true,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNewRow,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddNewRow,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// AddEmptyData offers Add and Edit but not Delete.
				stateMachine[
					TransactionStateKind.AddEmptyData,
					theComponent.AddButton
				]
					=
					new State
					(
						true,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddEmptyData,
					theComponent.EditButton
				]
					=
					new State
					(
						true,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddEmptyData,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.AddEmptyData,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// Changing, which a confirm click sets, enables the same buttons as DefData.
				stateMachine[
					TransactionStateKind.Changing,
					theComponent.AddButton
				]
					=
					new State
					(
						true,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Changing,
					theComponent.EditButton
				]
					=
					new State
					(
						true,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Changing,
					theComponent.DeleteButton
				]
					=
					new State
					(
						true,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Changing,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// Off disables all four buttons.
				stateMachine[
					TransactionStateKind.Off,
					theComponent.AddButton
				]
					=
					new State
					(
						false,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Off,
					theComponent.EditButton
				]
					=
					new State
					(
						false,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Off,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Off,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);

				// In Unavailable only Add is enabled.
				stateMachine[
					TransactionStateKind.Unavailable,
					theComponent.AddButton
				]
					=
					new State
					(
						true,
						rm.GetString("Add"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Unavailable,
					theComponent.EditButton
				]
					=
					new State
					(
						false,
						rm.GetString("Edit"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Unavailable,
					theComponent.DeleteButton
				]
					=
					new State
					(
						false,
						rm.GetString("Delete"),
						System.Drawing.Color.Black
					);

				stateMachine[
					TransactionStateKind.Unavailable,
					theComponent.ConfirmButton
				]
					=
					new State
					(
						false,
						rm.GetString("Confirm"),
						System.Drawing.Color.Gray
					);
			}
			catch (Exception ex)
			{
				// Any failure while filling the table is rethrown wrapped in baException, tagged
				// with the current method; every method here follows this pattern.
				throw new baException(ex, MethodInfo.GetCurrentMethod());
			}
		}


		/// <summary>
		/// Copies the caption, enabled flag and colour of each of the four buttons from the table
		/// entries for tstate. It uses the same button objects as keys that ConstructStateMachine
		/// used, and it casts each entry to IState.
		/// </summary>
		private void SetButtonsState(TransactionStateKind tstate)
		{
			try
			{
				theComponent.AddButton.Text
					=
					((IState)stateMachine[tstate, theComponent.AddButton]).Text;
				theComponent.ConfirmButton.Text
					=
					((IState)stateMachine[tstate, theComponent.ConfirmButton]).Text;
				theComponent.DeleteButton.Text
					=
					((IState)stateMachine[tstate, theComponent.DeleteButton]).Text;
				theComponent.EditButton.Text
					=
					((IState)stateMachine[tstate, theComponent.EditButton]).Text;

				theComponent.AddButton.Enabled
					=
					((IState)stateMachine[tstate, theComponent.AddButton]).Enabled;
				theComponent.ConfirmButton.Enabled
					=
					((IState)stateMachine[tstate, theComponent.ConfirmButton]).Enabled;
				theComponent.DeleteButton.Enabled
					=
					((IState)stateMachine[tstate, theComponent.DeleteButton]).Enabled;
				theComponent.EditButton.Enabled
					=
					((IState)stateMachine[tstate, theComponent.EditButton]).Enabled;

				theComponent.AddButton.ForeColor
					=
					((IState)stateMachine[tstate, theComponent.AddButton]).ForeColor;
				theComponent.ConfirmButton.ForeColor
					=
					((IState)stateMachine[tstate, theComponent.ConfirmButton]).ForeColor;
				theComponent.DeleteButton.ForeColor
					=
					((IState)stateMachine[tstate, theComponent.DeleteButton]).ForeColor;
				theComponent.EditButton.ForeColor
					=
					((IState)stateMachine[tstate, theComponent.EditButton]).ForeColor;
			}
			catch (Exception ex)
			{
				throw new baException(ex, MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Order matters here. The resource manager and the component must be set before
		/// ConstructStateMachine reads captions and button keys. The handlers are attached before
		/// the initial state is written to the component. The constructor never calls
		/// SetButtonsState itself.
		/// </summary>
		public AddEditDelCtrl(IAddEditDelete theComponent, TransactionStateKind CtrlState)
		{
			try
			{
				// Loads the resource assembly by name. ResourceManager then finds the captions
				// under the base name that Defaults.AddEditDelete() returns.
				Assembly Res = Assembly.Load("Framework.UI.baResources");
				rm = new ResourceManager(Defaults.AddEditDelete(), Res);
				this.theComponent = theComponent;
				ConstructStateMachine();
				theComponent.AddClick += new AddEditDelEventHandler(theComponent_AddClick);
				theComponent.DeleteClick += new AddEditDelEventHandler(theComponent_DeleteClick);
				theComponent.EditClick += new AddEditDelEventHandler(theComponent_EditClick);
				theComponent.ConfirmClick += new AddEditDelEventHandler(theComponent_ConfirmClick);
				theComponent.TransactionStateChanged += new AddEditDelEventHandler(theComponent_TransactionStateChanged);
				TransactionState = CtrlState;
			}
			catch (Exception ex)
			{
				throw new baException(ex, MethodInfo.GetCurrentMethod());
			}
		}

		/// <summary>
		/// Writes the state carried by the event back into the component before repainting, so the
		/// component and the buttons agree on e.TransactionState.
		/// </summary>
		private void theComponent_TransactionStateChanged(object sender, AddEditDelEventArgs e)
		{
			TransactionState = e.TransactionState;
			SetButtonsState(e.TransactionState);
		}

		/// <summary>
		/// No backing field: reads and writes go straight to the component.
		/// </summary>
		public TransactionStateKind TransactionState
		{
			get
			{
				return theComponent.TransactionState;
			}
			set
			{
				theComponent.TransactionState = value;
			}
		}

		/// <summary>
		/// The state to return to when an add, edit or delete is cancelled. ChangeTransactionState
		/// saves it, and it is also stored on the component.
		/// </summary>
		public TransactionStateKind OldTransactionState
		{
			get
			{
				return theComponent.OldTransactionState;
			}
			set
			{
				theComponent.OldTransactionState = value;
			}
		}

		/// <summary>
		/// The chosen state is written into the event arguments so the component that raised the
		/// click can read it after the handler returns.
		/// </summary>
		private void theComponent_AddClick(object sender, AddEditDelEventArgs e)
		{
			e.TransactionState = ChangeTransactionState(TransactionStateKind.AddNoData);
		}

		private void theComponent_DeleteClick(object sender, AddEditDelEventArgs e)
		{
			e.TransactionState = ChangeTransactionState(TransactionStateKind.Delete);
		}

		private void theComponent_EditClick(object sender, AddEditDelEventArgs e)
		{
			e.TransactionState = ChangeTransactionState(TransactionStateKind.Modify);
		}

		/// <summary>
		/// Confirm does not go through ChangeTransactionState. It leaves OldTransactionState
		/// unchanged, moves straight to Changing and tells the binding manager.
		/// </summary>
		private void theComponent_ConfirmClick(object sender, AddEditDelEventArgs e)
		{
			TransactionState = TransactionStateKind.Changing;
			theComponent.BindingManager.TransactionState = TransactionState;
		}

		/// <summary>
		/// Toggles between an idle state and an operation. From any idle state listed below, it
		/// saves the current state and enters newState. From any other state, such as AddNoData,
		/// Modify or Delete, it treats the click as a cancel and ignores newState. Example: in
		/// DefData an Edit click saves DefData and enters Modify, and a second Edit click
		/// (captioned EditCancel) restores DefData.
		/// </summary>
		private TransactionStateKind ChangeTransactionState(TransactionStateKind newState)
		{
			try
			{
				if 
				(
					TransactionState == TransactionStateKind.DefData
					||
					TransactionState == TransactionStateKind.AddEmptyData
					||
					TransactionState == TransactionStateKind.AddNewRow
					||
					TransactionState == TransactionStateKind.Changing
					||
					TransactionState == TransactionStateKind.Unavailable
					||
					TransactionState == TransactionStateKind.Off
					||
					TransactionState == TransactionStateKind.Checking
				)
				{
					// Changing is never saved as the state to return to. After Confirm and then
					// Add, a cancel therefore returns to the state saved earlier, for example
					// DefData, not to Changing.
					if(TransactionState != TransactionStateKind.Changing) OldTransactionState = TransactionState;
					TransactionState = newState;
				}
				else
				{
					// When the saved state is Unavailable but the binding manager now has data,
					// cancelling goes to the binding manager's DefaultTransactionState instead of
					// back to Unavailable.
					if(OldTransactionState == TransactionStateKind.Unavailable && !theComponent.BindingManager.IsEmpty)
					{
						TransactionState = theComponent.BindingManager.DefaultTransactionState;
					}
					else TransactionState = OldTransactionState;
				}

				// Both branches reach this line, so the binding manager receives the same state
				// the component now holds.
				theComponent.BindingManager.TransactionState = TransactionState;
				return TransactionState;
			}
			catch (Exception ex)
			{
				throw new baException(ex, MethodInfo.GetCurrentMethod());
			}
		}
	}
}
