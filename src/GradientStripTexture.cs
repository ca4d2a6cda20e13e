using System.ComponentModel;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Procedural 2D texture that paints a long, thin gradient strip (4 pixels thick along the other axis) by sampling a synchronized color keyframe list through a power curve, oriented horizontally or vertically.
/// </summary>
[Category(new string[] { "Assets/Procedural Textures" })]
public class GradientStripTexture : ProceduralTexture
{
	/// <summary>The orientation of the gradient strip.</summary>
	public enum StripOrientation
	{
		Horizontal,
		Vertical
	}

	/// <summary>Linear color keyframe list sampled across the strip; each entry's value is taken at its normalized position along the axis.</summary>
	public readonly SyncLinear<colorX> Gradient;

	/// <summary>Exponent applied to the sampling position (pow(t, exp)) before reading the <see cref="Gradient" />, letting you concentrate color near one end.</summary>
	public readonly Sync<float> Exp;

	protected readonly Sync<StripOrientation> _orientation;

	private StripOrientation _cachedOrientation;

	private int2 _cachedSize;

	/// <summary>Type version of the saved data; data saved at version 0 is converted on load.</summary>
	public override int Version => 1;

	/// <summary>The direction the gradient runs along; flipping swaps the constant 4-pixel axis and the sized axis.</summary>
	public StripOrientation Orientation
	{
		// Orientation is stored separately from the size; changes through the property keep the
		// strip length.
		get => _orientation;
		set => ChangeOrientation(value);
	}

	/// <summary>Convenience accessor for the length of the strip along the sized axis; setting it re-sizes the texture to <c>resolution × 4</c> or <c>4 × resolution</c> based on the active orientation.</summary>
	public int Size
	{
		get => GetResolution();
		set => SetResolution(value);
	}

	/// <summary>Replace the gradient keyframes with exactly two colors at positions 0 and 1, creating a simple two-tone strip.</summary>
	public void SetupGradientFromTo(colorX from, colorX to)
	{
		Gradient.Clear();
		Gradient.InsertKey(0f, from);
		Gradient.InsertKey(1f, to);
	}

	/// <summary>Assign the resolution along the strip axis while keeping the other dimension fixed at 4.</summary>
	private void SetResolution(int resolution)
	{
		if (_orientation.Value == StripOrientation.Horizontal)
		{
			base.Size.Value = new int2(resolution, 4);
		}
		else
		{
			base.Size.Value = new int2(4, resolution);
		}
	}

	/// <summary>Read the sized dimension of the texture based on active orientation.</summary>
	private int GetResolution()
	{
		return GetResolution(_orientation.Value, base.Size.Value);
	}

	// Any value outside the two known orientations falls back to the y dimension.
	private static int GetResolution(StripOrientation orientation, in int2 size)
	{
		return orientation switch
		{
			StripOrientation.Horizontal => size.x, 
			StripOrientation.Vertical => size.y, 
			_ => size.y, 
		};
	}

	/// <summary>Switch direction while preserving the strip length, re-setting the resolution to keep the active sized axis unchanged.</summary>
	public void ChangeOrientation(StripOrientation orientation)
	{
		// Length is read before the orientation changes, since afterwards it would be read from
		// the other axis.
		int resolution = GetResolution();
		_orientation.Value = orientation;
		SetResolution(resolution);
	}

	/// <summary>Set up defaults: a 128-wide by 4-tall horizontal strip with linear exponent and clamped wrap modes.</summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		base.Size.Value = new int2(128, 4);
		_orientation.Value = StripOrientation.Horizontal;
		Exp.Value = 1f;
		WrapModeU.Value = TextureWrapMode.Clamp;
		WrapModeV.Value = TextureWrapMode.Clamp;
	}

	/// <summary>Snapshot orientation and resolution for the current update pass so the texture fill stays deterministic across frames.</summary>
	protected override void PrepareAssetUpdateData()
	{
		// Snapshot so the fill uses one orientation and size even if they change while it runs.
		_cachedOrientation = Orientation;
		_cachedSize = base.Size;
	}

	/// <summary>Nothing to release; the strip is regenerated from keyframes on demand rather than cached on the component.</summary>
	protected override void ClearTextureData()
	{
	}

	/// <summary>Sample the gradient list along the strip axis through the power curve into the first row or column, then copy it across the strip's thickness.</summary>
	protected override void UpdateTextureData(Bitmap2D tex2D)
	{
		int resolution = GetResolution(_cachedOrientation, _cachedSize);
		for (int i = 0; i < resolution; i++)
		{
			// Uses the live Size rather than the snapshot, and a strip length of 1 divides zero by
			// zero. For length 5 and Exp 2, pixel 2 samples at 0.25.
			float position = MathX.Pow((float)i / (float)(Size - 1), Exp.Value);
			// Each sample is converted to the bitmap's colour profile before writing.
			color color = Gradient.Sample(position).ToProfile(tex2D.Profile);
			if (_cachedOrientation == StripOrientation.Horizontal)
			{
				tex2D[i, 0] = color;
			}
			else
			{
				tex2D[0, i] = color;
			}
		}
		// Only the first row or column is sampled; the rest is copied from it so the gradient is
		// sampled once per position.
		if (_cachedOrientation == StripOrientation.Horizontal)
		{
			for (int j = 1; j < _cachedSize.y; j++)
			{
				for (int k = 0; k < _cachedSize.x; k++)
				{
					tex2D[k, j] = tex2D[k, 0];
				}
			}
		}
		else
		{
			for (int l = 0; l < _cachedSize.y; l++)
			{
				for (int m = 1; m < _cachedSize.x; m++)
				{
					tex2D[m, l] = tex2D[0, l];
				}
			}
		}
	}

	/// <summary>For data saved at type version 0 with a vertical orientation, reverse the gradient keyframes and invert the exponent.</summary>
	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Only data saved at version 0 in vertical orientation is converted; reversing the keys
		// and inverting the exponent keeps the old visual direction under the current sampling.
		if (control.GetTypeVersion(GetType()) == 0 && _orientation.Value == StripOrientation.Vertical)
		{
			// The change is deferred to run synchronously instead of being applied while loading.
			RunSynchronously(delegate
			{
				Gradient.Reverse();
				Exp.Value = 1f / Exp.Value;
			});
		}
	}
}
