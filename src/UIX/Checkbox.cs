/*
 * A toggle control whose checked value lives either in its own synced State field or in an
 * external bool field relayed through TargetState. Button presses flip that value through
 * IsChecked. On each change pass, the current value is copied into the driven CheckVisual field so
 * the visual follows the state.
 */
using System;
using Elements.Data;
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.ProtoFlux;
using heighttype = System.Single;
using Renderite.Shared;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Interaction" })]
[OldTypeName("FenrefenEngine.UI.Checkbox", null)]
public class Checkbox : UIComponent, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public Sync<bool> State;

	public RelayRef<IField<bool>> TargetState;

	public FieldDrive<bool> CheckVisual;

	// Reads the relayed field's value when TargetState has a target and falls back to State
	// otherwise; writes follow the same choice, so State is left untouched while a target is
	// linked.
	public bool IsChecked
	{
		get
		{
			return TargetState.Target?.Value ?? State;
		}
		set
		{
			if (TargetState.Target != null)
			{
				TargetState.Target.Value = value;
			}
			else
			{
				State.Value = value;
			}
		}
	}

	// Pushes IsChecked into CheckVisual only while its drive link is valid; without a valid link
	// nothing is written.
	protected override void OnChanges()
	{
		base.OnChanges();
		if (CheckVisual.IsLinkValid)
		{
			CheckVisual.Target.Value = IsChecked;
		}
	}

	// Toggles through IsChecked so the flip lands on the relayed field when one is set.
	public void Pressed(IButton button, ButtonEventData eventData)
	{
		IsChecked = !IsChecked;
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		State = new Sync<bool>();
		TargetState = new RelayRef<IField<bool>>();
		CheckVisual = new FieldDrive<bool>();
	}

	public static Checkbox __New()
	{
		return new Checkbox();
	}

	// Indices 0 to 2 are the base members, and 3 to 5 follow this class's field order; any other
	// index throws.
	public override ISyncMember GetSyncMember(int index)
	{
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return State;
		case 4:
			return TargetState;
		case 5:
			return CheckVisual;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
