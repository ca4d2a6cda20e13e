/*
 * Holds one strip point with a position, a rotation and a width, and serializes it both as binary
 * and as a data tree. Decode reads the fields in the same order Encode writes them: position,
 * rotation, width. Load accepts the older key Radius when Width is absent, while Save always
 * writes Width.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.IO;

namespace FenrefenEngine;

[DataModelType]
public struct StripePoint : IEncodable, IEquatable<StripePoint>
{
	public float3 position;

	public floatQ rotation;

	public float width;

	public StripePoint(float3 position, floatQ rotation, float width)
	{
		this.position = position;
		this.rotation = rotation;
		this.width = width;
	}

	public void Decode(BinaryReader reader)
	{
		position = reader.Read3D_Single();
		rotation = reader.ReadSingleQ();
		width = reader.ReadSingle();
	}

	public void Encode(BinaryWriter writer)
	{
		writer.Write(ref position);
		writer.Write(ref rotation);
		writer.Write(width);
	}

	public bool Equals(StripePoint other)
	{
		// Floats are compared exactly, with no tolerance.
		return position == other.position && rotation == other.rotation && width == other.width;
	}

	public void Load(DataTreeNode node)
	{
		DataTreeDictionary dictionary = node as DataTreeDictionary;
		position = dictionary.ExtractOrThrow<float3>("Position");
		rotation = dictionary.ExtractOrThrow<floatQ>("Rotation");
		// Width takes precedence; Radius is read only when no Width entry exists.
		if (!dictionary.TryExtract("Width", ref width))
		{
			width = dictionary.ExtractOrThrow<float>("Radius");
		}
	}

	public DataTreeNode Save()
	{
		DataTreeDictionary dictionary = new DataTreeDictionary();
		dictionary.Add("Position", position);
		dictionary.Add("Rotation", rotation);
		dictionary.Add("Width", width);
		return dictionary;
	}
}
