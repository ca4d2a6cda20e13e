/*
 * Lets a user start editing a TextEditor by touching it, physically or remotely. OnTouch passes
 * each touch through CanTouchInteract and the accept flag for its touch type. On the begin of a
 * touch it focuses the linked editor if that editor isn't editing yet. A second begin soon after
 * selects all the text, with _lastTouch carrying the time from one touch to the next.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Editors" })]
public class TouchableTextField : Component, IAudioUpdatable, IChangeable, IDestroyable, IInitializable, ILinkable, ITouchable, IUpdatable, IWorker, IWorldElement, IComponent, IComponentBase
{
	public SyncRef<TextEditor> TextEditor;

	public Sync<bool> AcceptOutOfSightTouch;

	public Sync<bool> AcceptPhysicalTouch;

	public Sync<bool> AcceptRemoteTouch;

	public Sync<bool> EditModeOnly;

	public Sync<bool> ActiveUserRootOnly;

	private double _lastTouch;

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => AcceptOutOfSightTouch.Value;

	public bool CanTouchInteract(TouchSource touchSource)
	{
		if (EditModeOnly.Value && !base.LocalUser.EditMode)
		{
			return false;
		}
		// Applies only under an active user root; without one, any user passes this check.
		if (ActiveUserRootOnly.Value && base.Slot.ActiveUserRoot != null && base.LocalUser != base.Slot.ActiveUserRoot.ActiveUser)
		{
			return false;
		}
		return true;
	}

	protected override void OnAwake()
	{
		AcceptRemoteTouch.Value = true;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// Links the TextEditor on the same slot when attached; if there is none, Target stays null
		// and touches do nothing.
		TextEditor.Target = base.Slot.GetComponent<TextEditor>();
	}

	public void OnTouch(in TouchEventInfo touchInfo)
	{
		if (!CanTouchInteract(touchInfo.source))
		{
			return;
		}
		switch (touchInfo.type)
		{
		case TouchType.Physical:
			if (!AcceptPhysicalTouch.Value)
			{
				return;
			}
			break;
		case TouchType.Remote:
			if (!AcceptRemoteTouch.Value)
			{
				return;
			}
			break;
		default:
			Debug.Warning("Unknown touch type: " + touchInfo.type);
			return;
		}
		// Only the begin of a touch acts, so holding or dragging doesn't refocus the editor.
		if (Enabled && TextEditor.Target != null && TextEditor.Target.Enabled && touchInfo.touch == EventState.Begin)
		{
			if (!TextEditor.Target.IsEditing)
			{
				TextEditor.Target.Focus();
			}
			// A double tap selects all: touches at world time 10.0 and 10.3 differ by 0.3 < 0.5.
			// This needs the local user to be editing and the text to be non-empty.
			if (base.Time.WorldTime - _lastTouch < 0.5 && (TextEditor.Target.EditingUser?.IsLocalUser).GetValueOrDefault() && TextEditor.Target.TargetString.Length > 0)
			{
				TextEditor.Target.SelectAll();
			}
			// Updated after the check so the comparison above uses the previous touch.
			_lastTouch = base.Time.WorldTime;
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		TextEditor = new SyncRef<TextEditor>();
		AcceptOutOfSightTouch = new Sync<bool>();
		AcceptPhysicalTouch = new Sync<bool>();
		AcceptRemoteTouch = new Sync<bool>();
		EditModeOnly = new Sync<bool>();
		ActiveUserRootOnly = new Sync<bool>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => TextEditor, 
			4 => AcceptOutOfSightTouch, 
			5 => AcceptPhysicalTouch, 
			6 => AcceptRemoteTouch, 
			7 => EditModeOnly, 
			8 => ActiveUserRootOnly, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
