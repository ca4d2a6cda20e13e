/*
 * Holds two transform references, a vector space, a normalize flag and a drive of a float3 vector.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class PositionDeltaDriver : Component
{
	public TransformRelayRef Origin;

	public TransformRelayRef Target;

	public RootSpace VectorSpace;

	public Sync<bool> Normalized;

	public FieldDrive<float3> Vector;
}
