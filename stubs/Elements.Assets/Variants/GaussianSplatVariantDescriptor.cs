// Replacement for Elements.Assets' GaussianSplatVariantDescriptor and GaussianSplatDataType: a gaussian splat asset either as its original file or as a set of encoded attribute files.
using System;
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>The kinds of data buffers an encoded splat set has besides its attributes.</summary>
	public enum GaussianSplatDataType
	{
		/// <summary>Per chunk of splats, the ranges its attributes are normalized within.</summary>
		DivPose
	}

	/// <summary>
	/// Without any format this is the original file. With formats for every attribute it is a
	/// composite: one encoded file per attribute plus the chunk ranges. A descriptor with just one
	/// format (or the buffer type) names one of those files.
	/// </summary>
	public class GaussianSplatVariantDescriptor : IAssetVariantDescriptor, IEquatable<GaussianSplatVariantDescriptor>
	{
		public GaussianVectorFormat? PositionFormat { get; protected set; }

		public GaussianRotationFormat? RotationFormat { get; protected set; }

		public GaussianVectorFormat? ScaleFormat { get; protected set; }

		public GaussianColorFormat? ColorFormat { get; protected set; }

		public GaussianSHFormat? SphericalHarmonicsFormat { get; protected set; }

		public GaussianSplatDataType? BufferDataType { get; protected set; }

		public GaussianSplatVariantDescriptor(GaussianVectorFormat? EncodedPositionFormat = null, GaussianRotationFormat? RotationFormat = null, GaussianVectorFormat? EncodedScaleFormat = null, GaussianColorFormat? EncodedColorFormat = null, GaussianSHFormat? EncodedSphericalHarmonicsFormat = null, GaussianSplatDataType? BufferDataType = null)
		{
			PositionFormat = EncodedPositionFormat;
			this.RotationFormat = RotationFormat;
			ScaleFormat = EncodedScaleFormat;
			ColorFormat = EncodedColorFormat;
			SphericalHarmonicsFormat = EncodedSphericalHarmonicsFormat;
			this.BufferDataType = BufferDataType;
		}

		private int SetCount => (PositionFormat.HasValue ? 1 : 0) + (RotationFormat.HasValue ? 1 : 0) + (ScaleFormat.HasValue ? 1 : 0) + (ColorFormat.HasValue ? 1 : 0) + (SphericalHarmonicsFormat.HasValue ? 1 : 0) + (BufferDataType.HasValue ? 1 : 0);

		public int VariantVersion => 0;

		public bool OriginalAsset => SetCount == 0;

		public bool IsComposite => SetCount > 1;

		public bool IsValid => ValidationError == null;

		public string ValidationError => IsComposite && (!PositionFormat.HasValue || !RotationFormat.HasValue || !ScaleFormat.HasValue || !ColorFormat.HasValue || !SphericalHarmonicsFormat.HasValue) ? "A composite splat variant needs a format for every attribute" : null;

		public string VariantIdentifier
		{
			get
			{
				if (OriginalAsset)
				{
					return null;
				}
				return VariantIdentifierWriter.Build("gsplat", Part(PositionFormat), Part(RotationFormat), Part(ScaleFormat), Part(ColorFormat), Part(SphericalHarmonicsFormat), Part(BufferDataType));
			}
		}

		private static string Part<E>(E? value) where E : struct, Enum => value.HasValue ? value.Value.ToString().Replace('_', '-') : "x";

		private static E? ReadPart<E>(VariantIdentifierReader reader) where E : struct, Enum
		{
			string text = reader.String();
			return text == "x" ? null : Enum.Parse<E>(text.Replace('-', '_'));
		}

		public static GaussianSplatVariantDescriptor FromIdentifier(string identifier)
		{
			VariantIdentifierReader reader = new VariantIdentifierReader(identifier, "gsplat");
			return new GaussianSplatVariantDescriptor(ReadPart<GaussianVectorFormat>(reader), ReadPart<GaussianRotationFormat>(reader), ReadPart<GaussianVectorFormat>(reader), ReadPart<GaussianColorFormat>(reader), ReadPart<GaussianSHFormat>(reader), ReadPart<GaussianSplatDataType>(reader));
		}

		public void EnsureCurrentVersion()
		{
		}

		/// <summary>The original file (null), one file, or for a composite each attribute's file and then the chunk ranges.</summary>
		public void GenerateLoadChain(List<string> chain)
		{
			foreach (IAssetVariantDescriptor part in GenerateCloudChainNonGeneric())
			{
				chain.Add(part.VariantIdentifier);
			}
		}

		public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric()
		{
			if (!IsComposite)
			{
				return new List<IAssetVariantDescriptor> { this };
			}
			return new List<IAssetVariantDescriptor>
			{
				new GaussianSplatVariantDescriptor(EncodedPositionFormat: PositionFormat),
				new GaussianSplatVariantDescriptor(RotationFormat: RotationFormat),
				new GaussianSplatVariantDescriptor(EncodedScaleFormat: ScaleFormat),
				new GaussianSplatVariantDescriptor(EncodedColorFormat: ColorFormat),
				new GaussianSplatVariantDescriptor(EncodedSphericalHarmonicsFormat: SphericalHarmonicsFormat),
				new GaussianSplatVariantDescriptor(BufferDataType: GaussianSplatDataType.DivPose)
			};
		}

		public bool Equals(GaussianSplatVariantDescriptor other) => other is not null && PositionFormat == other.PositionFormat && RotationFormat == other.RotationFormat && ScaleFormat == other.ScaleFormat && ColorFormat == other.ColorFormat && SphericalHarmonicsFormat == other.SphericalHarmonicsFormat && BufferDataType == other.BufferDataType;

		public override bool Equals(object obj) => Equals(obj as GaussianSplatVariantDescriptor);

		public override int GetHashCode() => HashCode.Combine(PositionFormat, RotationFormat, ScaleFormat, ColorFormat, SphericalHarmonicsFormat, BufferDataType);

		public override string ToString() => "Gaussian splat variant: " + (VariantIdentifier ?? "original");
	}
}
