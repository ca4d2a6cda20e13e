using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the workers that live in a container (components on slots, user components on users)
/// and take part in the world's update loop: OnAwake when created, OnAttach when attached anew,
/// OnStart before their first update, OnCommonUpdate every update while enabled, OnChanges in the
/// changes stage after any of their members changed, OnDestroy when destroyed.
/// </summary>
public abstract class ComponentBase<C> : Worker, IComponentBase, IWorldEventReceiver, IUpdatable, IChangeable, IDestroyable, IInitializable, ILinkable, IAudioUpdatable where C : ComponentBase<C>
{
	protected readonly Sync<bool> persistent;

	protected readonly Sync<int> updateOrder;

	public readonly Sync<bool> EnabledField;

	public ContainerWorker<C> Container { get; private set; }

	public bool IsInInitPhase { get; private set; }

	public bool IsStarted { get; private set; }

	public bool IsChangeDirty { get; private set; }

	public int LastChangeUpdateIndex { get; private set; }

	public bool IsDestroyed { get; private set; }

	public override bool IsRemoved => IsDestroyed || base.IsRemoved;

	public bool Enabled
	{
		get
		{
			return EnabledField.Value;
		}
		set
		{
			EnabledField.Value = value;
		}
	}

	public bool Persistent
	{
		get
		{
			return persistent.Value;
		}
		set
		{
			persistent.Value = value;
		}
	}

	public override bool IsPersistent => persistent.Value && (Container?.IsPersistent ?? true);

	public int UpdateOrder
	{
		get
		{
			return updateOrder.Value;
		}
		set
		{
			updateOrder.Value = value;
		}
	}

	public event Action<IChangeable> Changed;

	public event Action<IDestroyable> Destroyed;

	/// <summary>
	/// Sets the worker up in its container and runs OnAwake. A new component leaves its init phase
	/// right away; a loaded one when its data is loaded.
	/// </summary>
	internal virtual void Initialize(ContainerWorker<C> container, bool isNew)
	{
		Container = container;
		IsInInitPhase = true;
		InitializeWorker(container);
		persistent.Value = true;
		EnabledField.Value = true;
		updateOrder.Value = GetType().GetCustomAttribute<DefaultUpdateOrderAttribute>(inherit: true)?.Order ?? 0;
		RunInContext(OnAwake);
		if (this is Component component)
		{
			World.ComponentCreated(component);
		}
		if (GetEventHandlers(GetType()) != 0)
		{
			World.RegisterEventReceiver(this);
		}
		if (isNew)
		{
			EndInitPhase();
		}
	}

	public void EndInitPhase()
	{
		if (!IsInInitPhase)
		{
			return;
		}
		EndInitializationStageForMembers();
		IsInInitPhase = false;
		World.UpdateManager.RegisterForStartup(this);
		if (HasAudioUpdates(GetType()))
		{
			World.UpdateManager.RegisterForAudioUpdates(this);
		}
		MarkChangeDirty();
	}

