namespace FenrefenEngine;

/// <summary>
/// Computes the value from a raycast hit so subclasses can read the hit triangle.
/// </summary>
public abstract class MeshColliderCharacterControllerModifier : CharacterControllerModifier
{
	protected abstract float ComputeBaseParameter(RaycastHit hit);
}
