// Replacement for Elements.Assets' gaussian splat encoding formats (vectors, rotations, colors, spherical harmonics).
namespace Elements.Assets
{
	/// <summary>
	/// How splat positions and scales are stored: full floats, or normalized within the cloud's
	/// bounds in 16, 11 or 6 bits per component.
	/// </summary>
	public enum GaussianVectorFormat
	{
		Float32,
		Norm16,
		Norm11,
		Norm6
	}

	/// <summary>
	/// How splat rotations are stored: full quaternions, or the smallest three components in
	/// 10 bits each with 2 bits naming the dropped one.
	/// </summary>
	public enum GaussianRotationFormat
	{
		Float32,
		QuatSmallest3_10_10_10
	}

	/// <summary>
	/// How splat colors are stored: floats, halves, 8-bit normalized, BC7 blocks, or a texture.
	/// </summary>
	public enum GaussianColorFormat
	{
		Float32x4,
		Float16x4,
		Norm8x4,
		BC7,
		Texture
	}

	/// <summary>
	/// How spherical harmonics are stored: floats, halves, 11-bit normalized, or indices into a
	/// palette of 8k or 32k clustered values.
	/// </summary>
	public enum GaussianSHFormat
	{
		Float32,
		Float16,
		Norm11,
		Cluster8k,
		Cluster32k
	}
}
