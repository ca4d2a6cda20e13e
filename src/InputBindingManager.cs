/*
 * Runs per-frame input for one world. Each Update drops removed elements, rebuilds bindings when
 * flagged and evaluates input groups in priority order, passing their blocks through an
 * InputBlockManager. BeforeInputUpdate and AfterInputUpdate calls to receivers wrap this work.
 * Registrations made while Update runs are queued and applied when it finishes, and the manager
 * also tracks which elements want the cursor locked or unlocked.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// RegisterCursorLock hands this instance back to the caller and keeps the same instance, so later
/// changes to its position or priority are seen by LockCursor.
/// </summary>
public class CursorLock
{
    public int priority;
    public int2 position;
}

public class InputBindingManager : IDisposable
{
	public Engine? Engine => World?.Engine;
	public World? World { get; private set; }
	public InputBlockManager BlockManager { get; private set; }
	public Chirality PrimaryHand => Engine.InputInterface.PrimaryHand;

    /// <summary>
    /// True only when some element asks for an unlock and no element holds a lock, so any lock wins
    /// over unlocks.
    /// </summary>
    public bool UnlockCursor => _cursorUnlockers.Count > 0 && _cursorLockers.Count == 0;
    /// <summary>
    /// Returns null when there is no lock, otherwise the highest priority lock. Because the
    /// comparison is strict, ties keep the first one enumerated: with priorities 0, 5, 5 the first
    /// 5 found in the dictionary is returned.
    /// </summary>
    public CursorLock? LockCursor
    {
        get
        {
            if (_cursorLockers.Count == 0) return null;
            CursorLock? max = null;
            foreach (var kv in _cursorLockers)
                if (max is null || max.priority < kv.Value.priority) max = kv.Value;
            return max;
        }
    }

    /// <summary>
    /// True for the length of Update. While it is set, register and unregister calls go to the
    /// pending lists below, not to the lists Update is iterating.
    /// </summary>
    private bool _runningUpdate;
	private List<IInputUpdateReceiver> _receivers = new List<IInputUpdateReceiver>();
	private List<InputGroup> _inputGroups = new List<InputGroup>();
    private HashSet<IWorldElement> _cursorUnlockers = new HashSet<IWorldElement>();
    private Dictionary<IWorldElement, CursorLock> _cursorLockers = new Dictionary<IWorldElement, CursorLock>();

    private List<IInputUpdateReceiver>? _receiversToAdd;
	private List<IInputUpdateReceiver>? _receiversToRemove;
	private List<InputGroup>? _inputGroupsToAdd;
	private List<InputGroup>? _inputGroupsToRemove;
	
    public InputBindingManager(World world)
	{
		World = world;
		BlockManager = new InputBlockManager(world);
		// A new binding generator or controller only sets a flag, and the rebind happens in the
		// next Update.
		world.InputInterface.BindingGeneratorAdded += InputInterface_BindingGeneratorAdded;
		world.InputInterface.ControllerRegistered += InputInterface_ControllerRegistered;

		Settings.RegisterComponentChanges<DebugSettings>(OnDebugSettingsChanged);
    }

    private void InputInterface_ControllerRegistered(IStandardController obj)
    {
		InvalidateBindings();
    }

    private void OnDebugSettingsChanged(DebugSettings settings)
    {
		_debugSettings = settings;
    }

    private void InputInterface_BindingGeneratorAdded(IBindingGenerator obj)
	{
		InvalidateBindings();
	}
	
	public void InvalidateBindings()
	{
		_rebuildBindings = true;
	}

	public void RegisterInputGroup(InputGroup group, IWorldElement owner, Action? onUpdate = null, Action? onEvaluate = null)
	{
		group.RegisterManager(this, owner, onUpdate, onEvaluate);
        // The group is bound right away, even when adding it to the list is deferred.
        Engine.InputInterface.Bind(group);
        if (_runningUpdate)
		{
			Pool.BorrowIfNull(ref _inputGroupsToAdd);
			_inputGroupsToAdd!.Add(group);
		}
		else
		{
			_inputGroups.Add(group);
		}
	}

	public void UnregisterInputGroup<G>(ref G? group) where G : InputGroup
	{
		if (_runningUpdate)
		{
			Pool.BorrowIfNull(ref _inputGroupsToRemove);
			_inputGroupsToRemove!.Add(group!);
		}
		else
		{
			_inputGroups.Remove(group!);
		}
		// Clears the caller's reference.
		group = null;
	}

	public void RegisterInputEventReceiver(IInputUpdateReceiver receiver)
	{
		if (receiver == null) throw new ArgumentNullException(nameof(receiver));
		if (_runningUpdate)
		{
			Pool.BorrowIfNull(ref _receiversToAdd);
			_receiversToAdd!.Add(receiver);
		}
		else
		{
			_receivers.Add(receiver);
		}
	}

    public void UnregisterInputEventReceiver(IInputUpdateReceiver receiver)
    {
        if (_runningUpdate)
        {
			Pool.BorrowIfNull(ref _receiversToRemove);
            _receiversToRemove!.Add(receiver);
        }
        else
        {
            _receivers.Remove(receiver);
        }
	}

    public void RegisterCursorUnlock(IWorldElement element)
    {
        if (!_cursorUnlockers.Add(element)) throw new Exception("Trying to register cursor unlock twice! Element:\n" + element.ParentHierarchyToString());
    }

	public CursorLock RegisterCursorLock(IWorldElement element, int2 position, int priority = 0)
	{
        if (_cursorLockers.ContainsKey(element)) throw new Exception("Trying to register cursor lock twice! Element:\n" + element.ParentHierarchyToString());
		var lk = new CursorLock();
		lk.position = position;
		lk.priority = priority;
        _cursorLockers.Add(element, lk);
		return lk;
    }

    public void UnregisterCursorUnlock(IWorldElement element)
    {
		_cursorUnlockers.Remove(element);
    }

	public void UnregisterCursorLock(IWorldElement element)
	{
		_cursorLockers.Remove(element);
	}

    private static readonly Action<IInputUpdateReceiver> _beforeInputUpdate = i => i.BeforeInputUpdate();
	private static readonly Action<IInputUpdateReceiver> _afterInputUpdate = i => i.AfterInputUpdate();

	private bool _rebuildBindings;
	private DebugSettings? _debugSettings;

	public void Update()
	{
        _runningUpdate = true;

        // Requests from removed elements are dropped before anything else, so they stop affecting
        // the cursor this frame.
        _cursorUnlockers.RemoveWhere(e => e.IsRemoved);
        if (_cursorLockers.Count > 0)
        {
            List<IWorldElement> toRemove = Pool.BorrowList<IWorldElement>();
            foreach (var kv in _cursorLockers)
                if (kv.Key.IsRemoved) toRemove.Add(kv.Key);
            foreach (var rem in toRemove)
                _cursorLockers.Remove(rem);
            Pool.Return(ref toRemove);
        }

        // Active blocks are rebuilt from scratch each frame, starting from the global ones the
        // input interface reports.
        BlockManager.Clear();
		BlockManager.LoadGlobalBlocks();

		// Groups with removed owners are collected first because unregistering changes the list.
		// Since _runningUpdate is already true, each removal is queued and takes effect only at
		// the end of this Update.
		var badGroups = Pool.BorrowHashSet<InputGroup>();
		foreach (var ig in _inputGroups)
			if (ig.Owner.IsRemoved) badGroups.Add(ig);

		foreach (var badGroup in badGroups)
		{
			InputGroup? group = badGroup;
			UnregisterInputGroup(ref group);
		}

		Pool.Return(ref badGroups);
        var sentEvents = Pool.BorrowHashSet<IInputUpdateReceiver>();

        _receivers.RemoveAll((r) => r.IsRemoved);
        // SendInputUpdateEvents merges receivers with groups by order, so the receivers must be
        // sorted by UpdateOrder.
        _receivers.Sort((a, b) => a.UpdateOrder.CompareTo(b.UpdateOrder));

        SendInputUpdateEvents(_beforeInputUpdate, sentEvents);

		// Every group is unbound and bound again against the current generators and controllers.
		if (_rebuildBindings)
		{
			_rebuildBindings = false;

            foreach (var group in _inputGroups)
            {
				group.ClearBindings();
				Engine.InputInterface.Bind(group);
            }
        }

		_inputGroups.Sort(CompareInputGroups);

        // Staged blocks are submitted whenever the priority changes. Blocks from one priority
        // level therefore affect only later levels, never other groups at the same level. For
        // priorities 0, 0, 1, the two groups at 0 do not block each other, but both block the
        // group at 1.
        int? lastPriority = null;
		foreach (var group in _inputGroups)
        {
			if (lastPriority != null && group.Priority != lastPriority)
				BlockManager.SubmitStagedBlocks();

			lastPriority = group.Priority;
			if (group.Active)
			{
				group.Update(World.Time.Delta);
				group.LastEvaluated = true;
				// This is a one-shot request: the registered blocks are also sent to the input
				// interface's global set, then the flag is cleared.
				if (group.SubmitBlocksToGlobal)
				{
					BlockManager.SubmitRegisteredBlocksGlobally();
					group.SubmitBlocksToGlobal = false;
				}
				// NoBlock discards what the group registered. OneTimeBlock stages it once and then
				// falls back to NoBlock. AlwaysBlock stages it on every frame the group is active.
				switch (group.BlockMode)
				{
					case InputBlockMode.NoBlock:
						BlockManager.ClearRegisteredBlocks();
						break;
					case InputBlockMode.OneTimeBlock:
						BlockManager.StageRegisteredBlocks();
						group.BlockMode = InputBlockMode.NoBlock;
						break;
					case InputBlockMode.AlwaysBlock:
						BlockManager.StageRegisteredBlocks();
						break;
				}
			}
			else if (group.LastEvaluated)
			{
				group.Update(World.Time.Delta);
				group.LastEvaluated = false;
			}
        }

		BlockManager.SubmitStagedBlocks();

		SendInputUpdateEvents(_afterInputUpdate, sentEvents);
		Pool.Return(ref sentEvents);

        // Pending changes are applied only after the flag is cleared, and adds run before removes.
        // So a receiver that was not registered before, and was both added and removed during this
        // Update, ends up absent.
        _runningUpdate = false;

		if (_receiversToAdd != null)
		{
			foreach (var receiver in _receiversToAdd)
				_receivers.Add(receiver);
			Pool.Return(ref _receiversToAdd);
		}
		if (_receiversToRemove != null)
		{
			foreach (var receiver in _receiversToRemove)
				_receivers.Remove(receiver);
			Pool.Return(ref _receiversToRemove);
        }
		if (_inputGroupsToAdd != null)
		{
			foreach(var inputGroup in _inputGroupsToAdd)
				_inputGroups.Add(inputGroup);
			Pool.Return(ref _inputGroupsToAdd);
        }
		if (_inputGroupsToRemove != null)
		{
			foreach(var inputGroup in _inputGroupsToRemove)
				_inputGroups.Remove(inputGroup);
			Pool.Return(ref _inputGroupsToRemove);
        }

		// The debug overlay is shown only outside the userspace world and only when the debug
		// setting is on.
		if (!World.IsUserspace() && (_debugSettings?.DebugInputBindings ?? false))
		{
			World.Debug.Text(DebugText());
		}
    }

	/// <summary>
	/// Walks receivers and groups together like a merge. A group's owner is handled first when the
	/// next receiver's UpdateOrder is greater than the group's priority, so on a tie the receiver
	/// goes first. For a receiver with order 2 and groups at priorities 1 and 2, the order is:
	/// owner of group 1, receiver, owner of group 2. sentEvents ensures each receiver gets the
	/// action at most once per pass.
	/// </summary>
	private void SendInputUpdateEvents(Action<IInputUpdateReceiver> action, HashSet<IInputUpdateReceiver> sentEvents)
	{
        sentEvents.Clear();
        int receiverIndex = 0;
        int groupIndex = 0;
        while (receiverIndex < _receivers.Count || groupIndex < _inputGroups.Count)
        {
			bool doInputGroup = receiverIndex >= _receivers.Count || (groupIndex < _inputGroups.Count && _receivers[receiverIndex].UpdateOrder > _inputGroups[groupIndex].Priority);
			if (doInputGroup)
			{
				if (_inputGroups[groupIndex].Owner is IInputUpdateReceiver receiver && sentEvents.Add(receiver))
				{
					IUpdatable updatable = receiver as IUpdatable;
					// The receiver is marked as currently updating, and the finally block pops it
					// so an exception cannot leave it on the stack.
					if (updatable != null)
						World.UpdateManager.NestCurrentlyUpdating(updatable);

					try
					{
						action(receiver);
					}
					catch (Exception ex)
					{
						UniLog.Error($"Exception running BeforeInputUpdate on:\n{receiver}\n{ex}");
					}
					finally
					{
						if (updatable != null)
							World.UpdateManager.PopCurrentlyUpdating(updatable);
					}
				}

				groupIndex++;
				continue;
			}

			var current = _receivers[receiverIndex];
            // A disabled component is skipped without being recorded in sentEvents, so it can
            // still be reached later as a group owner.
            if (current is not IComponentBase cb || cb.Enabled)
			{
				IUpdatable updatable = current as IUpdatable;
				if (updatable != null)
					World.UpdateManager.NestCurrentlyUpdating(updatable);

				try
				{
					if (sentEvents.Add(current))
						action(current);
				}
				catch (Exception ex)
				{
					UniLog.Error($"Exception running Input Update Event on:\n{current}\n{ex}");
				}
				finally
				{
					if (updatable != null)
						World.UpdateManager.PopCurrentlyUpdating(updatable);
				}
			}
            receiverIndex++;
        }
    }

	/// <summary>
	/// Builds rich-text markup: global blockers in red, inactive groups faded, unbound actions
	/// struck through, actions that register no blocks tinted yellow and actions without a value
	/// tinted red.
	/// </summary>
	private string DebugText()
	{
		var sb = Pool.BorrowStringBuilder();
		foreach (var block in BlockManager.GlobalBlockers)
		{
			sb.AppendLine($"<color=red>Global: {block.Key.Name}</color>");
			foreach (var value in block.Value)
				sb.AppendLine($"\t{value}");
		}

		foreach (var group in _inputGroups)
		{
			if (!group.Active)
				sb.Append("<alpha=#55>");

			sb.AppendLine($"<size=125%><b>{group.Name}</b> ({group.Side} {group.Priority})</size>");
			foreach (var action in group.Actions)
			{
				sb.Append('\t');
				if (!action.Value.IsBound)
					sb.Append("<s>");
				if (!action.Value.RegisterBlocks)
					sb.Append("<color=#ffa>");
				else if (!action.Value.HasValue)
					sb.Append("<color=#faa>");
				sb.Append(action.Value.ToString());
				if (!action.Value.RegisterBlocks || !action.Value.HasValue)
					sb.Append("</color>");
				if (!action.Value.IsBound)
					sb.Append("</s>");
				sb.AppendLine();
			}

			if (!group.Active)
				sb.Append("</alpha>");
		}
		var text = sb.ToString();
		Pool.Return(ref sb);
		return text;
	}

	/// <summary>
	/// Sorts by ascending priority. Within one priority, groups with a side come before groups
	/// without one, and the primary hand's side comes first. With the right hand primary and equal
	/// priorities, the order is right, left, then no side.
	/// </summary>
	private int CompareInputGroups(InputGroup a, InputGroup b)
	{
		int comp = a.Priority.CompareTo(b.Priority);
		if (comp != 0) return comp;

		if (a.Side == b.Side) return 0;

		if (a.Side == null && b.Side != null) return 1;
		if (a.Side != null && b.Side == null) return -1;

		if (a.Side == PrimaryHand) return -1;
		return 1;
	}

    /// <summary>
    /// Undoes every subscription the constructor made and drops the world reference.
    /// </summary>
    public void Dispose()
	{
		Settings.UnregisterComponentChanges<DebugSettings>(OnDebugSettingsChanged);
		World!.InputInterface.BindingGeneratorAdded -= InputInterface_BindingGeneratorAdded;
        World!.InputInterface.ControllerRegistered -= InputInterface_ControllerRegistered;
        World = null;
	}
}
