// Replacement for Elements.Assets' MeshVariantDescriptor with MeshDataType and MeshCompression: the forms of a mesh asset (the mesh itself, or collision data baked from it).
using System;
using System.Collections.Generic;

namespace Elements.Assets
{
	/// <summary>What a mesh variant holds.</summary>
	public enum MeshDataType
	{
		/// <summary>The mesh as it is (the original file).</summary>
		Render,
		/// <summary>Collision data of the triangles' front faces.</summary>
		Collision,
		/// <summary>Collision data of both faces of the triangles.</summary>
		DualSidedCollision,
		/// <summary>The convex hull of the vertices.</summary>
		Convex
	}

	/// <summary>How a mesh variant's data is compressed.</summary>
	public enum MeshCompression
	{
		None,
		LZ4,
		/// <summary>LZ4 at its fastest setting.</summary>
		LZ4Minimum,
		/// <summary>Data laid out for the fastest loading, then LZ4 compressed.</summary>
		Optimized
	}

	public class MeshVariantDescriptor : IAssetVariantDescriptor, IEquatable<MeshVariantDescriptor>
	{
		public MeshDataType DataType { get; protected set; }

		public MeshCompression Compression { get; protected set; }

		/// <summary>The version of the baked data; a newer version makes the variant again.</summary>
		public int VariantVersion { get; protected set; }

		protected MeshVariantDescriptor()
		{
		}

		public MeshVariantDescriptor(MeshDataType dataType, MeshCompression compression, int version)
		{
			DataType = dataType;
			Compression = compression;
			VariantVersion = version;
		}

		public bool OriginalAsset => DataType == MeshDataType.Render;

		public bool IsComposite => false;

		public bool IsValid => ValidationError == null;

		public string ValidationError => VariantVersion < 0 ? "Negative variant version" : null;

		public string VariantIdentifier => OriginalAsset ? null : VariantIdentifierWriter.Build("mesh", DataType, Compression, VariantVersion);

		public static MeshVariantDescriptor FromIdentifier(string identifier)
		{
			VariantIdentifierReader reader = new VariantIdentifierReader(identifier, "mesh");
			return new MeshVariantDescriptor(reader.Enum<MeshDataType>(), reader.Enum<MeshCompression>(), reader.Int());
		}

		public void EnsureCurrentVersion()
		{
		}

		public void GenerateLoadChain(List<string> chain) => chain.Add(VariantIdentifier);

		public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric() => new List<IAssetVariantDescriptor> { this };

		public bool Equals(MeshVariantDescriptor other) => other is not null && DataType == other.DataType && Compression == other.Compression && VariantVersion == other.VariantVersion;

		public override bool Equals(object obj) => Equals(obj as MeshVariantDescriptor);

		public override int GetHashCode() => HashCode.Combine(DataType, Compression, VariantVersion);

		public override string ToString() => $"Mesh variant: {DataType}, {Compression}, version {VariantVersion}";
	}
}
