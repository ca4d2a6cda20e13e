/*
 * Packs three float sources into one float3 written to the driven field whenever the component
 * changes; an unset source contributes 0, so X=2 with Y and Z empty gives (2,0,0).
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Float3Driver : Component
{
	public readonly RelayRef<Sync<float>> X;

	public readonly RelayRef<Sync<float>> Y;

	public readonly RelayRef<Sync<float>> Z;

	public readonly FieldDrive<float3> Target;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			Target.Target.Value = new float3(X.Target?.Value ?? 0f, Y.Target?.Value ?? 0f, Z.Target?.Value ?? 0f);
		}
	}
}
