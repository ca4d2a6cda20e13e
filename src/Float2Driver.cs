/*
 * Packs two float sources into a float2 and writes it to the driven field on each change; an unset
 * source contributes 0.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Float2Driver : Component
{
	public readonly RelayRef<Sync<float>> X;

	public readonly RelayRef<Sync<float>> Y;

	public readonly FieldDrive<float2> Target;

	protected override void OnChanges()
	{
		if (Target.IsLinkValid)
		{
			Target.Target.Value = new float2(X.Target?.Value ?? 0f, Y.Target?.Value ?? 0f);
		}
	}
}
