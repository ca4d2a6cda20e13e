/*
 * Colors each cubemap pixel by its direction, so every face shows a gradient of the directions it
 * covers. RGB_Mask, set to all channels on awake, picks which axes show.
 */
using System;
using Elements.Assets;
using Elements.Core;

#nullable enable
namespace FenrefenEngine.Assets;

[Category("Assets/Procedural Cubemaps")]
public partial class DebugDirectionCubemap : ProceduralCubemap
{
	public readonly Sync<bool3> RGB_Mask;

	protected override void OnAwake()
	{
		base.OnAwake();
		this.RGB_Mask.Value = bool3.True;
	}

	protected override void UpdateTextureData(BitmapCube texCube)
	{
		texCube.ForeachPixelDirection(new Func<float3, color>(DirectionToColor));
	}

	// The direction's components mapped from -1..1 to 0..1 as red, green and blue; masked out
	// channels stay black.
	private color DirectionToColor(float3 direction)
	{
		bool3 mask = RGB_Mask.Value;
		// For example, direction (1, 0, -1) maps to (1, 0.5, 0).
		float3 c = direction * 0.5f + new float3(0.5f, 0.5f, 0.5f);
		return new color(mask.x ? c.x : 0f, mask.y ? c.y : 0f, mask.z ? c.z : 0f, 1f);
	}

	protected override void ClearTextureData()
	{
	}
}
