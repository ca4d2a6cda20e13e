/*
 * Node that drives a target field from an evaluated source while hooking writes made to that
 * field. A Proxy component owns the FieldDrive and forwards two callbacks: writes to the driven
 * field go to HandleHook, run immediately at a captured context path, and drive target changes
 * schedule UpdateListenerState. ProxyAdded wires those callbacks, plus the enabled and
 * active-state handlers, and stores the handlers per context so ProxyRemoved can detach the same
 * instances. Changed writes EvaluateValue into the linked target, and StartDrive and StopDrive
 * link or unlink the target and choose the matching continuation.
 */
using System;
using Elements.Core;
using FenrefenEngine;
using FenrefenEngine.ProtoFlux.Runtimes.Execution;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeCategory("Core")]
[NodeOverload("Engine.FieldHook")]
public abstract class FieldHookBase<T> : ProxyVoidNode<FenrefenEngineContext, FieldHookBase<T>.Proxy>, IExecutionChangeListener<FenrefenEngineContext>
{
	[Category(new string[] { "Hidden" })]
	public class Proxy : ProtoFluxEngineProxy
	{
		public FieldDrive<T> Drive;

		internal Action? DriveTargetChanged;

		internal HookFieldSetter<T>? OnFieldSet;

		protected override void OnAwake()
		{
			base.OnAwake();
			// The hook reads OnFieldSet at call time, so setting or clearing it later in
			// ProxyAdded or ProxyRemoved takes effect without registering the hook again.
			Drive.SetupValueSetHook(new HookFieldSetter<T>(delegate(IField<T> field, T value)
			{
				this.OnFieldSet?.Invoke(field, value);
			}));
		}

		protected override void OnChanges()
		{
			// Fires only when the drive's changed flag was set, and clears that flag, so each
			// target change is reported once.
			if (Drive.GetWasChangedAndClear())
			{
				DriveTargetChanged?.Invoke();
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			DriveTargetChanged = null;
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Drive = new FieldDrive<T>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// Indices 0 to 4 are the inherited members and 5 is Drive; any other index throws, so
			// a newly added member needs its own index here.
			return index switch
			{
				0 => persistent, 
				1 => updateOrder, 
				2 => EnabledField, 
				3 => Node, 
				4 => Path, 
				5 => Drive, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}
	}

	/// <summary>
	/// Handler instances are kept per context so that ProxyRemoved can unsubscribe exactly the
	/// delegates that ProxyAdded subscribed.
	/// </summary>
	private ObjectStore<Action<IChangeable>> _enabledChangedHandler;

	private ObjectStore<SlotEvent> _activeChangedHandler;

	public ObjectInput<IField<T>> Target;

	public readonly ValueOutput<bool> IsDriving;

	[PossibleContinuations(new string[] { "OnStartDrive" })]
	public readonly Operation StartDrive;

	[PossibleContinuations(new string[] { "OnStopDrive" })]
	public readonly Operation StopDrive;

	public Continuation OnStartDrive;

	public Continuation OnStopDrive;

	public Call OnHook;

	protected abstract T EvaluateValue(FenrefenEngineContext context);

	protected abstract void HandleHook(T value, FenrefenEngineContext context);

	public bool SourceListensToChanges { get; private set; }

	/// <summary>
	/// Listens only when the proxy is enabled, its slot is active and a target is linked; for
	/// example, an enabled proxy on an inactive slot gives false.
	/// </summary>
	private bool ShouldListen(Proxy proxy)
	{
		if (proxy.Enabled && proxy.Slot.IsActive)
		{
			return proxy.Drive.Target != null;
		}
		return false;
	}

	protected void UpdateListenerState(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy != null)
		{
			bool flag = ShouldListen(proxy);
			// Change tracking is marked dirty only when the state flips, so repeated calls with
			// the same state do no further work.
			if (flag != SourceListensToChanges)
			{
				SourceListensToChanges = flag;
				context.Group.MarkChangeTrackingDirty();
			}
		}
	}

