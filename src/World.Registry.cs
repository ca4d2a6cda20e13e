using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The world's registered components (those of [GloballyRegistered] types, and the local ones
/// kept by a key), and how the local user sees the world.
/// </summary>
public partial class World
{
	private static readonly Dictionary<Type, bool> globallyRegisteredTypes = new Dictionary<Type, bool>();

	private static int nextLocalWorldHandle;

	private readonly List<Component> globallyRegistered = new List<Component>();

	private readonly Dictionary<string, Component> localRegistered = new Dictionary<string, Component>();

	/// <summary>
	/// The world's number on this machine (e.g. its render space).
	/// </summary>
	public int LocalWorldHandle { get; } = System.Threading.Interlocked.Increment(ref nextLocalWorldHandle);

	/// <summary>
	/// Whether the world's data may be changed right now: on its own update, while it runs.
	/// </summary>
	public bool CanMakeSynchronousChanges => !IsDestroyed && State == WorldState.Running && (Coroutines.IsOnWorldThread || updateDepth > 0);

	/// <summary>
	/// Whether the type (or a base type or interface of it) is marked [GloballyRegistered].
	/// </summary>
	private static bool IsGloballyRegistered(Type type)
	{
		lock (globallyRegisteredTypes)
		{
			if (!globallyRegisteredTypes.TryGetValue(type, out bool registered))
			{
				registered = Attribute.IsDefined(type, typeof(GloballyRegisteredAttribute), inherit: true);
				foreach (Type face in type.GetInterfaces())
				{
					registered |= Attribute.IsDefined(face, typeof(GloballyRegisteredAttribute), inherit: false);
				}
				globallyRegisteredTypes.Add(type, registered);
			}
			return registered;
		}
	}

	internal void ComponentCreated(Component component)
	{
		if (IsGloballyRegistered(component.GetType()))
		{
			globallyRegistered.Add(component);
		}
	}

	internal void ComponentRemoved(Component component)
	{
		globallyRegistered.Remove(component);
	}

	/// <summary>
	/// The world's first globally registered component of type T (the filter taking it).
	/// </summary>
	public T GetGloballyRegisteredComponent<T>(Predicate<T> filter = null) where T : class
	{
		foreach (Component component in globallyRegistered)
		{
			if (component is T typed && !component.IsRemoved && (filter == null || filter(typed)))
			{
				return typed;
			}
		}
		return null;
	}

	public List<T> GetGloballyRegisteredComponents<T>(Predicate<T> filter = null) where T : class
	{
		List<T> list = new List<T>();
		GetGloballyRegisteredComponents(list, filter);
		return list;
	}

	public void GetGloballyRegisteredComponents<T>(List<T> list, Predicate<T> filter = null) where T : class
	{
		foreach (Component component in globallyRegistered)
		{
			if (component is T typed && !component.IsRemoved && (filter == null || filter(typed)))
			{
				list.Add(typed);
			}
		}
	}

	/// <summary>
	/// The local component kept under the key, made (on a local slot, set up by onCreate) when
	/// there is none. One on an inactive slot is only taken when allowInactive, and one being
	/// destroyed not when avoidForDestroy.
	/// </summary>
	public T GetLocalRegisteredComponent<T>(string key, Action<T> onCreate = null, bool allowInactive = true, bool avoidForDestroy = true) where T : Component, new()
	{
		if (localRegistered.TryGetValue(key, out Component existing) && existing is T typed && !existing.IsRemoved && (allowInactive || existing.Slot.IsActive) && !(avoidForDestroy && existing.Slot.IsDestroyed))
		{
			return typed;
		}
		T created = LocalSlot.AddLocalSlot(key).AttachComponent<T>();
		onCreate?.Invoke(created);
		localRegistered[key] = created;
		return created;
	}

	/// <summary>
	/// The world's elements of type T.
	/// </summary>
	public List<T> AllAssets<T>() where T : class
	{
		List<T> list = new List<T>();
		foreach (KeyValuePair<RefID, IWorldElement> pair in ReferenceController.AllObjects)
		{
			if (pair.Value is T element && !pair.Value.IsRemoved)
			{
				list.Add(element);
			}
		}
		return list;
	}

	/// <summary>
	/// The material of the world's active skybox.
	/// </summary>
	public Material ActiveSkyboxMaterial => (KeyOwner(Skybox.ACTIVE_SKYBOX_KEY) as Skybox)?.Material.Asset;

	/// <summary>
	/// The flat part of the world's active ambient light.
	/// </summary>
	public colorX AmbientLight => (KeyOwner(AmbientLightSH2.ACTIVE_AMBIENT_LIGHT) as AmbientLightSH2)?.AmbientLight.Value.sh0 ?? colorX.Black;

	private UserRoot LocalUserRoot => LocalUser?.Root;

	private DebugManager debug;

	/// <summary>
	/// The world's debug drawing and logging (made on first use).
	/// </summary>
	public DebugManager Debug => debug ??= new DebugManager(this);

	public float3 LocalUserViewPosition => LocalUserRoot?.ViewPosition ?? float3.Zero;

	public floatQ LocalUserViewRotation => LocalUserRoot?.ViewRotation ?? floatQ.Identity;

	public float LocalUserViewScale => LocalUserRoot?.OverrideView.Target?.GlobalScale.x ?? LocalUserGlobalScale;

	public float LocalUserGlobalScale => LocalUserRoot?.GlobalScale ?? 1f;

	public float LocalUserDesktopFOV => LocalUserRoot?.DesktopFOV ?? 60f;

	/// <summary>
	/// The view comes from elsewhere than the user's head (e.g. a camera they look through).
	/// </summary>
	public bool OverrideViewPosition => LocalUserRoot?.OverrideView.Target != null;

	/// <summary>
	/// The renderer places the view itself (from the headset) rather than the world doing it.
	/// </summary>
	public bool ViewPositionIsExternal => !OverrideViewPosition && (Engine?.InputInterface?.VR_Active ?? false);

	/// <summary>
	/// The local user's root transform, as the renderer takes it.
	/// </summary>
	public RenderTransform LocalUserTransform
	{
		get
		{
			Slot root = LocalUserRoot?.Slot;
			return root == null ? new RenderTransform(float3.Zero, floatQ.Identity, float3.One) : new RenderTransform(root.GlobalPosition, root.GlobalRotation, root.GlobalScale);
		}
	}

	public RenderTransform LocalUserViewTransform => new RenderTransform(LocalUserViewPosition, LocalUserViewRotation, float3.One * LocalUserViewScale);

	/// <summary>
	/// Runs the action on a background thread.
	/// </summary>
	public void RunInBackground(Action action)
	{
		Engine.WorkProcessor.Enqueue(action, WorkType.Asynchronous);
	}
}
