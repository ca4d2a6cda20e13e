/*
 * Writes a value taken from grabbed items into a referenced field of type T. TryReceive first
 * looks for a typed value source under any grabbed item's slot. If TryConvertValues is set, it
 * then falls back to parsing strings or converting IConvertible values. The first success wins.
 * setValue writes through the undo path or directly, depending on Undoable. OnAwake turns both
 * flags on by default.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine.UIX;

[OldTypeName("FenrefenEngine.ValueReceiver")]
[Category(new string[] { "UIX/Interaction" })]
public class ValueReceiver<T> : Component, IUIGrabReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, IValueReceiver
{
	public SyncRef<IField<T>> Field;

	public Sync<bool> Undoable;

	public Sync<bool> TryConvertValues;

	protected override void OnAwake()
	{
		base.OnAwake();
		Undoable.Value = true;
		TryConvertValues.Value = true;
	}

	public bool TryAssignField(IField field)
	{
		return Field.TrySet(field);
	}

	public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		IField<T> target = Field.Target;
		if (target == null)
		{
			return false;
		}
		// Fields flagged for direct access only are refused unless the local user is directly
		// interacting.
		if (target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly && !target.World.LocalUser.IsDirectlyInteracting())
		{
			return false;
		}
		foreach (IGrabbable item in items)
		{
			// Only the first typed source found is used, because the inner loop returns on its
			// first element.
			foreach (IValueSource<T> typedSource in item.Slot.GetComponentsInChildren<IValueSource<T>>())
			{
				setValue(typedSource.Value);
				return true;
			}
		}
		if (!TryConvertValues.Value)
		{
			return false;
		}
		foreach (IGrabbable item in items)
		{
			foreach (IValueSource valueSource in item.Slot.GetComponentsInChildren<IValueSource>())
			{
				object boxedValue = valueSource.BoxedValue;
				// Strings are parsed with the T coder before the generic conversion is tried.
				if (boxedValue is string text && Coder<T>.TryParse(text, out T value))
				{
					setValue(value);
					return true;
				}
				if (boxedValue is IConvertible convertible)
				{
					try
					{
						// A failed conversion throws and is swallowed, so the search moves on to
						// the next source.
						T converted = (T)convertible.ToType(typeof(T), null);
						setValue(converted);
						return true;
					}
					catch
					{
					}
				}
			}
		}
		return false;
	}

	bool IUIGrabReceiver.TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
	{
		return TryReceive(items, grabber, eventData, in globalPoint);
	}

	private void setValue(T value)
	{
		if (Undoable.Value)
		{
			Field.Target.UndoableSet(value, true);
		}
		else
		{
			Field.Target.Value = value;
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		Field = new SyncRef<IField<T>>();
		Undoable = new Sync<bool>();
		TryConvertValues = new Sync<bool>();
	}

	// Maps the fixed indices 0 to 5 to sync members; any other index throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Field, 
			4 => Undoable, 
			5 => TryConvertValues, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static ValueReceiver<T> __New()
	{
		return new ValueReceiver<T>();
	}
}
