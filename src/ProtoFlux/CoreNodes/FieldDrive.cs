/*
 * Drives a target field with the value a node evaluates. When a proxy is added, the node sets up
 * three callbacks. The proxy's DriveTargetChanged marks this node changed in the group's change
 * dispatcher. The enabled and active change handlers schedule UpdateListenerState. These handlers
 * are kept in per-context stores so that ProxyRemoved can unsubscribe the same delegates.
 * ValueListensToChanges is true only while the proxy is enabled and its slot is active, and a
 * change to it marks the group's change tracking dirty. Changed writes EvaluateValue into the
 * drive target.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace FenrefenEngine.ProtoFlux.CoreNodes;

[NodeCategory("Core")]
public abstract class FieldDriveBase<T> : ProxyVoidNode<FenrefenEngineContext, FieldDriveBase<T>.Proxy>, IExecutionChangeListener<FenrefenEngineContext>
{
	[Category(new string[] { "Hidden" })]
	public class Proxy : ProtoFluxEngineProxy
	{
		public readonly FieldDrive<T> Drive;

		internal System.Action DriveTargetChanged;

		protected override void OnChanges()
		{
			if (Drive.GetWasChangedAndClear())
			{
				DriveTargetChanged?.Invoke();
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// Clearing the delegate releases the captured group, path and node.
			DriveTargetChanged = null;
		}
	}

	private ObjectStore<System.Action<IChangeable>> _enabledChangedHandler;
	private ObjectStore<SlotEvent> _activeChangedHandler;

	public bool ValueListensToChanges { get; private set; }

	private bool ShouldListen(Proxy proxy)
	{
		if (proxy.Enabled)
		{
			return proxy.Slot.IsActive;
		}
		return false;
	}

	protected override void ProxyAdded(Proxy proxy, FenrefenEngineContext context)
	{
		base.ProxyAdded(proxy, context);
		// The path and group are captured now, so the callbacks that run later address this same
		// node instance.
		NodeContextPath path = context.CaptureContextPath();
		ProtoFluxNodeGroup group = context.Group;
		proxy.DriveTargetChanged = delegate
		{
			group.ChangesDispatcher.MarkChanged(this, path);
		};
		context.GetEventDispatcher(out ExecutionEventDispatcher<FenrefenEngineContext> dispatcher);
		// Both handlers defer UpdateListenerState through the dispatcher because the change events
		// carry no execution context, and UpdateListenerState needs one.
		System.Action<IChangeable> action = delegate
		{
			dispatcher.ScheduleEvent(path, delegate(FenrefenEngineContext c)
			{
				UpdateListenerState(c);
			});
		};
		SlotEvent slotEvent = delegate
		{
			dispatcher.ScheduleEvent(path, delegate(FenrefenEngineContext c)
			{
				UpdateListenerState(c);
			});
		};
		proxy.EnabledField.Changed += action;
		proxy.Slot.ActiveChanged += slotEvent;
		_enabledChangedHandler.Write(action, context);
		_activeChangedHandler.Write(slotEvent, context);
		ValueListensToChanges = ShouldListen(proxy);
	}

	protected override void ProxyRemoved(Proxy proxy, FenrefenEngineContext context, bool inUseByAnotherInstance)
	{
		// While another instance still uses this proxy, its subscriptions and stored handlers are
		// left in place.
		if (!inUseByAnotherInstance)
		{
			proxy.DriveTargetChanged = null;
			// The stores return the exact delegates subscribed in ProxyAdded, which is what -=
			// needs to detach them.
			proxy.EnabledField.Changed -= _enabledChangedHandler.Read(context);
			proxy.Slot.ActiveChanged -= _activeChangedHandler.Read(context);
			((IStore<System.Action<IChangeable>>)(object)_enabledChangedHandler).Clear(context);
			((IStore<SlotEvent>)(object)_activeChangedHandler).Clear(context);
		}
	}

	protected void UpdateListenerState(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy != null)
		{
			bool flag = ShouldListen(proxy);
			if (flag != ValueListensToChanges)
			{
				ValueListensToChanges = flag;
				context.Group.MarkChangeTrackingDirty();
			}
		}
	}

	public void Changed(FenrefenEngineContext context)
	{
		Proxy proxy = GetProxy(context);
		if (proxy == null)
		{
			return;
		}
		IField<T> target = proxy.Drive.Target;
		if (target == null || !proxy.Drive.IsLinkValid)
		{
			return;
		}
		try
		{
			// The finally block pops the proxy even when evaluation or the assignment throws, so
			// nest and pop stay paired.
			context.World.UpdateManager.NestCurrentlyUpdating(proxy);
			target.Value = EvaluateValue(context);
			context.World.LastUpdatedDriveNodes++;
		}
		finally
		{
			context.World.UpdateManager.PopCurrentlyUpdating(proxy);
		}
	}

	protected abstract T EvaluateValue(FenrefenEngineContext context);
}
public class ValueFieldDrive<T> : FieldDriveBase<T> where T : unmanaged
{
	public ValueInput<T> Value;

	protected override T EvaluateValue(FenrefenEngineContext context)
	{
		return Value.Evaluate(context);
	}
}
public class ObjectFieldDrive<T> : FieldDriveBase<T>
{
	public ObjectInput<T> Value;

	protected override T EvaluateValue(FenrefenEngineContext context)
	{
		return Value.Evaluate(context);
	}
}
