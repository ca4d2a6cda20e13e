/*
 * Pairs an optional material provider with an optional property block provider and compares by
 * both. The Filtered properties hide providers that are null or report IsRemoved, returning null
 * instead. Equality and hashing use the raw fields, so a map holding a removed provider still
 * equals one holding the same provider.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine.UIX;

public readonly struct MaterialMap : IEquatable<MaterialMap>
{
	public readonly IAssetProvider<Material> material;

	public readonly IAssetProvider<MaterialPropertyBlock> propertyBlock;

	/// <summary>
	/// Callers reading through this get null for a removed material, so they can treat it the same
	/// as having no material at all.
	/// </summary>
	public IAssetProvider<Material> FilteredMaterial
	{
		get
		{
			if (material != null && !material.IsRemoved)
			{
				return material;
			}
			return null;
		}
	}

	public IAssetProvider<MaterialPropertyBlock> FilteredPropertyBlock
	{
		get
		{
			if (propertyBlock != null && !propertyBlock.IsRemoved)
			{
				return propertyBlock;
			}
			return null;
		}
	}

	public MaterialMap(IAssetProvider<Material> material)
	{
		this.material = material;
		propertyBlock = null;
	}

	/// <summary>
	/// The single-provider constructors leave the other field null, the same as
	/// default(MaterialMap) has for that field.
	/// </summary>
	public MaterialMap(IAssetProvider<MaterialPropertyBlock> propertyBlock)
	{
		material = null;
		this.propertyBlock = propertyBlock;
	}

	public MaterialMap(IAssetProvider<Material> material, IAssetProvider<MaterialPropertyBlock> propertyBlock)
	{
		this.material = material;
		this.propertyBlock = propertyBlock;
	}

	public bool Equals(MaterialMap other)
	{
		if (material == other.material)
		{
			return propertyBlock == other.propertyBlock;
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		if (obj is MaterialMap)
		{
			MaterialMap other = (MaterialMap)obj;
			return Equals(other);
		}
		return false;
	}

	public override int GetHashCode()
	{
		return ((unchecked(578889465 * -1521134295) + EqualityComparer<IAssetProvider<Material>>.Default.GetHashCode(material)) * -1521134295) + EqualityComparer<IAssetProvider<MaterialPropertyBlock>>.Default.GetHashCode(propertyBlock);
	}

	public static bool operator ==(MaterialMap left, MaterialMap right)
	{
		return left.Equals(right);
	}

	public static bool operator !=(MaterialMap left, MaterialMap right)
	{
		return !(left == right);
	}
}
