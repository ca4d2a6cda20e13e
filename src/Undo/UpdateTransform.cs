/*
 * Undo action for a slot's local transform. SaveOriginalPosition records the slot, which parts to
 * restore and all four parts of the slot's current state. Undo and Redo both call Swap, which
 * applies the saved parts and stores the slot's state in their place. Two calls in a row therefore
 * move the slot back and forth, and the calls must alternate for the action to track its state.
 */
using Elements.Core;

namespace FenrefenEngine.Undo;

/// <summary>
/// Undo step for a slot's transform. It holds the other state: Undo and Redo each swap the saved
/// parts (parent, position, rotation, scale) with the slot's current ones.
/// </summary>
[Category("Undo/Actions")]
public class UpdateTransform : Component, IUndoable
{
	public readonly SyncRef<Slot> Target;
	public readonly SyncRef<Slot> SavedParent;
	public readonly Sync<float3> SavedPosition;
	public readonly Sync<floatQ> SavedRotation;
	public readonly Sync<float3> SavedScale;
	protected readonly Sync<bool> _parent;
	protected readonly Sync<bool> _position;
	protected readonly Sync<bool> _rotation;
	protected readonly Sync<bool> _scale;
	[DefaultValue(true)]
	protected readonly Sync<bool> _performed;
	protected readonly Sync<string> _description;

	/// <summary>
	/// Restoring the parent needs a saved parent, so the action is invalid while the parent flag is
	/// on and SavedParent is null.
	/// </summary>
	public bool IsActionValid => Target.Target != null && (!_parent.Value || SavedParent.Target != null);

	public string Description
	{
		get => _description.Value ?? LocaleHelper.GetLocalized(this, "Undo.Translate", format: null, args: ("name", Target.Target?.Name));
		set => _description.Value = value;
	}

	public bool IsPerformed => _performed;

	/// <summary>
	/// Saves the chosen parts of the slot's current local transform.
	/// </summary>
	public void SaveOriginalPosition(Slot slot, bool parent, bool position = true, bool rotation = true, bool scale = true)
	{
		Target.Target = slot;
		_parent.Value = parent;
		_position.Value = position;
		_rotation.Value = rotation;
		_scale.Value = scale;
		// All four parts are saved whatever the flags say; the flags only decide which parts Swap
		// applies.
		SavedParent.Target = slot.Parent;
		SavedPosition.Value = slot.LocalPosition;
		SavedRotation.Value = slot.LocalRotation;
		SavedScale.Value = slot.LocalScale;
	}

	public void Undo()
	{
		Swap();
		_performed.Value = false;
	}

	public void Redo()
	{
		Swap();
		_performed.Value = true;
	}

	private void Swap()
	{
		Slot slot = Target.Target;
		// The current state is read before anything is written, so it can still be stored after
		// the saved parts are applied.
		Slot parent = slot.Parent;
		float3 position = slot.LocalPosition;
		floatQ rotation = slot.LocalRotation;
		float3 scale = slot.LocalScale;
		if (_parent.Value)
		{
			// The parent is set first, with keepGlobalTransform false, so the local values below
			// apply relative to the restored parent.
			slot.SetParent(SavedParent.Target, keepGlobalTransform: false);
		}
		if (_position.Value)
		{
			slot.LocalPosition = SavedPosition.Value;
		}
		if (_rotation.Value)
		{
			slot.LocalRotation = SavedRotation.Value;
		}
		if (_scale.Value)
		{
			slot.LocalScale = SavedScale.Value;
		}
		// Every part is stored even when its flag is off, which keeps the saved state complete for
		// the next swap.
		SavedParent.Target = parent;
		SavedPosition.Value = position;
		SavedRotation.Value = rotation;
		SavedScale.Value = scale;
	}
}
