/*
 * Procedural provider base for local assets that makes error indication do nothing.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

public abstract class LocalAssetProvider<A> : ProceduralAssetProvider<A> where A : Asset, new()
{
	protected override void GenerateErrorIndication()
	{
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}
}
