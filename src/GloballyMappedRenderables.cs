using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Gives renderables an id unique across all render spaces, by which the renderer finds them from
/// any world; ids of unregistered renderables are used again.
/// </summary>
public class GloballyMappedRenderables<T> where T : class, IGloballyMappedRenderableComponent
{
	private readonly Dictionary<int, T> renderables = new Dictionary<int, T>();

	private readonly Stack<int> freeIds = new Stack<int>();

	private int nextId;

	public int RegisterRenderable(T renderable)
	{
		lock (renderables)
		{
			int id = freeIds.Count > 0 ? freeIds.Pop() : nextId++;
			renderables.Add(id, renderable);
			return id;
		}
	}

	public void UnregisterRenderable(T renderable)
	{
		lock (renderables)
		{
			if (renderables.Remove(renderable.GlobalUniqueId))
			{
				freeIds.Push(renderable.GlobalUniqueId);
			}
		}
	}
}
