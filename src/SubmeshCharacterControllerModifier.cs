/*
 * Maps the hit triangle's submesh index onto a per-submesh list of values.
 */
using Elements.Core;

namespace FenrefenEngine;

public class SubmeshCharacterControllerModifier : MeshColliderCharacterControllerModifier
{
	public readonly SyncFieldList<float> Values;

	protected override float ComputeBaseParameter(RaycastHit hit)
	{
		int submeshIndexUnsafe = hit.GetTriangle().SubmeshIndexUnsafe;
		if (submeshIndexUnsafe < 0 || submeshIndexUnsafe >= Values.Count)
		{
			// An index outside the list gives 0; with two values, submesh 2 yields 0.
			return 0f;
		}
		return Values[submeshIndexUnsafe];
	}
}
