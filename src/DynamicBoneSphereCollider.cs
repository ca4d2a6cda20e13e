/*
 * Dynamic bone sphere collider with Radius defaulting to 0.1; debug visualization draws a
 * translucent green sphere at its slot, with the radius scaled to global space.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Physics/Dynamic Bones" })]
public class DynamicBoneSphereCollider : Component, IDynamicBoneCollider
{
	public readonly Sync<float> Radius;

	protected override void OnAwake()
	{
		base.OnAwake();
		Radius.Value = 0.1f;
	}

	public void DebugVisualize()
	{
		float3 position = Slot.GlobalPosition;
		Debug.Sphere(in position, Slot.LocalScaleToGlobal(Radius), colorX.Green.SetA(0.53f));
	}
}
