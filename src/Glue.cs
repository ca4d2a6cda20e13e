using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// A drop of glue (a sphere as wide as its slot's scale). Once active, drying it joins what it
/// touches: the object roots it overlaps (users' own excepted) are put under the first one, and the
/// drop is gone.
/// </summary>
[Category(new string[] { "Tools" })]
public class Glue : Component
{
	public enum Mode
	{
		BakeMeshes,
		BakeSkinnedMeshes,
		ParentObjects
	}

	public readonly Sync<bool> Active;

	public void ForceDry()
	{
		if (Active.Value)
		{
			List<ICollider> colliders = Pool.BorrowList<ICollider>();
			List<Slot> roots = Pool.BorrowList<Slot>();
			Physics.SphereOverlap(Slot.GlobalPosition, Slot.GlobalScale.x * 0.5f, colliders);
			foreach (ICollider collider in colliders)
			{
				Slot root = collider.Slot.GetObjectRoot();
				if (collider.Slot.ActiveUserRoot == null && !roots.Contains(root))
				{
					roots.Add(root);
				}
			}
			for (int i = 1; i < roots.Count; i++)
			{
				if (!roots[0].IsChildOf(roots[i]))
				{
					roots[i].CreateTransformUndoState(parent: true);
					roots[i].SetParent(roots[0]);
				}
			}
			Pool.Return(ref roots);
			Pool.Return(ref colliders);
		}
		Slot.Destroy();
	}
}
