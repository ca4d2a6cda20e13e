/*
 * A button receiver that shows or hides a section by toggling the active flag of the slot
 * referenced by SectionRoot. The OnChanges pass keeps a single ActiveChanged subscription on
 * whichever slot is currently referenced. Activation changes on that slot, from a press or from
 * anywhere else, are re-raised as ExpandedChanged.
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
public class Expander : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public SyncRef<Slot> SectionRoot;

	// Remembers the slot that currently holds the subscription, so a retarget can detach from it.
	private Slot _setupSectionRoot;

	// Reads and writes ActiveSelf on the referenced slot directly.
	public bool IsExpanded
	{
		get
		{
			return SectionRoot.Target.ActiveSelf;
		}
		set
		{
			SectionRoot.Target.ActiveSelf = value;
		}
	}

	public event Action<Expander> ExpandedChanged;

	public void Pressed(IButton button, ButtonEventData eventData)
	{
		IsExpanded = !IsExpanded;
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	// Runs only when the reference has changed. It unsubscribes the old slot before subscribing
	// the new one, so a slot that is no longer referenced cannot keep raising ExpandedChanged.
	protected override void OnChanges()
	{
		if (SectionRoot.Target != _setupSectionRoot)
		{
			if (_setupSectionRoot != null)
			{
				_setupSectionRoot.ActiveChanged -= ActiveChanged;
			}
			_setupSectionRoot = SectionRoot.Target;
			if (_setupSectionRoot != null)
			{
				_setupSectionRoot.ActiveChanged += ActiveChanged;
			}
		}
	}

	// The slot argument is ignored, and listeners receive this expander.
	private void ActiveChanged(Slot slot)
	{
		this.ExpandedChanged?.Invoke(this);
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		SectionRoot = new SyncRef<Slot>();
	}

	public static Expander __New()
	{
		return new Expander();
	}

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
			return SectionRoot;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
}
