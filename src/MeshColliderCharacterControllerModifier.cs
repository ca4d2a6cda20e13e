/*
 * Subclasses derive the base parameter from a raycast hit on a mesh collider.
 */
namespace FenrefenEngine;

public abstract partial class MeshColliderCharacterControllerModifier : CharacterControllerModifier
{
	protected abstract float ComputeBaseParameter(RaycastHit hit);
}
