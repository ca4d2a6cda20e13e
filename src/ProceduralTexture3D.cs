using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Procedural texture that generates the 3D volume pixels at a user-specified resolution (width, height, depth) and pixel format.
/// Subclasses provide <see cref="ProceduralTexture3DBase.UpdateTextureData(Elements.Assets.Bitmap3D)"/> to fill voxels; the error fallback fills the error texture.
/// </summary>
public abstract class ProceduralTexture3D : ProceduralTexture3DBase
{
	/// <summary>Synchronized 3D resolution used when allocating the procedural volume bitmap.</summary>
	public readonly Sync<int3> Size;

	/// <summary>Requested pixel format; made compatible with the render system before use.</summary>
	public readonly Sync<TextureFormat> Format;

	/// <inheritdoc/>
	protected override int3 GenerateSize => Size.Value;

	/// <inheritdoc/>
	protected override TextureFormat GenerateFormat => Engine.RenderSystem.EnsureCompatibleFormat((TextureFormat)Format);

	/// <summary>Fill the reusable volume bitmap with the error texture.</summary>
	protected override void GenerateErrorIndication()
	{
		// Writes into the same reusable bitmap the normal update fills, so it relies on that
		// bitmap having been prepared.
		TextureDecoder.FillErrorTexture(tex3D);
	}
}
