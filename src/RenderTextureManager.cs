using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The registry of render textures, which also takes their readback requests.
/// </summary>
public class RenderTextureManager : RenderAssetManager<RenderTexture>
{
	/// <summary>
	/// Asks for the texture's pixels in the format. The renderer link carries no readback, so the
	/// callback gets no data, as it does without a renderer.
	/// </summary>
	public void ScheduleReadback(RenderTexture asset, TextureFormat format, RenderTextureReadbackHandler callback)
	{
		callback(asset, format, default);
	}
}
