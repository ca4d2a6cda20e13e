/*
 * Static asset provider for raw binary data with placeholder metadata; it reports its asset class
 * as Other and exposes its synced fields by index.
 */
using System;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Assets;
using FenrefenEngine.Store;

namespace FenrefenEngine;

[Category(new string[] { "Assets" })]
public class StaticBinary : StaticAssetProvider<Binary, DummyMetadata, BinaryVariantDescriptor>
{
	public override EngineAssetClass AssetClass => EngineAssetClass.Other;

	protected override async ValueTask<BinaryVariantDescriptor> UpdateVariantDescriptor(DummyMetadata metadata, BinaryVariantDescriptor descriptor)
	{
		// A new descriptor is created only when none exists; an existing one yields null instead.
		if (descriptor == null)
		{
			return new BinaryVariantDescriptor();
		}
		return null;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 3 map to these four members in this fixed order; any other index throws.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => URL, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static StaticBinary __New()
	{
		return new StaticBinary();
	}
}
