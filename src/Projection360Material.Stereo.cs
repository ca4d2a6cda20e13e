/*
 * Adds per-eye texture scale and offset to the 360 material, and exposes them through
 * IStereoMaterial members that read and write the same Sync fields. UpdateKeywords sets the
 * _STEREO_TEXTURE_TRANSFORM keyword from StereoTextureTransform, and UpdateMaterial packs each
 * eye's scale and offset into _LeftEye_ST or _RightEye_ST.
 */
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Stereo images: with the transform on, each eye samples its own part of the texture (the
/// scale and offset of that eye).
/// </summary>
public partial class Projection360Material : IStereoMaterial
{
	/// <summary>
	/// This only drives the keyword: UpdateMaterial writes both eyes' scale and offset whether or
	/// not it is on.
	/// </summary>
	public readonly Sync<bool> StereoTextureTransform;

	public readonly Sync<float2> LeftEyeTextureScale;

	public readonly Sync<float2> LeftEyeTextureOffset;

	public readonly Sync<float2> RightEyeTextureScale;

	public readonly Sync<float2> RightEyeTextureOffset;

	private static MaterialProperty _LeftEye_ST = new MaterialProperty("_LeftEye_ST");

	private static MaterialProperty _RightEye_ST = new MaterialProperty("_RightEye_ST");

	bool IStereoMaterial.StereoTextureTransform { get => StereoTextureTransform.Value; set => StereoTextureTransform.Value = value; }

	float2 IStereoMaterial.LeftEyeTextureScale { get => LeftEyeTextureScale.Value; set => LeftEyeTextureScale.Value = value; }

	float2 IStereoMaterial.LeftEyeTextureOffset { get => LeftEyeTextureOffset.Value; set => LeftEyeTextureOffset.Value = value; }

	float2 IStereoMaterial.RightEyeTextureScale { get => RightEyeTextureScale.Value; set => RightEyeTextureScale.Value = value; }

	float2 IStereoMaterial.RightEyeTextureOffset { get => RightEyeTextureOffset.Value; set => RightEyeTextureOffset.Value = value; }
}
