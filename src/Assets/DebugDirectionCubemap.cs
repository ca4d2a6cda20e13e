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
		// By default all three colour channels are included.
		this.RGB_Mask.Value = bool3.True;
	}

	protected override void UpdateTextureData(BitmapCube texCube)
	{
		// Each pixel's colour is computed from its direction on the cube.
		texCube.ForeachPixelDirection(new Func<float3, color>(DirectionToColor));
	}

	/// <summary>
	/// Nothing is cached between updates, so there is nothing to clear.
	/// </summary>
	protected override void ClearTextureData()
	{
	}
}
