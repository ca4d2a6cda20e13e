/*
 * Tracks which space and value manager a dynamic variable is bound to. UpdateLinking parses the
 * name only when it changes. It searches for the space again after a hierarchy change or a space
 * rename, and re-registers with a manager when the variable name differs. Finally it pushes the
 * owner's local value if it differs from the cached last value. Hierarchy changes under the root
 * slot mark the space dirty and call the owner's callback so that relinking gets scheduled.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class DynamicVariableHandler<T> : IDisposable
{
	private Slot root;

	private IDynamicVariable<T> owner;

	private Action markDirty;

	private Func<T> getLocalValue;

	private T _lastValue;

	private string _currentName;

	private string _currentSpaceName;

	private string _currentVariableName;

	private DynamicVariableSpace _currentSpace;

	private DynamicVariableSpace.ValueManager<T> _currentManager;

	private bool _spaceDirty = true;

	public T LastValue
	{
		get
		{
			// A stored world element that has since been removed reads as default(T).
			if (_lastValue is IWorldElement { IsRemoved: not false })
			{
				return default(T);
			}
			return _lastValue;
		}
		set
		{
			_lastValue = value;
		}
	}

	public bool HasVariable => (_currentManager?.ReadableValueCount ?? 0) > 0;

	public DynamicVariableSpace.ValueManager<T> CurrentManager => _currentManager;

	public DynamicVariableSpace CurrentSpace => _currentSpace;

	public DynamicVariableHandler(Slot root, IDynamicVariable<T> owner, Action markDirty, Func<T> getLocalValue)
	{
		_lastValue = Coder<T>.Default;
		this.root = root;
		this.owner = owner;
		this.markDirty = markDirty;
		this.getLocalValue = getLocalValue;
		root.RegisterHierarchyChangedEvent(OnHierarchyChanged);
	}

	public bool UpdateLinking(string variableName, bool hasLocalValue)
	{
		// Stops when root is removed, or when root is null and the owner is removed or null.
		if (root?.IsRemoved ?? (owner?.IsRemoved ?? true))
		{
			return false;
		}
		bool result = false;
		if (variableName != _currentName)
		{
			_currentName = variableName;
			DynamicVariableHelper.ParsePath(_currentName, out _currentSpaceName, out _currentVariableName);
		}
		if (_spaceDirty || _currentSpaceName != _currentSpace?.CurrentName)
		{
			_spaceDirty = false;
			DynamicVariableSpace dynamicVariableSpace = DynamicVariableHelper.FindSpace(root, _currentSpaceName);
			if (dynamicVariableSpace != _currentSpace)
			{
				UnregisterManager();
				_currentSpace = dynamicVariableSpace;
			}
		}
		if (_currentVariableName != _currentManager?.Name)
		{
			UnregisterManager();
			if (!string.IsNullOrWhiteSpace(_currentVariableName))
			{
				_currentManager = _currentSpace?.RegisterDynamicValue<T>(_currentVariableName, owner);
			}
			// Reports true whenever the manager was reset, even if the name is blank or no space
			// was found.
			result = true;
		}
		if (_currentManager != null && hasLocalValue && !EqualityComparer<T>.Default.Equals(getLocalValue(), _lastValue))
		{
			_currentManager.SetValue(getLocalValue());
		}
		return result;
	}

	public void Dispose()
	{
		root.UnregisterHierarchyChangedEvent(OnHierarchyChanged);
		UnregisterManager();
		_currentSpace = null;
		root = null;
		owner = null;
		markDirty = null;
	}

	private void UnregisterManager()
	{
		_currentManager?.Unregister(owner);
		_currentManager = null;
		// Unregistering also resets the cached value to the type's default.
		_lastValue = Coder<T>.Default;
	}

	private void OnHierarchyChanged(Slot affectedSlot, Slot changedParent)
	{
		MarkSpaceDirty();
	}

	public void MarkSpaceDirty()
	{
		// Does nothing once the owner is null (after Dispose) or removed.
		if (!owner?.IsRemoved ?? false)
		{
			_spaceDirty = true;
			markDirty();
		}
	}
}
