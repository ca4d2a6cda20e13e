using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Evaluates noise over each voxel's UVW and maps it between background and foreground colors
/// converted to the color profile, for volumetric procedural textures.
/// </summary>
public partial class SimplexTexture3D : ProceduralTexture3D
{
	/// <summary>3D offset applied to the noise sample position, allowing the pattern to be shifted without changing its scale.</summary>
	public readonly Sync<float3> Offset;

	/// <summary>Per-axis frequency multiplier for the noise pattern.</summary>
	public readonly Sync<float3> Scale;

	/// <summary>Background color of the noise; the other end uses <see cref="Foreground" />.</summary>
	public readonly Sync<colorX> Background;

	/// <summary>Foreground color of the noise; the other end uses <see cref="Background" />.</summary>
	public readonly Sync<colorX> Foreground;

	/// <summary>When enabled, uses a 4D noise variant with <see cref="WOffset" /> as the fourth dimension.</summary>
	public readonly Sync<bool> Use4D;

	/// <summary>Offset along the fourth noise dimension when <see cref="Use4D" /> is enabled.</summary>
	public readonly Sync<float> WOffset;

	private float3 offset;

	private float3 scale;

	private color bg;

	private color fg;

	private bool use4D;

	private float woff;

	/// <summary>Release any cached noise data; nothing to clear because the texture is regenerated from current parameter values.</summary>
	protected override void ClearTextureData()
	{
	}

	/// <summary>Initialize synchronized parameters with default foreground, background, and unit scale.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		Scale.Value = float3.One;
		Background.Value = colorX.Black;
		Foreground.Value = colorX.White;
	}

	/// <summary>Snapshot the noise parameters and profile-converted colors into the texture update context.</summary>
	protected override void PrepareAssetUpdateData()
	{
		// Values are copied into fields here so the fill reads one consistent snapshot even if the
		// synced values change while it runs.
		base.PrepareAssetUpdateData();
		offset = Offset;
		scale = Scale;
		// Colors are converted to the texture profile once per update rather than per voxel.
		bg = Background.Value.ToProfile(Profile);
		fg = Foreground.Value.ToProfile(Profile);
		use4D = Use4D;
		woff = WOffset;
	}

	/// <summary>Fill the reusable bitmap with colors based on noise sampled at each voxel's UVW position.</summary>
	protected override void UpdateTextureData(Bitmap3D tex3D)
	{
		// Every voxel is visited with its normalized UVW, so the cost grows with width times
		// height times depth.
		tex3D.ForEachPixelUVW(SampleNoiseColor);
	}
}