	/// <summary>
	/// Whether the type overrides OnAudioUpdate or OnAudioConfigurationChanged.
	/// </summary>
	private static bool HasAudioUpdates(Type type)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
		return type.GetMethod(nameof(OnAudioUpdate), flags).DeclaringType != typeof(ComponentBase<C>) || type.GetMethod(nameof(OnAudioConfigurationChanged), flags).DeclaringType != typeof(ComponentBase<C>);
	}

	public override void Load(DataTreeNode node, LoadControl control)
	{
		base.Load(node, control);
		EndInitPhase();
	}

	/// <summary>
	/// Runs code as this component's, so the fields its drives hold take its writes.
	/// </summary>
	protected void RunInContext(Action action)
	{
		UpdateManager manager = World.UpdateManager;
		manager.NestCurrentlyUpdating(this);
		try
		{
			action();
		}
		finally
		{
			manager.PopCurrentlyUpdating(this);
		}
	}

	internal void RunOnAttach()
	{
		RunInContext(OnAttach);
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnAttach()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnCommonUpdate()
	{
	}

	protected virtual void OnChanges()
	{
	}

	protected virtual void OnEnabled()
	{
	}

	protected virtual void OnDisabled()
	{
	}

	protected virtual void OnDestroying()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnAudioUpdate()
	{
	}

	protected virtual void OnAudioConfigurationChanged()
	{
	}

	public void InternalRunStartup()
	{
		if (IsStarted || IsDestroyed)
		{
			return;
		}
		IsStarted = true;
		// A world that holds a Userspace counts too, for when several engines run in one process.
		if (this is Component { UserspaceOnly: true } && !World.IsUserspace() && World.RootSlot.GetComponentInChildren<Userspace>() == null)
		{
			Destroy();
			return;
		}
		OnStart();
	}

	public void InternalRunUpdate()
	{
		if (Enabled && !IsDestroyed)
		{
			OnCommonUpdate();
		}
	}

	public void InternalRunApplyChanges(int changeUpdateIndex)
	{
		IsChangeDirty = false;
		LastChangeUpdateIndex = changeUpdateIndex;
		if (!IsDestroyed)
		{
			OnChanges();
		}
	}

	public void InternalRunDestruction()
	{
		OnDestroy();
		Destroyed?.Invoke(this);
	}

	public void InternalRunAudioUpdate()
	{
		OnAudioUpdate();
	}

	public void InternalRunAudioConfigurationChanged()
	{
		OnAudioConfigurationChanged();
	}

	/// <summary>
	/// Tells the component's change listeners now that it changed.
	/// </summary>
	public void TriggerChangedEvent()
	{
		Changed?.Invoke(this);
	}

	/// <summary>
	/// Schedules OnChanges for the world's next changes stage.
	/// </summary>
	public void MarkChangeDirty()
	{
		if (IsChangeDirty || IsDestroyed || IsInInitPhase || World == null)
		{
			return;
		}
		IsChangeDirty = true;
		World.UpdateManager.RegisterChanged(this);
	}

	protected override void SyncMemberChanged(IChangeable member)
	{
		if (IsInInitPhase)
		{
			return;
		}
		if (member == EnabledField)
		{
			RunInContext(Enabled ? OnEnabled : OnDisabled);
		}
		if (member == updateOrder)
		{
			World.UpdateManager.UpdateOrderChanged(this);
		}
		MarkChangeDirty();
		Changed?.Invoke(this);
	}

	/// <summary>
	/// Removes the component from its container and the update loop, then runs OnDestroy and
	/// disposes it.
	/// </summary>
	public void Destroy()
	{
		if (IsDestroyed)
		{
			return;
		}
		RunInContext(OnDestroying);
		IsDestroyed = true;
		World.UpdateManager.Unregister(this);
		Container?.ComponentDestroyed((C)this);
		RunInContext(InternalRunDestruction);
		Dispose();
	}

	/// <summary>
	/// Runs the action as this component's code (the fields its drives hold take its writes).
	/// </summary>
	public void RunInUpdateScope(Action action)
	{
		RunInContext(action);
	}

	public void RunInUpdateScope<T>(Action<T> action, T argument)
	{
		RunInContext(() => action(argument));
	}

	public bool IsLinked => ActiveLink != null;

	public bool IsDriven => ActiveLink?.IsDriving ?? false;

	public bool IsHooked => ActiveLink?.IsHooking ?? false;

	public ILinkRef ActiveLink => InheritedLink ?? DirectLink;

	public ILinkRef DirectLink { get; private set; }

	public ILinkRef InheritedLink { get; private set; }

	public IEnumerable<ILinkable> LinkableChildren
	{
		get
		{
			foreach (ISyncMember member in SyncMembers)
			{
				yield return member;
			}
		}
	}

	/// <summary>
	/// Linking the whole component links each of its members through inheritance.
	/// </summary>
	public void Link(ILinkRef link)
	{
		ILinkRef last = ActiveLink;
		DirectLink = link;
		UpdateLinkChildren(last);
	}

	public void InheritLink(ILinkRef link)
	{
		ILinkRef last = ActiveLink;
		InheritedLink = link;
		UpdateLinkChildren(last);
	}

	public void ReleaseLink(ILinkRef link)
	{
		if (DirectLink == link)
		{
			ILinkRef last = ActiveLink;
			DirectLink = null;
			UpdateLinkChildren(last);
		}
	}

	public void ReleaseInheritedLink(ILinkRef link)
	{
		if (InheritedLink == link)
		{
			ILinkRef last = ActiveLink;
			InheritedLink = null;
			UpdateLinkChildren(last);
		}
	}

	private void UpdateLinkChildren(ILinkRef lastLink)
	{
		if (ActiveLink == lastLink)
		{
			return;
		}
		foreach (ILinkable child in LinkableChildren)
		{
			if (ActiveLink != null)
			{
				child.InheritLink(ActiveLink);
			}
			else if (child.InheritedLink == lastLink)
			{
				child.ReleaseInheritedLink(lastLink);
			}
		}
	}

	private static readonly Dictionary<Type, int> eventHandlerCache = new Dictionary<Type, int>();

	/// <summary>
	/// The world events whose handlers the type overrides, as bits of <see cref="World.WorldEvent"/>.
	/// </summary>
	private static int GetEventHandlers(Type type)
	{
		lock (eventHandlerCache)
		{
			if (!eventHandlerCache.TryGetValue(type, out int handlers))
			{
				foreach (World.WorldEvent worldEvent in Enum.GetValues<World.WorldEvent>())
				{
					MethodInfo method = type.GetMethod(worldEvent.ToString(), BindingFlags.Instance | BindingFlags.Public);
					if (method != null && method.DeclaringType != typeof(ComponentBase<C>))
					{
						handlers |= 1 << (int)worldEvent;
					}
				}
				eventHandlerCache.Add(type, handlers);
			}
			return handlers;
		}
	}

	public bool HasEventHandler(World.WorldEvent worldEvent)
	{
		return (GetEventHandlers(GetType()) & (1 << (int)worldEvent)) != 0;
	}

	public virtual void OnFocusChanged(World.WorldFocus focus)
	{
	}

	public virtual void OnWorldDestroy()
	{
	}

	public virtual void OnUserJoined(User user)
	{
	}

	public virtual void OnUserLeft(User user)
	{
	}

	public virtual void OnUserSpawn(User user)
	{
	}

	public virtual void OnWorldSaved()
	{
	}

	protected override void OnDispose()
	{
		if (this is Component component)
		{
			World?.ComponentRemoved(component);
		}
		World?.UnregisterEventReceiver(this);
		World?.UpdateManager.Unregister(this);
		World?.UpdateManager.UnregisterFromAudioUpdates(this);
		base.OnDispose();
	}
}
