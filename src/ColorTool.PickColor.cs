using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public partial class ColorTool
{
	/// <summary>
	/// Takes up the color of what the tool points at: the first colour field of the hit renderer's
	/// material (of the hit submesh when known), read as SetColor writes it.
	/// </summary>
	private Task PickColor()
	{
		RaycastHit? hit = GetHit();
		MeshRenderer renderer = hit?.Collider.Slot.GetComponentInParents<MeshRenderer>();
		if (renderer == null || renderer.Materials.Count == 0)
		{
			return Task.CompletedTask;
		}
		int index = hit.Value.IsMeshCollider ? hit.Value.GetTriangle().SubmeshIndex : 0;
		if (index < 0 || index >= renderer.Materials.Count)
		{
			index = 0;
		}
		if (renderer.Materials[index] is Worker material)
		{
			foreach (ISyncMember member in material.SyncMembers)
			{
				if (member is IField<colorX> field)
				{
					Color.Value = field.Value;
					break;
				}
			}
		}
		return Task.CompletedTask;
	}
}
