using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A worker that holds components of type C (a slot its components, a user its user components).
/// The components sit in a bag keyed by their RefIDs.
/// </summary>
public abstract class ContainerWorker<C> : Worker where C : ComponentBase<C>
{
	protected readonly WorkerBag<C> componentBag;

	public IEnumerable<C> Components => componentBag.Values;

	public int ComponentCount => componentBag.Count;

	public event Action<C> ComponentAdded;

	public event Action<C> ComponentRemoved;

	/// <summary>
	/// Hooks the bag up once the members exist: every component that enters the bag is
	/// initialized in this container under its key, whether attached here, loaded or received.
	/// </summary>
	protected void InitializeComponentBag()
	{
		componentBag.OnElementAdded += ComponentBagElementAdded;
		componentBag.OnElementRemoved += ComponentBagElementRemoved;
	}

	private void ComponentBagElementAdded(ISyncBag bag, RefID key, C component, bool isNew)
	{
		if (component.World == null)
		{
			World.ReferenceController.AllocationBlockBegin(in key);
			try
			{
				component.Initialize(this, isNew);
			}
			finally
			{
				World.ReferenceController.AllocationBlockEnd();
			}
		}
		OnComponentAdded(component);
		ComponentAdded?.Invoke(component);
	}

	private void ComponentBagElementRemoved(ISyncBag bag, RefID key, C component)
	{
		OnComponentRemoved(component);
		ComponentRemoved?.Invoke(component);
		if (!component.IsDestroyed)
		{
			component.Destroy();
		}
	}

	protected virtual void OnComponentAdded(C component)
	{
	}

	protected virtual void OnComponentRemoved(C component)
	{
	}

	internal void ComponentDestroyed(C component)
	{
		componentBag.Remove(component.ReferenceID);
	}

	/// <summary>
	/// Creates a component of the type here. Components marked SingleInstancePerSlot return the one
	/// already here. OnAttach runs after the optional setup action, unless not asked to.
	/// </summary>
	public T AttachComponent<T>(bool runOnAttachBehavior = true, Action<T> beforeAttach = null) where T : C, new()
	{
		return (T)AttachComponent(typeof(T), runOnAttachBehavior, (C c) => beforeAttach?.Invoke((T)c));
	}

	public C AttachComponent(Type type, bool runOnAttachBehavior = true, Action<C> beforeAttach = null)
	{
		if (!typeof(C).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
		{
			throw new ArgumentException($"Cannot attach {type} to {this}");
		}
		if (type.IsDefined(typeof(SingleInstancePerSlotAttribute), inherit: true))
		{
			foreach (C existing in componentBag.Values)
			{
				if (existing.GetType() == type)
				{
					return existing;
				}
			}
		}
		C component = (C)TypeManager.Instantiate(type);
		bool local = IsLocalElement;
		if (local)
		{
			World.ReferenceController.LocalAllocationBlockBegin();
		}
		try
		{
			componentBag.Add(World.ReferenceController.PeekID(), component, isNew: true);
		}
		finally
		{
			if (local)
			{
				World.ReferenceController.LocalAllocationBlockEnd();
			}
		}
		beforeAttach?.Invoke(component);
		if (runOnAttachBehavior)
		{
			component.RunOnAttach();
		}
		return component;
	}

	public T GetComponent<T>(Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		foreach (C component in componentBag.Values)
		{
			if (component is T typed && (!excludeDisabled || component.Enabled) && (filter == null || filter(typed)))
			{
				return typed;
			}
		}
		return null;
	}

	public C GetComponent(Type type, bool exactTypeOnly = false)
	{
		foreach (C component in componentBag.Values)
		{
			if (exactTypeOnly ? component.GetType() == type : type.IsInstanceOfType(component))
			{
				return component;
			}
		}
		return null;
	}

	public List<T> GetComponents<T>(Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		List<T> components = new List<T>();
		GetComponents(components, filter, excludeDisabled);
		return components;
	}

	public void GetComponents<T>(List<T> results, Predicate<T> filter = null, bool excludeDisabled = false) where T : class
	{
		foreach (C component in componentBag.Values)
		{
			if (component is T typed && (!excludeDisabled || component.Enabled) && (filter == null || filter(typed)))
			{
				results.Add(typed);
			}
		}
	}

	public T GetComponentOrAttach<T>(Predicate<T> filter = null) where T : C, new()
	{
		return GetComponent(filter) ?? AttachComponent<T>();
	}

	public T GetComponentOrAttach<T>(out bool attached, Predicate<T> filter = null) where T : C, new()
	{
		T component = GetComponent(filter);
		attached = component == null;
		return component ?? AttachComponent<T>();
	}

	/// <summary>
	/// Runs the action on each component of type T; the components are listed first, so the
	/// action may add or remove components.
	/// </summary>
	public void ForeachComponent<T>(Action<T> callback, bool cacheItems = false, bool excludeDisabled = false) where T : class
	{
		foreach (T component in GetComponents<T>(null, excludeDisabled))
		{
			callback(component);
		}
	}

	public bool RemoveComponent(C component)
	{
		if (component.Container != this)
		{
			return false;
		}
		component.Destroy();
		return true;
	}

	public int RemoveAllComponents(Predicate<C> filter)
	{
		List<C> remove = new List<C>();
		foreach (C component in componentBag.Values)
		{
			if (filter(component))
			{
				remove.Add(component);
			}
		}
		foreach (C component in remove)
		{
			component.Destroy();
		}
		return remove.Count;
	}

	/// <summary>
	/// Destroys every component; the container itself stays.
	/// </summary>
	protected void DestroyComponents()
	{
		foreach (C component in new List<C>(componentBag.Values))
		{
			component.Destroy();
		}
	}
}