	protected override void ProxyAdded(Proxy proxy, FenrefenEngineContext context)
	{
		// Path and group are captured now because the delegates below run later, outside this
		// context.
		NodeContextPath path = context.CaptureContextPath();
		ProtoFluxNodeGroup group = context.Group;
		HookFieldSetter<T> onFieldSet = delegate(IField<T> field, T value)
		{
			// A write to the driven field runs HandleHook immediately at the captured path, with a
			// fresh context c.
			group.ExecuteImmediatelly(path, delegate(FenrefenEngineContext c)
			{
				HandleHook(value, c);
			});
		};
		context.GetEventDispatcher(out var dispatcher);
		proxy.DriveTargetChanged = delegate
		{
			// A new drive target marks this node as changed and also schedules a recheck of the
			// listener state, because ShouldListen depends on the target.
			group.ChangesDispatcher.MarkChanged(this, path);
			dispatcher.ScheduleEvent(path, delegate(FenrefenEngineContext c)
			{
				UpdateListenerState(c);
			}, true);
		};
		proxy.OnFieldSet = onFieldSet;
		Action<IChangeable> action = delegate
		{
			dispatcher.ScheduleEvent(path, delegate(FenrefenEngineContext c)
			{
				UpdateListenerState(c);
			}, true);
		};
		SlotEvent slotEvent = (Slot _) => dispatcher.ScheduleEvent(path, delegate(FenrefenEngineContext c)
		{
			UpdateListenerState(c);
		}, true);
		proxy.EnabledField.Changed += action;
		proxy.Slot.ActiveChanged += slotEvent;
		_enabledChangedHandler.Write(action, context);
		_activeChangedHandler.Write(slotEvent, context);
		// The initial state is assigned directly, without marking change tracking dirty.
		SourceListensToChanges = ShouldListen(proxy);
	}

	protected override void ProxyRemoved(Proxy proxy, FenrefenEngineContext context, bool inUseByAnotherInstance)
	{
		// When another instance still uses the proxy, its callbacks and subscriptions are left in
		// place.
		if (!inUseByAnotherInstance)
		{
			proxy.DriveTargetChanged = null;
			proxy.OnFieldSet = null;
			proxy.EnabledField.Changed -= _enabledChangedHandler.Read(context);
			proxy.Slot.ActiveChanged -= _activeChangedHandler.Read(context);
			_enabledChangedHandler.Clear(context);
			_activeChangedHandler.Clear(context);
		}
	}

	public void Changed(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy != null && !proxy.IsRemoved)
		{
			IField<T> target = proxy.Drive.Target;
			// Writes only when a target is linked and the link is valid; otherwise the field is
			// left untouched.
			if (target != null && proxy.Drive.IsLinkValid)
			{
				try
				{
					// The proxy is marked as the element currently updating during the write, and
					// finally pops it even if EvaluateValue or the assignment throws.
					context.World.UpdateManager.NestCurrentlyUpdating(proxy);
					target.Value = EvaluateValue(context);
					context.World.LastUpdatedDriveNodes++;
				}
				finally
				{
					context.World.UpdateManager.PopCurrentlyUpdating(proxy);
				}
			}
		}
	}

	private IOperation DoStartDrive(FenrefenEngineContext context)
	{
		if (GetProxy(context) is Proxy proxy)
		{
			IField<T> field = Target.Evaluate(context);
			if (field == null)
			{
				return null;
			}
			// Linking the same field again does nothing and returns no continuation, so
			// OnStartDrive fires only on an actual change.
			if ((object)field == proxy.Drive.Target)
			{
				return null;
			}
			proxy.Drive.ForceLink(field);
			return OnStartDrive.Target;
		}
		return null;
	}

	private IOperation DoStopDrive(FenrefenEngineContext context)
	{
		if (GetProxy(context) is Proxy proxy)
		{
			// With nothing linked there is no continuation, so OnStopDrive fires only when a drive
			// was actually removed.
			if (proxy.Drive.Target == null)
			{
				return null;
			}
			proxy.Drive.Target = null;
			return OnStopDrive.Target;
		}
		return null;
	}

	protected override void ComputeOutputs(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		// True only when there is a proxy, a linked target and a valid link.
		IsDriving.Write(proxy != null && proxy.Drive.Target != null && proxy.Drive.IsLinkValid, context);
	}

	protected FieldHookBase()
	{
		IsDriving = new ValueOutput<bool>(this);
		StartDrive = new Operation(this, 0);
		StopDrive = new Operation(this, 1);
	}
}
