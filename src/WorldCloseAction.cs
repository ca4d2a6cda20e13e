/*
 * Button handler that leaves, discards or saves a world, acting only from the userspace world and
 * never on the local home. The target is TargetWorld if set, otherwise the focused world. Leaving
 * or discarding can require a second press within two seconds before exiting, and OnClosed fires
 * after each exit or save it starts.
 */
using System;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category("World")]
[OldTypeName("FenrefenEngine.FocusedWorldCloseAction", null)]
public class WorldCloseAction : Component, IButtonPressReceiver
{
	public enum CloseAction
	{
		LeaveOrOpenCloseScreen,
		Discard,
		Save,
		SaveAs
	}

	public World TargetWorld;

	public readonly Sync<CloseAction> Action;

	public readonly Sync<bool> WaitingConfirm;

	public readonly SyncDelegate<Action> OnClosed;

	public World ActualTargetWorld => TargetWorld ?? base.Engine?.WorldManager?.FocusedWorld;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		if (World != Userspace.UserspaceWorld)
		{
			return;
		}
		World actualTargetWorld = ActualTargetWorld;
		if (actualTargetWorld == null)
		{
			return;
		}
		Userspace.CanSave(actualTargetWorld);
		bool isLocalHome = actualTargetWorld == Userspace.LocalHome;
		bool shouldSave = Userspace.ShouldSave(actualTargetWorld);
		if (isLocalHome)
		{
			return;
		}
		switch (Action.Value)
		{
		case CloseAction.LeaveOrOpenCloseScreen:
			if (shouldSave)
			{
				// Worlds that should be saved get a close dialog in a modal overlay instead of an
				// immediate exit.
				Slot.OpenModalOverlay(new float2(0.75f, 0.75f)).Slot.AttachComponent<WorldCloseDialog>().TargetWorld = actualTargetWorld;
			}
			else if (!WaitingConfirm.Value)
			{
				WaitingConfirm.Value = true;
				// WaitingConfirm clears after 2 seconds, so a second press later than that starts
				// the confirmation over.
				RunInSeconds(2f, delegate
				{
					WaitingConfirm.Value = false;
				});
			}
			else
			{
				WaitingConfirm.Value = false;
				Userspace.ExitWorld(actualTargetWorld);
				OnClosed.Target?.Invoke();
			}
			break;
		case CloseAction.Discard:
			// Discard needs confirmation only when the world has unsaved changes; a world without
			// them exits on the first press.
			if (actualTargetWorld.HasUnsavedChanges() && !WaitingConfirm.Value)
			{
				WaitingConfirm.Value = true;
				RunInSeconds(2f, delegate
				{
					WaitingConfirm.Value = false;
				});
			}
			else
			{
				WaitingConfirm.Value = false;
				Userspace.ExitWorld(actualTargetWorld);
				OnClosed.Target?.Invoke();
			}
			break;
		case CloseAction.Save:
			Userspace.SaveWorldAuto(actualTargetWorld);
			OnClosed.Target?.Invoke();
			break;
		case CloseAction.SaveAs:
			Userspace.SaveWorldAuto(actualTargetWorld, SaveType.SaveAs);
			OnClosed.Target?.Invoke();
			break;
		}
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}
}
