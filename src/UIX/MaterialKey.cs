/*
 * Identifies a material variant by a base material provider, an arbitrary key object and a mapper,
 * so it can serve as a dictionary key; equality and hashing both cover all three fields.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine.UIX;

public readonly struct MaterialKey : IEquatable<MaterialKey>
{
	public readonly IAssetProvider<Material> baseMaterial;

	public readonly object key;

	public readonly UI_MaterialMapper mapper;

	public MaterialKey(IAssetProvider<Material> baseMaterial, object key, UI_MaterialMapper mapper)
	{
		this.baseMaterial = baseMaterial;
		this.key = key;
		this.mapper = mapper;
	}

	public override bool Equals(object obj)
	{
		if (obj is MaterialKey)
		{
			MaterialKey other = (MaterialKey)obj;
			return Equals(other);
		}
		return false;
	}

	public bool Equals(MaterialKey other)
	{
		// key is typed object, so == compares references: two separately boxed ints of equal value
		// do not match.
		if (baseMaterial == other.baseMaterial && key == other.key)
		{
			return mapper == other.mapper;
		}
		return false;
	}

	/// <summary>
	/// Null fields hash to zero through the default comparers.
	/// </summary>
	public override int GetHashCode()
	{
		return ((unchecked(219281229 * -1521134295) + EqualityComparer<IAssetProvider<Material>>.Default.GetHashCode(baseMaterial)) * -1521134295 + EqualityComparer<object>.Default.GetHashCode(key)) * -1521134295 + EqualityComparer<UI_MaterialMapper>.Default.GetHashCode(mapper);
	}

	public static bool operator ==(MaterialKey left, MaterialKey right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(MaterialKey left, MaterialKey right)
	{
		return !(left == right);
	}
}
