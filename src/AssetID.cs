using System;

namespace FenrefenEngine;

/// <summary>
/// Names one asset the asset manager keeps: the URL it comes from and the type of asset loaded
/// from it (one URL may be loaded as several types).
/// </summary>
public readonly struct AssetID : IEquatable<AssetID>
{
	public readonly Uri URL;

	public readonly Type AssetType;

	public AssetID(Uri url, Type assetType)
	{
		URL = url;
		AssetType = assetType;
	}

	public bool Equals(AssetID other)
	{
		return URL == other.URL && AssetType == other.AssetType;
	}

	public override bool Equals(object obj)
	{
		return obj is AssetID other && Equals(other);
	}

	public override int GetHashCode()
	{
		return HashCode.Combine(URL, AssetType);
	}

	public override string ToString()
	{
		return $"{AssetType?.Name}: {URL}";
	}
}
