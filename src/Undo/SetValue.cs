/*
 * Undo action that records a field's value before and after a change. Set and Update bind the
 * action to a field and save the earlier value only the first time; Undo and Redo switch between
 * the two values. The extension methods go through World.Do, which gets a predicate that reuses an
 * action already bound to the same field unless forceNew is set. The non-generic CreateUndoPoint
 * finds the generic overload by reflection.
 */
using System;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine.Undo;

/// <summary>
/// Same undo scheme as SetReference, for the value of a field.
/// </summary>
[Category("Undo/Actions")]
public class SetValue<T> : Component, IUndoable
{
	public readonly SyncRef<IField<T>> Target;
	public readonly Sync<T> ValueBefore;
	public readonly Sync<T> ValueAfter;
	[DefaultValue(true)]
	protected readonly Sync<bool> _performed;
	protected readonly Sync<string> _description;

	/// <summary>
	/// Valid when the two values differ or the field no longer holds ValueBefore; a field whose
	/// value never changed gives no valid action.
	/// </summary>
	public bool IsActionValid => Target.Target != null && (!Equals(ValueBefore.Value, ValueAfter.Value) || !Equals(ValueBefore.Value, Target.Target.Value));
	public string Description
	{
		// Shows the field's current value while the action is performed, and ValueBefore after an
		// undo.
		get => _description.Value ?? LocaleHelper.GetLocalized(this, "Undo.SetField", args: [
			("field_name", Target.Target?.Name),
			("value", IsPerformed ? Target.Target.Value : ValueBefore.Value)
		]);
		set => _description.Value = value;
	}
	public bool IsPerformed => _performed;

	public void Redo()
	{
		Target.Target.Value = ValueAfter.Value;
		_performed.Value = true;
	}

	public void Undo()
	{
		// The current value is captured first, so a later Redo restores what the field held at
		// undo time, including edits made after the last Set.
		ValueAfter.Value = Target.Target.Value;
		Target.Target.Value = ValueBefore.Value;
		_performed.Value = false;
	}

	public bool CanUpdate(IField<T> field)
	{
		// Accepts an unbound action or one already bound to this field, so repeated edits of the
		// field can merge into one action.
		return Target.Target == null || Target.Target == field;
	}

	public void Update(IField<T> field)
	{
		// Only the first binding saves ValueBefore, so merged updates keep the value from before
		// the earliest change.
		if (Target.Target == null)
		{
			ValueBefore.Value = field.Value;
		}
		Target.Target = field;
	}

	public void Set(IField<T> field, T value)
	{
		Update(field);
		Target.Target.Value = value;
	}
}

public static class SetValueExtensions
{
	static private SetValue<T> DoSetValue<T>(this IField<T> field, Action<SetValue<T>> action, bool forceNew)
	{
		// With forceNew no predicate is passed; otherwise the predicate accepts only actions whose
		// CanUpdate approves this field.
		Predicate<SetValue<T>> predicate = forceNew
			? null
			: (a) => a.CanUpdate(field);
		return field.World.Do(action, predicate);
	}
	static public SetValue<T> UndoableSet<T>(this IField<T> field, T value, bool forceNew = false)
	{
		return field.DoSetValue(a => a.Set(field, value), forceNew);
	}
	static public SetValue<T> CreateUndoPoint<T>(this IField<T> field, bool forceNew = false)
	{
		return field.DoSetValue(a => a.Update(field), forceNew);
	}

	public static IUndoable CreateUndoPoint(this IField field, bool forceNew = false)
	{
		// Looks up the generic CreateUndoPoint for the field's ValueType; for a field whose
		// ValueType is float this invokes CreateUndoPoint<float>.
		var extension = typeof(SetValueExtensions).GetGenericMethod(nameof(CreateUndoPoint), BindingFlags.Public | BindingFlags.Static, [field.ValueType]);
		return (IUndoable)extension.Invoke(null, [field, forceNew]);
	}
}
