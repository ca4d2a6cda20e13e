/*
 * Coordinates every ProtoFlux node group of one world: it queues dirty nodes and groups, rebuilds
 * them in batches, and runs per-frame updates, events and change propagation. RebuildAndCleanup
 * rebuilds change tracking first, then nodes and groups, then disposes groups flagged for removal
 * and destroys queued proxies that have no AssociatedInstance. Execution contexts are pooled:
 * BorrowContext binds one to a group and marks it active, ReturnContext resets and recycles it,
 * and AbortAllContexts flags the active ones. Only the update, continuous-change and event lists
 * are used under locks.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using ProtoFlux.Runtimes.Execution;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine.ProtoFlux;

public class ProtoFluxController : IDisposable
{
	public const string PROTOFLUX_FLAG = "ProtoFlux";

	/// <summary>
	/// Every allocated group; a group leaves this list only in RebuildAndCleanup, where it is
	/// disposed once flagged ShouldBeRemoved.
	/// </summary>
	private List<ProtoFluxNodeGroup> _groups = new List<ProtoFluxNodeGroup>();

	/// <summary>
	/// A list, so it keeps duplicates; Rebuild skips entries that are disposed or already built.
	/// </summary>
	private List<ProtoFluxNode> _dirtyNodes = new List<ProtoFluxNode>();

	private List<ProtoFluxNodeGroup> _dirtyGroups = new List<ProtoFluxNodeGroup>();

	private List<ProtoFluxNodeGroup> _groupsToUpdate = new List<ProtoFluxNodeGroup>();

	private List<ProtoFluxNodeGroup> _groupsWithContinuousChanges = new List<ProtoFluxNodeGroup>();

	private List<ProtoFluxNodeGroup> _eventDispatchGroups = new List<ProtoFluxNodeGroup>();

	private List<ProtoFluxNodeGroup> _changedGroups = new List<ProtoFluxNodeGroup>();

	/// <summary>
	/// Sets, so scheduling the same group twice before the next pass rebuilds it once.
	/// </summary>
	private HashSet<ProtoFluxNodeGroup> _groupsToRebuild = new HashSet<ProtoFluxNodeGroup>();

	private HashSet<ProtoFluxNodeGroup> _groupsToRebuildTracking = new HashSet<ProtoFluxNodeGroup>();

	/// <summary>
	/// Returned contexts waiting for reuse; the pool never shrinks, so it grows to the peak number
	/// borrowed at once.
	/// </summary>
	private Stack<FenrefenEngineContext> _contextPool = new Stack<FenrefenEngineContext>();

	private ConcurrentDictionary<FenrefenEngineContext, byte> _activeContexts = new ConcurrentDictionary<FenrefenEngineContext, byte>();

	private int _globalCallCount;

	private List<ProtoFluxEngineProxy> _proxiesToCleanup = new List<ProtoFluxEngineProxy>();

	/// <summary>
	/// Set by Rebuild when it meets a group flagged for removal, so RebuildAndCleanup scans _groups
	/// only when needed.
	/// </summary>
	private bool _removeGroups;

	public World World { get; private set; }

	public int GroupsToRebuildCount => _groupsToRebuild.Count;

	public int GroupsToRebuildTrackingCount => _groupsToRebuildTracking.Count;

	public int DirtyNodesCount => _dirtyNodes.Count;

	public int DirtyGroupsCount => _dirtyGroups.Count;

	public ProtoFluxController(World owner)
	{
		World = owner;
	}

	/// <summary>
	/// Atomic, so concurrent callers each get a distinct value; past int.MaxValue it wraps to
	/// int.MinValue.
	/// </summary>
	public int IncrementCallCounter()
	{
		return Interlocked.Increment(ref _globalCallCount);
	}

	public void RegisterDirtyNode(ProtoFluxNode node)
	{
		if (node == null)
		{
			throw new ArgumentNullException("node");
		}
		_dirtyNodes.Add(node);
	}

	public void RegisterDirtyGroup(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		_dirtyGroups.Add(group);
	}

	public void ScheduleGroupRebuild(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		// A full rebuild drops any pending tracking-only rebuild of the group, while
		// ScheduleGroupTrackingRebuild leaves a queued full rebuild in place.
		_groupsToRebuild.Add(group);
		_groupsToRebuildTracking.Remove(group);
	}

	public void ScheduleGroupTrackingRebuild(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		_groupsToRebuildTracking.Add(group);
	}

	internal void RegisterGroupForUpdates(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		// RunNodeUpdates holds this lock while iterating, so registrations from other threads wait
		// until the pass ends.
		lock (_groupsToUpdate)
		{
			_groupsToUpdate.Add(group);
		}
	}

	internal void UnregisterGroupFromUpdates(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		lock (_groupsToUpdate)
		{
			_groupsToUpdate.Remove(group);
		}
	}

	internal void RegisterGroupForContinuousChanges(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		lock (_groupsWithContinuousChanges)
		{
			_groupsWithContinuousChanges.Add(group);
		}
	}

	internal void UnregisterGroupFromContinuousChanges(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		lock (_groupsWithContinuousChanges)
		{
			_groupsWithContinuousChanges.Remove(group);
		}
	}

	internal void RegisterEvent(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		lock (_eventDispatchGroups)
		{
			_eventDispatchGroups.Add(group);
		}
	}

	internal void RegisterChange(ProtoFluxNodeGroup group)
	{
		if (group == null)
		{
			throw new ArgumentNullException("group");
		}
		_changedGroups.Add(group);
	}

	internal void RegisterProxyToCleanup(ProtoFluxEngineProxy proxy)
	{
		if (proxy == null)
		{
			throw new ArgumentNullException("proxy");
		}
		// Destruction waits for RebuildAndCleanup, which destroys the proxy only if its
		// AssociatedInstance is null by then.
		_proxiesToCleanup.Add(proxy);
	}

	public ProtoFluxNodeGroup AllocateGroup()
	{
		ProtoFluxNodeGroup protoFluxNodeGroup = new ProtoFluxNodeGroup(this);
		_groups.Add(protoFluxNodeGroup);
		// A new group is queued as dirty at once, so the next Rebuild builds it.
		RegisterDirtyGroup(protoFluxNodeGroup);
		return protoFluxNodeGroup;
	}

	public FenrefenEngineContext BorrowContext(ProtoFluxNodeGroup nodeGroup)
	{
		FenrefenEngineContext context;
		if (_contextPool.Count == 0)
		{
			context = new FenrefenEngineContext();
		}
		else
		{
			context = _contextPool.Pop();
		}
		context.Group = nodeGroup;
		context.SharedScope = nodeGroup.SharedScope;
		context.SetEventDispatcher(nodeGroup.EventDispatcher);
		context.Updates = nodeGroup.UpdatesDispatcher;
		context.Changes = nodeGroup.ChangesDispatcher;
		if (!_activeContexts.TryAdd(context, 0))
		{
			throw new InvalidOperationException("Context is already active");
		}
		return context;
	}

	public FenrefenEngineContext CaptureContextFrom(FenrefenEngineContext sourceContext)
	{
		FenrefenEngineContext fenrefenEngineContext = BorrowContext(sourceContext.Group);
		fenrefenEngineContext.CaptureContextFrom(sourceContext);
		return fenrefenEngineContext;
	}

	/// <summary>
	/// Nulls the caller's variable so a pooled context is not used after return. A context that is
	/// not active, such as one returned twice, throws before anything is reset.
	/// </summary>
	public void ReturnContext(ref FenrefenEngineContext context)
	{
		if (!_activeContexts.TryRemove(context, out var _))
		{
			throw new InvalidOperationException("Context is not active");
		}
		context.ClearExecutionDepth();
		context.Group = null;
		context.SharedScope = null;
		context.SetEventDispatcher(null);
		context.Updates = null;
		context.Changes = null;
		// Clearing AbortExecution lets a context flagged by AbortAllContexts start clean when
		// borrowed again.
		context.AbortExecution = false;
		_contextPool.Push(context);
		context = null;
	}

	public void RebuildChangeTracking()
	{
		if (_groupsToRebuildTracking.Count == 0)
		{
			return;
		}
		foreach (ProtoFluxNodeGroup group in _groupsToRebuildTracking)
		{
			group.RebuildChangeTracking();
		}
		// Cleared after the loop because a HashSet cannot be modified while it is enumerated.
		_groupsToRebuildTracking.Clear();
	}

	public void Rebuild()
	{
		if (_groupsToRebuild.Count == 0 && _dirtyNodes.Count == 0 && _dirtyGroups.Count == 0)
		{
			return;
		}
		foreach (ProtoFluxNodeGroup group in _groupsToRebuild)
		{
			group.MarkNodesForRebuild();
		}
		_groupsToRebuild.Clear();
		// Count is re-read on each pass, so nodes appended while rebuilding are handled in the
		// same call.
		for (int i = 0; i < _dirtyNodes.Count; i++)
		{
			ProtoFluxNode protoFluxNode = _dirtyNodes[i];
			if (!protoFluxNode.IsDisposed && !protoFluxNode.IsBuilt)
			{
				ProtoFluxNodeGroup builtInGroup = null;
				protoFluxNode.Rebuild(ref builtInGroup);
			}
		}
		int rebuiltCount = 0;
		for (int j = 0; j < _dirtyGroups.Count; j++)
		{
			ProtoFluxNodeGroup protoFluxNodeGroup = _dirtyGroups[j];
			// A group flagged for removal is not rebuilt; it only sets _removeGroups for
			// RebuildAndCleanup.
			if (!protoFluxNodeGroup.ShouldBeRemoved)
			{
				protoFluxNodeGroup.Rebuild();
				rebuiltCount++;
			}
			else
			{
				_removeGroups = true;
			}
		}
		// These stats accumulate across calls and count skipped or duplicate entries; for example,
		// Rebuild calls with 3 and then 5 dirty nodes add 8.
		World.LastDirtyNodes += _dirtyNodes.Count;
		World.LastRebuiltNodeGroups += rebuiltCount;
		_dirtyGroups.Clear();
		_dirtyNodes.Clear();
	}

	public void RebuildAndCleanup()
	{
		RebuildChangeTracking();
		Rebuild();
		if (_removeGroups)
		{
			_groups.RemoveAll((ProtoFluxNodeGroup g) => {
				if (g.ShouldBeRemoved)
				{
					g.Dispose();
					return true;
				}
				return false;
			});
			_removeGroups = false;
		}
		// Only proxies with a null AssociatedInstance are destroyed, yet every queued entry is
		// dropped from the list.
		foreach (ProtoFluxEngineProxy toCleanup in _proxiesToCleanup)
		{
			if (toCleanup.AssociatedInstance == null)
			{
				toCleanup.Destroy();
			}
		}
		_proxiesToCleanup.Clear();
	}

	public void RunNodeUpdates()
	{
		lock (_groupsToUpdate)
		{
			// Count is taken once; groups added on this thread during the pass, which the
			// reentrant lock allows, wait for the next call.
			int count = _groupsToUpdate.Count;
			for (int i = 0; i < count; i++)
			{
				_groupsToUpdate[i].RunNodeUpdates();
			}
			World.LastUpdatedNodeGroups = count;
		}
	}

	public void RunNodeEvents()
	{
		lock (_eventDispatchGroups)
		{
			int count = _eventDispatchGroups.Count;
			for (int i = 0; i < count; i++)
			{
				_eventDispatchGroups[i].RunNodeEvents();
			}
			// Only the entries just run are removed, so groups registered during dispatch stay
			// queued for the next call.
			_eventDispatchGroups.RemoveRange(0, count);
			World.LastNodeEvents = count;
		}
	}

	public void RunContinuousChanges()
	{
		lock (_groupsWithContinuousChanges)
		{
			int count = _groupsWithContinuousChanges.Count;
			for (int i = 0; i < count; i++)
			{
				_groupsWithContinuousChanges[i].RunNodeChanges();
			}
			World.LastContinuousChangeNodeGroups = count;
		}
	}

	public void RunDiscreteChanges()
	{
		int count = _changedGroups.Count;
		for (int i = 0; i < count; i++)
		{
			// Groups registered for continuous changes are skipped, because RunContinuousChanges
			// runs their changes.
			if (!_changedGroups[i].RegisteredForContinuousChanges)
			{
				_changedGroups[i].RunNodeChanges();
			}
		}
		World.LastChangedNodeGroups = count;
		_changedGroups.RemoveRange(0, count);
	}

	public void AbortAllContexts()
	{
		// Nothing is aborted while the world runs a long blocking task.
		if (!World.IsRunningLongBlockingTask)
		{
			try
			{
				// Enumerating a ConcurrentDictionary does not throw if contexts are borrowed or
				// returned meanwhile, though such contexts may be missed.
				foreach (KeyValuePair<FenrefenEngineContext, byte> activeContext in _activeContexts)
				{
					activeContext.Key.AbortExecution = true;
				}
			}
			catch (Exception arg)
			{
				UniLog.Error($"Exception aborting execution:\n{arg}");
			}
		}
	}

	public void Dispose()
	{
	}
}
