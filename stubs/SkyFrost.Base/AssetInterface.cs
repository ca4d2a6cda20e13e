// Stand-in for the cloud client library (SkyFrost.Base): the asset database. Asset URIs are
// "DBScheme:///signature.ext"; uploaded data and metadata are kept in the in-memory store by
// signature.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// Which copy of the asset database to read from.
/// </summary>
public enum DB_Endpoint
{
	Default,
	Backup
}

/// <summary>
/// A stored asset's signature and size.
/// </summary>
public class AssetInfo
{
	public string AssetHash { get; set; }

	public long Bytes { get; set; }

	public string OwnerId { get; set; }
}

/// <summary>
/// An uploaded session thumbnail.
/// </summary>
public class ThumbnailInfo
{
	public string Id { get; set; }

	public string Key { get; set; }
}

/// <summary>
/// Asset metadata of one type, requested by asset signature.
/// </summary>
public class AssetMetadataBatch<T> where T : class
{
	private readonly SkyFrostInterface _cloud;

	public AssetMetadataBatch(SkyFrostInterface cloud)
	{
		_cloud = cloud;
	}

	/// <summary>
	/// The stored metadata, or null when none of this type was stored for the signature.
	/// </summary>
	public Task<T> Request(string signature)
	{
		lock (_cloud.Store.Lock)
		{
			if (signature != null && _cloud.Store.AssetMetadata.TryGetValue(signature, out var byType) && byType.TryGetValue(typeof(T), out object metadata))
			{
				return Task.FromResult((T)metadata);
			}
			return Task.FromResult<T>(null);
		}
	}
}

/// <summary>
/// Uploads one local file (or a variant of an asset) to the asset database.
/// </summary>
public class AssetUploadTask
{
	private readonly SkyFrostInterface _cloud;

	public string OwnerId { get; }

	public string Signature { get; }

	public string Variant { get; }

	public string FilePath { get; }

	public int Retries { get; }

	/// <summary>
	/// A failed optional upload does not fail what it belongs to.
	/// </summary>
	public bool IsOptional { get; set; }

	public IProgress<float> Progress { get; }

	internal AssetUploadTask(SkyFrostInterface cloud, string ownerId, string signature, string variant, string filePath, IProgress<float> progress, int retries)
	{
		_cloud = cloud;
		OwnerId = ownerId;
		Signature = signature;
		Variant = variant;
		FilePath = filePath;
		Progress = progress;
		Retries = retries;
	}

	/// <summary>
	/// Reads the file and stores it, trying again up to <see cref="Retries"/> times when reading
	/// fails.
	/// </summary>
	public async Task<CloudResult> UploadAssetData()
	{
		Exception last = null;
		for (int attempt = 0; attempt <= Retries; attempt++)
		{
			try
			{
				byte[] data = await File.ReadAllBytesAsync(FilePath).ConfigureAwait(false);
				_cloud.Assets.StoreData(Signature, Variant, data);
				Progress?.Report(1f);
				return CloudResult.OK();
			}
			catch (IOException ex)
			{
				last = ex;
			}
		}
		return CloudResult.Fail(HttpStatusCode.InternalServerError, (IsOptional ? "Optional upload failed: " : "Upload failed: ") + last?.Message);
	}
}

public class AssetInterface
{
	public SkyFrostInterface Cloud { get; }

	public string DBScheme => Cloud.Platform.DBScheme;

