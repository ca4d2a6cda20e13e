/*
 * Reports the update count and error flag of a referenced procedural asset provider, polled on
 * every common update rather than on change.
 */
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Assets/Utility" })]
[GenericTypes(GenericTypesAttribute.Group.Assets)]
public class ProceduralAssetMetadata<A>: Component where A : Asset, new()
{
	public readonly SyncRef<ProceduralAssetProvider<A>> Asset;

	public readonly RawOutput<int> UpdateCount;

	public readonly RawOutput<bool> Error;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		// -1 marks a missing provider.
		UpdateCount.Value = (Asset?.Target?.UpdateCount ?? (-1));
		Error.Value = (Asset?.Target?.Error).GetValueOrDefault();
	}
}
