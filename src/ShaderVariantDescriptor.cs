using System;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Either the shader's metadata variant, which manages the compiled variants (made with no
/// arguments), or one compiled variant of the shader for a target platform.
/// </summary>
public class ShaderVariantDescriptor : OriginalVariantDescriptor<ShaderVariantDescriptor>
{
	public override Type CorrespondingAssetType => typeof(Shader);

	/// <summary>
	/// Whether this is the metadata variant, which requests the compiled ones.
	/// </summary>
	public bool VariantManager { get; private set; }

	public uint VariantIndex { get; private set; }

	public ShaderTargetPlatform Platform { get; private set; }

	public ShaderVariantDescriptor()
	{
		VariantManager = true;
	}

	public ShaderVariantDescriptor(uint variantIndex, ShaderTargetPlatform platform)
	{
		VariantIndex = variantIndex;
		Platform = platform;
	}

	public override string VariantIdentifier => VariantManager ? null : $"shader_{Platform}_{VariantIndex}";

	public override bool Equals(ShaderVariantDescriptor other) => base.Equals(other) && VariantManager == other.VariantManager && VariantIndex == other.VariantIndex && Platform == other.Platform;

	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), VariantManager, VariantIndex, Platform);
}
