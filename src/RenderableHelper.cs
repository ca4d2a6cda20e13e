using System;

namespace FenrefenEngine;

/// <summary>
/// Packs a reference to a renderer asset or a mesh renderer into one int for the renderer: the id
/// or index above, the kind in the low bits, so the renderer knows which list to look it up in.
/// -1 stands for none.
/// </summary>
public static class RenderableHelper
{
	public const int TEXTURE_KIND_BITS = 3;

	public static int PackRenderableId(ITexture texture)
	{
		if (texture == null || texture.AssetId < 0)
		{
			return -1;
		}
		int kind = texture switch
		{
			Texture2D => 0,
			Texture3D => 1,
			Cubemap => 2,
			RenderTexture => 3,
			VideoTexture => 4,
			DesktopTexture => 5,
			_ => throw new ArgumentException("Unknown texture type: " + texture.GetType())
		};
		return (texture.AssetId << TEXTURE_KIND_BITS) | kind;
	}

	/// <summary>
	/// Skinned mesh renderers are in a list of their own, told apart by the low bit.
	/// </summary>
	public static int PackRenderableId(MeshRenderer renderer)
	{
		if (renderer == null || !renderer.IsRenderableAllocated)
		{
			return -1;
		}
		return (renderer.RenderableIndex << 1) | (renderer is SkinnedMeshRenderer ? 1 : 0);
	}
}
