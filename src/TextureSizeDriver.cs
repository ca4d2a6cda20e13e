/*
 * Holds a texture reference, a drive on a float2 field, and the mode and scaling settings for it,
 * with defaults set when the component wakes.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class TextureSizeDriver : Component
{
	public enum Mode
	{
		Absolute,
		UnitHeight,
		UnitWidth,
		Normalized
	}

	public readonly AssetRef<ITexture2D> Texture;

	public readonly FieldDrive<float2> Target;

	public readonly Sync<Mode> DriveMode;

	public readonly Sync<float2> Premultiply;

	public readonly Sync<float2> Ratio;

	public readonly Sync<float2> MaxSize;

	protected override void OnAwake()
	{
		// The starting mode is UnitHeight, not the first enum member, Absolute.
		DriveMode.Value = Mode.UnitHeight;
		Ratio.Value = float2.One;
		Premultiply.Value = float2.One;
		MaxSize.Value = float2.MaxValue;
	}
}
