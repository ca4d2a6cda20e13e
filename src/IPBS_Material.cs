/*
 * Material provider with settable texture scale and offset, albedo, emissive, normal and occlusion
 * inputs, a blend mode and an alpha cutoff; the metallic and specular variants share these.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IPBS_Material : IAssetProvider<Material>, IAssetProvider, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	float2 TextureScale { get; set; }

	float2 TextureOffset { get; set; }

	colorX AlbedoColor { get; set; }

	IAssetProvider<ITexture2D> AlbedoTexture { get; set; }

	colorX EmissiveColor { get; set; }

	IAssetProvider<ITexture2D> EmissiveMap { get; set; }

	float NormalScale { get; set; }

	IAssetProvider<ITexture2D> NormalMap { get; set; }

	IAssetProvider<ITexture2D> OcclusionMap { get; set; }

	BlendMode BlendMode { get; set; }

	float AlphaCutoff { get; set; }
}
