using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// A set of named input actions that one component reads. Its public InputAction fields are
/// created by the constructor (each named after its field) and bound by the input interface's
/// binding generators when the group is registered with a world's InputBindingManager, which
/// evaluates the registered groups once per input update, lowest Priority first.
/// </summary>
public abstract class InputGroup
{
	private static readonly Dictionary<Type, FieldInfo[]> _actionFields = new Dictionary<Type, FieldInfo[]>();

	private readonly Dictionary<string, InputAction> _actions = new Dictionary<string, InputAction>();

	private readonly List<int> _priorities = new List<int>();

	private Action _onUpdate;

	private Action _onEvaluate;

	/// <summary>
	/// Stable identifier of the group, used to find and bind it.
	/// </summary>
	public abstract string Key { get; }

	public abstract string Name { get; }

	public abstract string Description { get; }

	protected virtual int DefaultPriority => 0;

	protected virtual InputBlockMode DefaultBlockMode => InputBlockMode.AlwaysBlock;

	/// <summary>
	/// Groups are evaluated lowest value first; the inputs a blocking group reads are hidden from
	/// the groups of later priorities.
	/// </summary>
	public int Priority { get; set; }

	public InputBlockMode BlockMode { get; set; }

	/// <summary>
	/// An inactive group evaluates no bindings; its actions read as released.
	/// </summary>
	public bool Active { get; set; } = true;

	/// <summary>
	/// Whether the group was evaluated as active in the last update, so that it gets one more
	/// update (releasing its actions) after turning inactive.
	/// </summary>
	public bool LastEvaluated { get; set; }

	/// <summary>
	/// One-shot request: after the next update the inputs the group read are blocked globally
	/// (for every world) through the input interface.
	/// </summary>
	public bool SubmitBlocksToGlobal { get; set; }

	/// <summary>
	/// Null for a group that reads both hands (or no hand); the hand otherwise.
	/// </summary>
	public virtual Chirality? Side => null;

	public IWorldElement Owner { get; private set; }

	public InputBindingManager Manager { get; private set; }

	public InputInterface InputInterface => Manager?.Engine?.InputInterface;

	public InputBlockManager Block => Manager?.BlockManager;

	/// <summary>
	/// Time of the update being evaluated, in seconds.
	/// </summary>
	public float DeltaTime { get; private set; }

	public IReadOnlyDictionary<string, InputAction> Actions => _actions;

	public InputGroup()
	{
		Priority = DefaultPriority;
		BlockMode = DefaultBlockMode;
		foreach (FieldInfo field in GetActionFields(GetType()))
		{
			InputAction action = (InputAction)Activator.CreateInstance(field.FieldType, field.Name);
			field.SetValue(this, action);
			RegisterAction(action);
		}
	}

	private static FieldInfo[] GetActionFields(Type type)
	{
		lock (_actionFields)
		{
			if (!_actionFields.TryGetValue(type, out FieldInfo[] fields))
			{
				List<FieldInfo> inputFields = new List<FieldInfo>();
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (typeof(InputAction).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract)
					{
						inputFields.Add(field);
					}
				}
				fields = inputFields.ToArray();
				_actionFields.Add(type, fields);
			}
			return fields;
		}
	}

	/// <summary>
	/// Adds an action under its name, so bindings (GroupActionInput) can read it; an action of the
	/// same name is replaced.
	/// </summary>
	public void RegisterAction(InputAction action)
	{
		_actions[action.Name] = action;
	}

	public bool UnregisterAction(InputAction action)
	{
		if (_actions.TryGetValue(action.Name, out InputAction existing) && existing == action)
		{
			return _actions.Remove(action.Name);
		}
		return false;
	}

	/// <summary>
	/// The action of that name when it yields T, else null.
	/// </summary>
	public InputAction<T> TryGetAction<T>(string name) where T : struct
	{
		if (name != null && _actions.TryGetValue(name, out InputAction action))
		{
			return action as InputAction<T>;
		}
		return null;
	}

	internal void RegisterManager(InputBindingManager manager, IWorldElement owner, Action onUpdate, Action onEvaluate)
	{
		Manager = manager;
		Owner = owner;
		_onUpdate = onUpdate;
		_onEvaluate = onEvaluate;
	}

	/// <summary>
	/// This update's inputs are blocked for the groups evaluated after this one, whatever the
	/// group's own block mode.
	/// </summary>
	public void BlockInputs()
	{
		if (BlockMode == InputBlockMode.NoBlock)
		{
			BlockMode = InputBlockMode.OneTimeBlock;
		}
	}

	public void ClearBindings()
	{
		foreach (InputAction action in _actions.Values)
		{
			action.ClearBindings();
		}
	}

	/// <summary>
	/// Evaluates every action: binding priorities run highest first, one pass each, and the inputs
	/// a pass claims are blocked for the later passes of this group. An inactive group evaluates
	/// nothing, so its actions settle to released. Then the owner's callbacks run.
	/// </summary>
	public void Update(float deltaTime)
	{
		DeltaTime = deltaTime;
		foreach (InputAction action in _actions.Values)
		{
			action.BeginEvaluation();
		}
		if (Active)
		{
			_priorities.Clear();
			foreach (InputAction action in _actions.Values)
			{
				action.GetPriorityIndexes(_priorities);
			}
			_priorities.Sort();
			for (int i = _priorities.Count - 1; i >= 0; i--)
			{
				foreach (InputAction action in _actions.Values)
				{
					action.Evaluate(this, _priorities[i], deltaTime);
				}
				Block?.SubmitGroupPriorityLevelBlocks();
			}
		}
		foreach (InputAction action in _actions.Values)
		{
			action.FinishEvaluation(deltaTime);
		}
		_onEvaluate?.Invoke();
		_onUpdate?.Invoke();
	}

	public override string ToString()
	{
		return $"{Name} ({Key}, Side: {Side?.ToString() ?? "Any"}, Priority: {Priority})";
	}
}
