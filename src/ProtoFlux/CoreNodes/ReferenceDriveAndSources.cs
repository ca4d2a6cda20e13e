/*
 * Wires ProtoFlux nodes to engine elements: one node drives a reference, and the others expose a
 * bound element, reference, user or value as a node output, with read and write access where they
 * act as variables. Source nodes keep, per execution context, the element they currently listen to
 * and the handler they attached. When that element raises Changed, the node's output is reported
 * through the context's change dispatcher. Any new source must first have the old handler detached
 * before the new one is attached and stored. The drive node works the other way: its proxy's drive
 * link reports changes, and those changes mark the node changed for the captured context path;
 * Changed then pushes the evaluated Target into the driven reference.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

#pragma warning disable 0168 // variable declared but not used
#pragma warning disable 0219 // variable assigned but not used

namespace FenrefenEngine.ProtoFlux.CoreNodes
{
	[NodeCategory("Core")]
	public class ReferenceDrive<T> : ProxyVoidNode<FenrefenEngineContext, ReferenceDrive<T>.Proxy>, IExecutionChangeListener<FenrefenEngineContext> where T : class, IWorldElement
	{
		[ChangeListener]
		public ObjectInput<T> Target;

		/// <summary>
		/// The path and group are captured now, so the callback later marks this node changed in
		/// the context where the proxy was added, even when it fires outside any evaluation.
		/// </summary>
		protected override void ProxyAdded(Proxy proxy, FenrefenEngineContext context)
		{
			base.ProxyAdded(proxy, context);
			NodeContextPath target = context.CaptureContextPath();
			ProtoFluxNodeGroup group = context.Group;
			proxy.DriveTargetChanged = delegate
			{
				group.ChangesDispatcher.MarkChanged(this, target);
			};
		}

		protected override void ProxyRemoved(Proxy proxy, FenrefenEngineContext context, bool inUseByAnotherInstance)
		{
			base.ProxyRemoved(proxy, context, inUseByAnotherInstance);
			// A proxy still used by another instance keeps its callback, because that instance
			// still needs it.
			if (!inUseByAnotherInstance)
			{
				proxy.DriveTargetChanged = null;
			}
		}

		/// <summary>
		/// Writes are skipped when there is no proxy, no driven reference, or no valid link, so an
		/// unlinked drive never touches the target.
		/// </summary>
		public void Changed(FenrefenEngineContext context)
		{
			Proxy proxy = GetProxy(context);
			SyncRef<T> syncRef = proxy?.Drive.Target;
			if (syncRef == null || !proxy.Drive.IsLinkValid)
			{
				return;
			}
			T t = Target.Evaluate(context, null);
			// A local element cannot be put into a reference that is not itself local. In that
			// case the previous target stays in place, and no error is raised.
			if (t != null && t.IsLocalElement && !syncRef.IsLocalElement)
			{
				return;
			}
			try
			{
				// Marking the proxy as currently updating around the assignment lets the write be
				// attributed to this drive. The finally block pops it even if the assignment
				// throws, which keeps the nesting balanced.
				context.World.UpdateManager.NestCurrentlyUpdating(proxy);
				syncRef.Target = t;
				context.World.LastUpdatedDriveNodes++;
			}
			finally
			{
				context.World.UpdateManager.PopCurrentlyUpdating(proxy);
			}
		}

		[Category("Hidden")]
		public class Proxy : ProtoFluxEngineProxy
		{
			public RefDrive<T> Drive;

			internal Action DriveTargetChanged;

			/// <summary>
			/// Only a change flagged on the drive link fires the callback, and reading the flag
			/// clears it, so one change causes one notification.
			/// </summary>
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
				DriveTargetChanged = null;
			}

			public static Proxy __New()
			{
				return new Proxy();
			}

			protected override void InitializeSyncMembers()
			{
				base.InitializeSyncMembers();
				Drive = new RefDrive<T>();
			}

			/// <summary>
			/// Index order is part of the sync-member layout: the five base members come first, and
			/// Drive sits at 5. Any other index throws.
			/// </summary>
			public override ISyncMember GetSyncMember(int index)
			{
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
	}
	[NodeOverload("Engine.ChangeableSource")]
	[NodeCategory("Core")]
	[ChangeSource]
	public abstract class ChangeableSource<E, T> : ObjectFunctionNode<FenrefenEngineContext, T> where E : class, IChangeable
	{
		public readonly GlobalRef<E> Source;

		/// <summary>
		/// Per-context record of the element whose Changed event carries _handler, so the exact
		/// delegate can be removed later.
		/// </summary>
		private ObjectStore<E> _registered;

		private ObjectStore<Action<IChangeable>> _handler;

		protected ChangeableSource()
		{
			Source = new GlobalRef<E>(this, 0);
		}

		protected abstract override T Compute(FenrefenEngineContext context);

		private void OnSourceChanged(E source, FenrefenEngineContext context)
		{
			// The incoming source is filtered before comparison. Re-binding the same element is a
			// no-op, so the handler is never attached twice.
			E val = _registered.Read(context);
			source = source.FilterWorldElement();
			if (val == source)
			{
				return;
			}
			if (val != null)
			{
				val.Changed -= _handler.Read(context);
				// The subclass hook runs after the base Changed handler is detached and receives
				// the old element, so it can undo its own extra subscriptions.
				UnregisterHandler(val, context);
			}
			if (source != null)
			{
				NodeContextPath nodeContextPath = context.CaptureContextPath();
				ElementPath<IOutput> element = new(this, nodeContextPath);
				ExecutionChangesDispatcher<FenrefenEngineContext> changes = context.Changes;
				// The closure captures the dispatcher and the output path rather than the context,
				// so a later Changed reports this output for the context path it was registered
				// under.
				Action<IChangeable> value = delegate
				{
					changes.OutputChanged(element);
				};
				source.Changed += value;
				// The hook runs before the stores are written. Subclass state is set up alongside,
				// but separate from, the base registration.
				RegisterHandler(source, nodeContextPath, context);
				_registered.Write(source, context);
				_handler.Write(value, context);
			}
			else
			{
				_registered.Clear(context);
				_handler.Clear(context);
				// With no source left, subclasses drop all their per-context state without
				// receiving an element to detach from.
				ClearHandlers(context);
			}
		}

		protected virtual void RegisterHandler(E source, NodeContextPath path, FenrefenEngineContext context)
		{
		}

		protected virtual void UnregisterHandler(E source, FenrefenEngineContext context)
		{
		}

		protected virtual void ClearHandlers(FenrefenEngineContext context)
		{
		}
	}
	/// <summary>
	/// Outputs the bound element itself, filtered the same way as on registration.
	/// </summary>
	public class ElementSource<T> : ChangeableSource<T, T> where T : class, IChangeable
	{
		protected override T Compute(FenrefenEngineContext context)
		{
			return context.CurrentScope.ReadGlobal(Source).FilterWorldElement();
		}
	}
	[NodeOverload("Engine.RefSource")]
	public class ReferenceSource<T> : ChangeableSource<SyncRef<T>, T>, IVariable<FenrefenEngineContext, T>, INode where T : class, IWorldElement
	{
		protected override T Compute(FenrefenEngineContext context)
		{
			return Read(context);
		}

		public T Read(FenrefenEngineContext context)
		{
			SyncRef<T> syncRef = context.CurrentScope.ReadGlobal(Source);
			return syncRef?.Target;
		}

		/// <summary>
		/// Returns false instead of throwing when the write is not allowed. That covers an unbound
		/// or removed reference, one driven without a hook, or one marked direct-access only.
		/// </summary>
		public bool Write(T value, FenrefenEngineContext context)
		{
			SyncRef<T> syncRef = context.CurrentScope.ReadGlobal(Source);
			if (syncRef == null || syncRef.IsRemoved)
			{
				return false;
			}
			if (syncRef.IsDriven && !syncRef.IsHooked)
			{
				return false;
			}
			if (syncRef.DirectAccessOnly)
			{
				return false;
			}
			// The value is filtered before assignment, the same as a newly bound source.
			syncRef.Target = value.FilterWorldElement();
			return true;
		}
	}
	/// <summary>
	/// Besides the element's own Changed, the output also re-evaluates when the slot's world
	/// transform changes.
	/// </summary>
	public class SlotSource : ChangeableSource<Slot, Slot>
	{
		private ObjectStore<SlotEvent> _transformHandler;

		protected override Slot Compute(FenrefenEngineContext context)
		{
			return context.CurrentScope.ReadGlobal(Source);
		}

		protected override void RegisterHandler(Slot source, NodeContextPath path, FenrefenEngineContext context)
		{
			ExecutionChangesDispatcher<FenrefenEngineContext> changes = context.Changes;
			ElementPath<IOutput> element = new ElementPath<IOutput>(this, path);
			SlotEvent slotEvent = delegate
			{
				changes.OutputChanged(element);
			};
			source.WorldTransformChanged += slotEvent;
			// The transform handler is kept per context so UnregisterHandler can remove the same
			// delegate from the old slot.
			_transformHandler.Write(slotEvent, context);
		}

		protected override void UnregisterHandler(Slot source, FenrefenEngineContext context)
		{
			source.WorldTransformChanged -= _transformHandler.Read(context);
			_transformHandler.Clear(context);
		}

		protected override void ClearHandlers(FenrefenEngineContext context)
		{
			_transformHandler.Clear(context);
		}
	}
	public class SlotRefSource : ChangeableSource<SyncRef<Slot>, SyncRef<Slot>>
	{
		private ObjectStore<Slot> _registeredSlot;

		private ObjectStore<ReferenceEvent<Slot>> _targetChangeHandler;

		private ObjectStore<SlotEvent> _transformHandler;

		protected override SyncRef<Slot> Compute(FenrefenEngineContext context)
		{
			return context.CurrentScope.ReadGlobal(Source).FilterWorldElement();
		}

		protected override void RegisterHandler(SyncRef<Slot> source, NodeContextPath path, FenrefenEngineContext context)
		{
			// A target change is not handled inline. It is scheduled through the event dispatcher
			// at the captured path, so HandleTargetChange runs in this node's context with the new
			// target.
			context.GetEventDispatcher(out ExecutionEventDispatcher<FenrefenEngineContext> dispatcher);
			ReferenceEvent<Slot> referenceEvent = delegate(SyncRef<Slot> r)
			{
				dispatcher.ScheduleEvent(path, HandleTargetChange, r.Target, true);
			};
			source.OnTargetChange += referenceEvent;
			_targetChangeHandler.Write(referenceEvent, context);
			// The current target is hooked immediately, because OnTargetChange only fires for
			// later changes.
			HandleTargetChange(context, source.Target);
		}

		protected override void UnregisterHandler(SyncRef<Slot> source, FenrefenEngineContext context)
		{
			Slot slot = _registeredSlot.Read(context);
			if (slot != null)
			{
				slot.WorldTransformChanged -= _transformHandler.Read(context);
				_registeredSlot.Clear(context);
				_transformHandler.Clear(context);
			}
			source.OnTargetChange -= _targetChangeHandler.Read(context);
		}

		protected override void ClearHandlers(FenrefenEngineContext context)
		{
			_registeredSlot.Clear(context);
			_targetChangeHandler.Clear(context);
			_transformHandler.Clear(context);
		}

		/// <summary>
		/// Moves the transform subscription from the previously followed slot to the new target. A
		/// target that is not a Slot is treated as null, so only the old subscription is removed.
		/// </summary>
		private void HandleTargetChange(FenrefenEngineContext context, object target)
		{
			Slot slot = _registeredSlot.Read(context);
			Slot slot2 = target as Slot;
			if (slot == slot2)
			{
				return;
			}
			if (slot != null)
			{
				slot.WorldTransformChanged -= _transformHandler.Read(context);
				_registeredSlot.Clear(context);
				_transformHandler.Clear(context);
			}
			if (slot2 != null)
			{
				ExecutionChangesDispatcher<FenrefenEngineContext> changes = context.Changes;
				NodeContextPath path = context.CaptureContextPath();
				ElementPath<IOutput> element = new ElementPath<IOutput>(this, path);
				SlotEvent slotEvent = delegate
				{
					changes.OutputChanged(element);
				};
				slot2.WorldTransformChanged += slotEvent;
				_registeredSlot.Write(slot2, context);
				_transformHandler.Write(slotEvent, context);
			}
		}
	}
	/// <summary>
	/// A user reference exposed as a User variable, with the output re-evaluating on the
	/// reference's Changed.
	/// </summary>
	public class UserRefSource : ChangeableSource<UserRef, UserRef>, IVariable<FenrefenEngineContext, User>, INode
	{
		public User Read(FenrefenEngineContext context)
		{
			UserRef userRef = Source.Read(context);
			return userRef?.Target;
		}

		/// <summary>
		/// Rejects an unbound or removed reference and a driven one without a hook. In those cases
		/// it returns false.
		/// </summary>
		public bool Write(User value, FenrefenEngineContext context)
		{
			UserRef userRef = context.CurrentScope.ReadGlobal(Source);
			if (userRef == null || userRef.IsRemoved)
			{
				return false;
			}
			if (userRef.IsDriven && !userRef.IsHooked)
			{
				return false;
			}
			userRef.Target = value.FilterWorldElement();
			return true;
		}

		protected override UserRef Compute(FenrefenEngineContext context)
		{
			return Source.Read(context);
		}
	}
	[NodeCategory("Core")]
	public class UserRefAsVariable : ObjectFunctionNode<FenrefenEngineContext, IVariable<FenrefenEngineContext, User>>, IVariable<FenrefenEngineContext, User>, INode
	{
		public ObjectInput<UserRef> UserRef;

		protected override IVariable<FenrefenEngineContext, User> Compute(FenrefenEngineContext context)
		{
			return this;
		}

		public User Read(FenrefenEngineContext context)
		{
			UserRef userRef = this.UserRef.Evaluate(context);
			if (userRef == null)
			{
				return null;
			}
			return userRef.Target;
		}

		/// <summary>
		/// Unlike UserRefSource, this neither checks for removal nor filters the assigned value; it
		/// only refuses when there is no reference or it is driven without a hook.
		/// </summary>
		public bool Write(User value, FenrefenEngineContext context)
		{
			UserRef userRef = this.UserRef.Evaluate(context);
			if (userRef == null)
			{
				return false;
			}
			if (userRef.IsDriven && !userRef.IsHooked)
			{
				return false;
			}
			userRef.Target = value;
			return true;
		}
	}
	[NodeOverload("Engine.Source")]
	[NodeCategory("Core")]
	[ChangeSource]
	public class ValueSource<T> : ValueFunctionNode<FenrefenEngineContext, T>, IVariable<FenrefenEngineContext, T>, INode where T : unmanaged
	{
		public readonly GlobalRef<IValue<T>> Source;

		private ObjectStore<IChangeable> _registered;

		private ObjectStore<Action<IChangeable>> _handler;

		public ValueSource()
		{
			Source = new GlobalRef<IValue<T>>(this, 0);
		}

		/// <summary>
		/// Same swap as ChangeableSource, without filtering: an identical source returns early, the
		/// old handler is detached, and the new one is attached and stored per context.
		/// </summary>
		private void OnSourceChanged(IValue<T> source, FenrefenEngineContext context)
		{
			IChangeable changeable = _registered.Read(context);
			if (changeable == source)
			{
				return;
			}
			if (changeable != null)
			{
				changeable.Changed -= _handler.Read(context);
			}
			if (source != null)
			{
				NodeContextPath nodeContextPath = context.CaptureContextPath();
				ElementPath<IOutput> element = new ElementPath<IOutput>(this, nodeContextPath);
				ExecutionChangesDispatcher<FenrefenEngineContext> changes = context.Changes;
				Action<IChangeable> value = delegate
				{
					changes.OutputChanged(element);
				};
				source.Changed += value;
				_registered.Write((IChangeable)source, context);
				_handler.Write(value, context);
			}
			else
			{
				_registered.Clear(context);
				_handler.Clear(context);
			}
		}

		protected override T Compute(FenrefenEngineContext context)
		{
			return Read(context);
		}

		/// <summary>
		/// An unbound source reads as default(T), for example 0 for an int. A missing binding and a
		/// real zero therefore look the same.
		/// </summary>
		public T Read(FenrefenEngineContext context)
		{
			IValue<T> value = context.CurrentScope.ReadGlobal(Source);
			if (value == null)
			{
				return default(T);
			}
			return value.Value;
		}

		/// <summary>
		/// Driven and direct-access checks apply only when the bound value implements the matching
		/// type. A plain IValue&lt;T&gt; is always written when bound.
		/// </summary>
		public bool Write(T value, FenrefenEngineContext context)
		{
			IValue<T> value2 = context.CurrentScope.ReadGlobal(Source);
			if (value2 == null)
			{
				return false;
			}
			if (value2 is ISyncMember syncMember && syncMember.IsDriven && !syncMember.IsHooked)
			{
				return false;
			}
			if (value2 is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly)
			{
				return false;
			}
			value2.Value = value;
			return true;
		}
	}
	[NodeOverload("Engine.Source")]
	[NodeCategory("Core")]
	[ChangeSource]
	public class ObjectValueSource<T> : ObjectFunctionNode<FenrefenEngineContext, T>, IVariable<FenrefenEngineContext, T>, INode
	{
		public readonly GlobalRef<IValue<T>> Source;

		private ObjectStore<IChangeable> _registered;

		private ObjectStore<Action<IChangeable>> _handler;

		public ObjectValueSource()
		{
			Source = new GlobalRef<IValue<T>>(this, 0);
		}

		/// <summary>
		/// True when Coder&lt;T&gt; supports T. Otherwise only System.Type itself is accepted:
		/// ObjectValueSource&lt;Type&gt; is valid, while other unsupported types are not.
		/// </summary>
		public static bool IsValidGenericType
		{
			get
			{
				if (!Coder<T>.IsSupported)
				{
					return typeof(T) == typeof(Type);
				}
				return true;
			}
		}

		private void OnSourceChanged(IValue<T> source, FenrefenEngineContext context)
		{
			IChangeable changeable = _registered.Read(context);
			if (changeable == source)
			{
				return;
			}
			if (changeable != null)
			{
				changeable.Changed -= _handler.Read(context);
			}
			if (source != null)
			{
				NodeContextPath nodeContextPath = context.CaptureContextPath();
				ElementPath<IOutput> element = new ElementPath<IOutput>(this, nodeContextPath);
				ExecutionChangesDispatcher<FenrefenEngineContext> changes = context.Changes;
				Action<IChangeable> value = delegate
				{
					changes.OutputChanged(element);
				};
				source.Changed += value;
				_registered.Write((IChangeable)source, context);
				_handler.Write(value, context);
			}
			else
			{
				_registered.Clear(context);
				_handler.Clear(context);
			}
		}

		protected override T Compute(FenrefenEngineContext context)
		{
			return Read(context);
		}

		public T Read(FenrefenEngineContext context)
		{
			IValue<T> value = context.CurrentScope.ReadGlobal(Source);
			if (value == null)
			{
				return default(T);
			}
			return value.Value;
		}

		public bool Write(T value, FenrefenEngineContext context)
		{
			IValue<T> value2 = context.CurrentScope.ReadGlobal(Source);
			if (value2 == null)
			{
				return false;
			}
			if (value2 is ISyncMember syncMember && syncMember.IsDriven && !syncMember.IsHooked)
			{
				return false;
			}
			if (value2 is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly)
			{
				return false;
			}
			value2.Value = value;
			return true;
		}
	}
}
