/*
 * Implements radio buttons. Pressing a radio writes its own option into a shared target, so every
 * radio bound to that target becomes selected or unselected through its IsSelected getter. After
 * each change, OnChanges copies IsSelected into the CheckVisual drive. ValueRadio compares stored
 * values with Coder<T>.Equals, and ReferenceRadio compares referenced objects with ==.
 */
using Elements.Core;
using System;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Interaction" })]
public abstract class Radio : Component, IButtonPressReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	// Driven field that mirrors IsSelected after each change, so a checkmark or similar visual can
	// follow the selection.
	public FieldDrive<bool> CheckVisual;

	public abstract bool IsSelected { get; set; }

	// Selection happens on press only, and a press can only select. Pressing and Released do
	// nothing, and no path sets IsSelected to false.
	public void Pressed(IButton button, ButtonEventData eventData)
	{
		IsSelected = true;
	}

	public void Pressing(IButton button, ButtonEventData eventData)
	{
	}

	public void Released(IButton button, ButtonEventData eventData)
	{
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Without a valid drive link there is no target field to write, so the visual update is
		// skipped.
		if (CheckVisual.IsLinkValid)
		{
			CheckVisual.Target.Value = IsSelected;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		CheckVisual = new FieldDrive<bool>();
	}
}
[OldTypeName("FenrefenEngine.UI.ValueRadio", null)]
public class ValueRadio<T> : Radio
{
	public Sync<T> OptionValue;
	public RelayRef<IField<T>> TargetValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public override bool IsSelected
	{
		get
		{
			// With no target field the radio reads as unselected, and the setter below silently
			// does nothing.
			if (TargetValue.Target == null)
			{
				return false;
			}
			// For example, if the target holds 3 and OptionValue is 3 this returns true; once
			// another radio writes 5 it returns false.
			return Coder<T>.Equals(TargetValue.Target.Value, OptionValue.Value);
		}
		set
		{
			if (TargetValue.Target != null)
			{
				TargetValue.Target.Value = OptionValue.Value;
			}
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		OptionValue = new Sync<T>();
		TargetValue = new RelayRef<IField<T>>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Fixed index order of sync members: three inherited ones, then CheckVisual at 3, then
		// this class's two fields. ReferenceRadio uses the same layout.
		switch (index)
		{
		case 0:
			return persistent;
		case 1:
			return updateOrder;
		case 2:
			return EnabledField;
		case 3:
			return CheckVisual;
		case 4:
			return OptionValue;
		case 5:
			return TargetValue;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static ValueRadio<T> __New()
	{
		return new ValueRadio<T>();
	}
}
[OldTypeName("FenrefenEngine.UI.ReferenceRadio", null)]
public class ReferenceRadio<T> : Radio where T : class, IWorldElement
{
	public SyncRef<T> OptionReference;
	public RelayRef<SyncRef<T>> TargetReference;

	public override bool IsSelected
	{
		get
		{
			if (TargetReference.Target == null)
			{
				return false;
			}
			// Plain reference comparison, so an unset option and an empty target reference also
			// count as selected.
			return TargetReference.Target.Target == OptionReference.Target;
		}
		set
		{
			if (TargetReference.Target != null)
			{
				// Points the shared reference at this radio's option, replacing whatever another
				// radio set.
				TargetReference.Target.Target = OptionReference.Target;
			}
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		OptionReference = new SyncRef<T>();
		TargetReference = new RelayRef<SyncRef<T>>();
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
			return CheckVisual;
		case 4:
			return OptionReference;
		case 5:
			return TargetReference;
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	public static ReferenceRadio<T> __New()
	{
		return new ReferenceRadio<T>();
	}
}
