/*
 * Builds a float4 from four float sources and pushes it into the driven field on each change, only
 * while that drive link is valid; an unset source yields 0 in its slot.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Float4Driver : Component
{
	public readonly RelayRef<Sync<float>> X;

	public readonly RelayRef<Sync<float>> Y;

	public readonly RelayRef<Sync<float>> Z;

	public readonly RelayRef<Sync<float>> W;

	public readonly FieldDrive<float4> Target;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			Target.Target.Value = new float4(X.Target?.Value ?? 0f, Y.Target?.Value ?? 0f, Z.Target?.Value ?? 0f, W.Target?.Value ?? 0f);
		}
	}
}
