using Elements.Core;

namespace FenrefenEngine;

public abstract partial class MeshColliderCharacterControllerModifier
{
	/// <summary>
	/// The contact's triangle is found with a short ray into the surface, against the mesh
	/// colliders of this slot only; with none there, the parameter is 0.
	/// </summary>
	protected override float ComputeBaseParameter(in float3 contactPosition, in float3 contactNormal)
	{
		float3 origin = contactPosition + contactNormal * 0.01f;
		float3 direction = -contactNormal;
		RaycastHit? hit = Physics.RaycastOne(in origin, in direction, 0.05f, (ICollider c) => c is MeshCollider && c.Slot == Slot, hitTriggers: true);
		return hit.HasValue ? ComputeBaseParameter(hit.Value) : 0f;
	}
}