	public AssetInterface(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// The signature of a byte sequence: lowercase hex SHA-256.
	/// </summary>
	public static string ComputeSignature(byte[] data) => Convert.ToHexString(SHA256.HashData(data)).ToLowerInvariant();

	/// <summary>
	/// A DB URI of the current platform or of a legacy one.
	/// </summary>
	private bool IsAnyDBScheme(Uri uri, out bool legacy)
	{
		legacy = false;
		if (uri == null || !uri.IsAbsoluteUri)
		{
			return false;
		}
		if (uri.Scheme == DBScheme)
		{
			return true;
		}
		legacy = PlatformProfile.LegacyProfiles.Any((PlatformProfile p) => p.DBScheme == uri.Scheme);
		return legacy;
	}

	/// <summary>
	/// The file name part of a DB URI: the signature with its extension.
	/// </summary>
	public string DBFilename(Uri uri)
	{
		return Path.GetFileName(Uri.UnescapeDataString(uri.AbsolutePath));
	}

	/// <summary>
	/// The signature of a DB URI, without extension. With <paramref name="onlyID"/> false the
	/// query (a variant) is kept after a '/'. Legacy signatures in upper-case hex are lowercased
	/// only when <paramref name="allowLegacyHex"/>.
	/// </summary>
	public string DBSignature(Uri uri, bool onlyID = true, bool allowLegacyHex = true)
	{
		string signature = Path.GetFileNameWithoutExtension(DBFilename(uri));
		if (allowLegacyHex)
		{
			signature = signature.ToLowerInvariant();
		}
		if (!onlyID && !string.IsNullOrEmpty(uri.Query))
		{
			signature = signature + "/" + uri.Query.TrimStart('?');
		}
		return signature;
	}

	public Uri GenerateURL(string signature) => new Uri($"{DBScheme}:///{signature}");

	public Uri GenerateURLWithExtension(string signature, string extension)
	{
		if (string.IsNullOrEmpty(extension))
		{
			return GenerateURL(signature);
		}
		return new Uri($"{DBScheme}:///{signature}.{extension.TrimStart('.')}");
	}

	/// <summary>
	/// A DB URI of this platform naming a signature of hex digits.
	/// </summary>
	public bool IsValidDBUri(Uri uri)
	{
		if (!IsAnyDBScheme(uri, out bool legacy) || legacy)
		{
			return false;
		}
		string signature = Path.GetFileNameWithoutExtension(DBFilename(uri));
		return signature.Length > 0 && signature.All(Uri.IsHexDigit);
	}

	public bool IsLegacyDB(Uri uri) => IsAnyDBScheme(uri, out bool legacy) && legacy;

	/// <summary>
	/// The URI without query or fragment, as stored in manifests.
	/// </summary>
	public Uri FilterDatabaseURL(Uri uri) => new Uri(uri.GetLeftPart(UriPartial.Path));

	public Uri ThumbnailToHttp(ThumbnailInfo info) => new Uri($"https://{Cloud.Platform.Domain}/thumbnails/{info.Id}");

	internal void StoreData(string signature, string variant, byte[] data)
	{
		string key = variant == null ? signature : signature + "/" + variant;
		lock (Cloud.Store.Lock)
		{
			Cloud.Store.AssetBlobs[key] = data;
		}
	}

	/// <summary>
	/// The stored data of a signature (or a variant of it), or null.
	/// </summary>
	internal byte[] GetData(string signature, string variant = null)
	{
		string key = variant == null ? signature : signature + "/" + variant;
		lock (Cloud.Store.Lock)
		{
			return Cloud.Store.AssetBlobs.TryGetValue(key, out byte[] data) ? data : null;
		}
	}

	public Task<CloudResult<AssetInfo>> GetGlobalAssetInfo(string signature)
	{
		byte[] data = GetData(signature);
		if (data == null)
		{
			return Task.FromResult(CloudResult<AssetInfo>.NotFound("Asset"));
		}
		return Task.FromResult(CloudResult<AssetInfo>.OK(new AssetInfo { AssetHash = signature, Bytes = data.LongLength }));
	}

	/// <summary>
	/// The variant identifiers stored for the asset.
	/// </summary>
	public Task<CloudResult<List<string>>> GetAvailableVariants(Uri assetUri)
	{
		string prefix = DBSignature(assetUri) + "/";
		lock (Cloud.Store.Lock)
		{
			return Task.FromResult(CloudResult<List<string>>.OK(Cloud.Store.AssetBlobs.Keys.Where((string k) => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).Select((string k) => k.Substring(prefix.Length)).ToList()));
		}
	}

	/// <summary>
	/// Whether the shader asset was uploaded.
	/// </summary>
	public Task<bool> IsValidShader(string signature) => Task.FromResult(GetData(signature) != null);

	public AssetUploadTask CreateFileAssetUploadTask(string ownerId, string signature, string variant, string filePath, IProgress<float> progress, int retries)
	{
		return new AssetUploadTask(Cloud, ownerId, signature, variant, filePath, progress, retries);
	}

	/// <summary>
	/// Keeps metadata of an asset by its type and its AssetIdentifier (the signature).
	/// </summary>
	public Task StoreAssetMetadata<T>(T metadata) where T : class
	{
		string signature = metadata.GetType().GetProperty("AssetIdentifier")?.GetValue(metadata) as string;
		if (signature == null)
		{
			throw new ArgumentException("Metadata has no asset identifier");
		}
		lock (Cloud.Store.Lock)
		{
			if (!Cloud.Store.AssetMetadata.TryGetValue(signature, out var byType))
			{
				byType = new Dictionary<Type, object>();
				Cloud.Store.AssetMetadata.Add(signature, byType);
			}
			byType[metadata.GetType()] = metadata;
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Stores a session thumbnail; the thumbnail is named after the session and its content.
	/// </summary>
	public async Task<CloudResult<ThumbnailInfo>> UploadThumbnail(string path, string sessionId)
	{
		byte[] data;
		try
		{
			data = await File.ReadAllBytesAsync(path).ConfigureAwait(false);
		}
		catch (IOException ex)
		{
			return CloudResult<ThumbnailInfo>.Fail(HttpStatusCode.BadRequest, ex.Message);
		}
		string signature = ComputeSignature(data);
		StoreData(signature, null, data);
		return CloudResult<ThumbnailInfo>.OK(new ThumbnailInfo
		{
			Id = sessionId + "-" + signature + Path.GetExtension(path),
			Key = signature
		});
	}
}
