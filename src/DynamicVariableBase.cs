/*
 * Provides the shared base for dynamic variable components, owning a handler created on awake. The
 * handler keeps the component linked to the variable in VariableName and relinks after changes,
 * duplication and completed loading. Subclasses decide whether they hold a local value:
 * DynamicValue reads it when present and otherwise the handler's last value, and a write goes to
 * both.
 */
using Elements.Core;

namespace FenrefenEngine;

public abstract class DynamicVariableBase<T> : Component, IDynamicVariable<T>, IDynamicVariable, IWorldElement
{
	public readonly Sync<string> VariableName;

	protected DynamicVariableHandler<T> handler;

	public abstract bool IsWriteOnly { get; }

	public T DynamicValue
	{
		get
		{
			if (HasLocalValue)
			{
				return LocalValue;
			}
			return handler.LastValue;
		}
		set
		{
			LocalValue = value;
			handler.LastValue = value;
		}
	}

	public abstract bool AlwaysOverrideOnLink { get; }

	string IDynamicVariable.VariableName => VariableName.Value;

	protected abstract bool HasLocalValue { get; }

	protected abstract T LocalValue { get; set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		handler = new DynamicVariableHandler<T>(base.Slot, this, MarkChangeDirty, () => LocalValue);
	}

	public void MarkSpaceDirty()
	{
		handler?.MarkSpaceDirty();
	}

	public bool UpdateLinking()
	{
		// Returns false before awake and after dispose, when no handler exists.
		return handler?.UpdateLinking(VariableName, HasLocalValue) ?? false;
	}

	protected override void OnChanges()
	{
		UpdateLinking();
	}

	protected override void OnDuplicate()
	{
		UpdateLinking();
	}

	protected override void OnDispose()
	{
		DynamicVariableHandler<T> dynamicVariableHandler = handler;
		if (dynamicVariableHandler != null)
		{
			dynamicVariableHandler.Dispose();
		}
		handler = null;
		base.OnDispose();
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Linking is deferred until the whole load finishes, so parent spaces are in place.
		control.OnLoaded(this, delegate
		{
			UpdateLinking();
		});
	}
}
