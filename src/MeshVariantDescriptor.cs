using Elements.Assets;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// A form of a mesh the engine asks for: the mesh itself or collision data baked from it, and
/// whether the engine keeps the mesh's data readable after the upload.
/// </summary>
public class MeshVariantDescriptor : Elements.Assets.MeshVariantDescriptor, IEngineAssetVariantDescriptor<MeshVariantDescriptor>, IEquatable<MeshVariantDescriptor>
{
	[JsonIgnore] public Type CorrespondingAssetType => typeof(Mesh);

	[JsonIgnore] public bool RequireExactVariant => false;

	[JsonIgnore] public bool Readable { get; private set; }

	/// <summary>
	/// The mesh as it is in its file.
	/// </summary>
	public MeshVariantDescriptor(bool readable)
		: base(MeshDataType.Render, MeshCompression.None, 0)
	{
		Readable = readable;
	}

	public MeshVariantDescriptor(MeshDataType dataType, MeshCompression compression, int version)
		: base(dataType, compression, version)
	{
	}

	/// <summary>
	/// Why this variant can't be made for the mesh the metadata describes; null when it can.
	/// Baked collision data needs the mesh's triangles (or points, for a convex hull).
	/// </summary>
	public string ValidateCloudVariant(MeshMetadata metadata)
	{
		if (OriginalAsset)
		{
			return null;
		}
		if (metadata == null)
		{
			return "The mesh has no metadata";
		}
		if (DataType == MeshDataType.Convex)
		{
			return metadata.VertexCount < 4 ? "A convex hull needs at least 4 vertices" : null;
		}
		return metadata.TotalTriangleCount == 0 && metadata.TotalPointCount == 0 ? "The mesh has no triangles or points to collide with" : null;
	}

	/// <summary>
	/// Loaded mesh data serves another request of the same form; readability is changed by
	/// loading it again.
	/// </summary>
	public bool CanConvertTo(MeshVariantDescriptor descriptor)
	{
		return base.Equals(descriptor);
	}

	public MeshVariantDescriptor CombineWith(MeshVariantDescriptor descriptor)
	{
		if (!base.Equals(descriptor))
		{
			return null;
		}
		if (Readable || !descriptor.Readable)
		{
			return this;
		}
		return descriptor;
	}

	public bool Equals(MeshVariantDescriptor other) => other is not null && Readable == other.Readable && base.Equals(other);

	public override bool Equals(object obj) => Equals(obj as MeshVariantDescriptor);

	public static bool operator ==(MeshVariantDescriptor left, MeshVariantDescriptor right) => EqualityComparer<MeshVariantDescriptor>.Default.Equals(left, right);

	public static bool operator !=(MeshVariantDescriptor left, MeshVariantDescriptor right) => !(left == right);

	public override int GetHashCode() => HashCode.Combine(base.GetHashCode(), Readable);

	public override string ToString() => base.ToString() + $", Readable: {Readable}";
}
