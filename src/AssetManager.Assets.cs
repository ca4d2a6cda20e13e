using System;
using System.IO;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// The asset side of the asset manager: gathering asset files by URL (local database, files, the
/// cloud, other users of a session), their variants and metadata, and the engine's own assets.
/// </summary>
public partial class AssetManager
{
	/// <summary>
	/// The scheme of the engine's official assets (<see cref="OfficialAssets"/>). Their art is not
	/// shipped: each is served as a blank placeholder file of its kind.
	/// </summary>
	public const string OFFICIAL_SCHEME = "resdb";

	private EngineAssetGatherer gatherer;

	private AssetVariantGenerator variantGenerator;

	private AssetMetadataManager metadataManager;

	private Texture2D darkCheckerTexture;

	public Store.LocalDB LocalDB => Engine.LocalDB;

	public EngineSkyFrostInterface Cloud => Engine.Cloud;

	/// <summary>
	/// Makes texture variants locally even where the cloud may hold them already.
	/// </summary>
	public bool ForceGenerateVariants { get; set; }

	public long TotalBytesPerSecond => gatherer?.TotalBytesPerSecond ?? 0;

	private EngineAssetGatherer Gatherer
	{
		get
		{
			lock (variantManagers)
			{
				return gatherer ??= new EngineAssetGatherer(this);
			}
		}
	}

	private AssetVariantGenerator VariantGenerator
	{
		get
		{
			lock (variantManagers)
			{
				return variantGenerator ??= new AssetVariantGenerator(this, Environment.ProcessorCount, 2);
			}
		}
	}

	private AssetMetadataManager MetadataManager
	{
		get
		{
			lock (variantManagers)
			{
				return metadataManager ??= new AssetMetadataManager(this, 4);
			}
		}
	}

	/// <summary>
	/// A dark checker pattern shown in place of textures that have not loaded yet.
	/// </summary>
	public Texture2D DarkCheckerTexture
	{
		get
		{
			lock (variantManagers)
			{
				if (darkCheckerTexture == null)
				{
					darkCheckerTexture = new Texture2D();
					darkCheckerTexture.InitializeDynamic(this);
					Bitmap2D checker = new Bitmap2D(8, 8, TextureFormat.RGBA32, mipMaps: false, ColorProfile.sRGB, flipY: true, null, Engine.RenderSystem);
					for (int y = 0; y < 8; y++)
					{
						for (int x = 0; x < 8; x++)
						{
							float value = ((x + y) % 2 == 0) ? 0.1f : 0.2f;
							checker.SetPixel(x, y, new color(value, value, value));
						}
					}
					darkCheckerTexture.SetFromBitmap2D(checker, default(TextureUploadHint), TextureFilterMode.Point, 0, TextureWrapMode.Repeat, TextureWrapMode.Repeat, 0f, delegate
					{
					});
				}
				return darkCheckerTexture;
			}
		}
	}

	public bool IsSupportedScheme(Uri url)
	{
		switch (url.Scheme)
		{
			case "file":
			case "http":
			case "https":
			case Store.LocalDB.LOCAL_SCHEME:
			case OFFICIAL_SCHEME:
				return true;
			default:
				return url.Scheme == Cloud?.Assets.DBScheme;
		}
	}

	/// <summary>
	/// Finds the file of the asset at the URL: at once when it is kept locally, else through a
	/// gather job that downloads it.
	/// </summary>
	public async ValueTask<GatherResult> GatherAsset(Uri url, float priority = 0f, DB_Endpoint? overrideEndpoint = null)
	{
		// Official assets are in the asset database; those (and their variants) it does not hold
		// yet are served as placeholders. One with none is gathered, and fails as a missing asset.
		if (url.Scheme == OFFICIAL_SCHEME && !(await Cloud.Assets.GetGlobalAssetInfo(Cloud.Assets.DBSignature(url, onlyID: false)).ConfigureAwait(continueOnCapturedContext: false)).IsOK)
		{
			string placeholder = await GetOfficialAssetFile(url).ConfigureAwait(continueOnCapturedContext: false);
			if (placeholder != null)
			{
				return new GatherResult(placeholder);
			}
		}
		return await Gatherer.Gather(url, priority, overrideEndpoint).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The path of the asset's file, or null when it could not be gathered.
	/// </summary>
	public async Task<string> GatherAssetFile(Uri url, float priority = 0f, DB_Endpoint? overrideEndpoint = null)
	{
		GatherResult result = await GatherAsset(url, priority, overrideEndpoint).ConfigureAwait(continueOnCapturedContext: false);
		return await result.GetFile().ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The file of one variant of an asset (the original for a null identifier): a variant kept in
	/// the local cache, one the cloud holds, or one made here from the original. With onlyExisting
	/// only variants that exist somewhere are taken.
	/// </summary>
	public async Task<string> RequestVariant(Uri assetURL, string variantIdentifier, IAssetVariantDescriptor descriptor, bool generateVariant = true, bool onlyExisting = false, bool highPriority = false)
	{
		float priority = highPriority ? 100f : 0f;
		if (string.IsNullOrEmpty(variantIdentifier))
		{
			return await GatherAssetFile(assetURL, priority).ConfigureAwait(continueOnCapturedContext: false);
		}
		Uri variantURL = new Uri(assetURL, "?" + variantIdentifier);
		Store.AssetRecord record = await LocalDB.TryFetchAssetRecordAsync(variantURL).ConfigureAwait(continueOnCapturedContext: false);
		if (record?.path != null && File.Exists(record.path))
		{
			return record.path;
		}
		bool fromCloud = assetURL.Scheme == Cloud?.Assets.DBScheme;
		if (fromCloud)
		{
			string file = await GatherAssetFile(variantURL, priority).ConfigureAwait(continueOnCapturedContext: false);
			if (file != null || onlyExisting)
			{
				return file;
			}
		}
		if (!generateVariant || onlyExisting)
		{
			return null;
		}
		string baseFile = await GatherAssetFile(assetURL, priority).ConfigureAwait(continueOnCapturedContext: false);
		if (baseFile == null)
		{
			return null;
		}
		return await VariantGenerator.ComputeVariant(assetURL, baseFile, variantIdentifier, descriptor).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The metadata of the asset: stored with the cloud for its assets (when waitOnCloud, or when
	/// it has it at once), else computed from the asset's file.
	/// </summary>
	public async Task<M> RequestMetadata<M>(Uri assetURL, bool waitOnCloud) where M : class, IAssetMetadata, new()
	{
		if (assetURL.Scheme == Cloud?.Assets.DBScheme)
		{
			Task<M> cloud = MetadataManager.FetchCloudMetadata<M>(Cloud.Assets.DBSignature(assetURL, onlyID: false));
			if (waitOnCloud || cloud.IsCompleted)
			{
				M metadata = await cloud.ConfigureAwait(continueOnCapturedContext: false);
				if (metadata != null)
				{
					return metadata;
				}
			}
		}
		return await MetadataManager.ComputeMetadata<M>(assetURL).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The world best placed to hand over a local asset: one where the machine that owns it (the
	/// URL's host) is present, focused worlds first.
	/// </summary>
	public World GetBestWorldForLocal(Uri url)
	{
		World best = null;
		foreach (World world in Engine.WorldManager.Worlds)
		{
			if (world.IsDestroyed)
			{
				continue;
			}
			foreach (User user in world.AllUsers)
			{
				if (user.MachineID == url.Host && (best == null || world.Focus == World.WorldFocus.Focused))
				{
					best = world;
					break;
				}
			}
		}
		return best;
	}

	/// <summary>
	/// The blank placeholder standing in for an official asset, by the kind its extension names;
	/// made once in the local cache and kept in the asset database under the asset's URL.
	/// </summary>
	private async Task<string> GetOfficialAssetFile(Uri url)
	{
		string kind;
		switch (Path.GetExtension(url.LocalPath).ToLowerInvariant())
		{
			case ".png":
			case ".jpg":
			case ".jpeg":
			case ".webp":
			case ".bmp":
			case ".tga":
				kind = "png";
				break;
			case ".wav":
			case ".ogg":
			case ".mp3":
			case ".flac":
				kind = "wav";
				break;
			case ".unityshader":
				kind = "unityshader";
				break;
			default:
				UniLog.Warning($"No placeholder for official asset {url}");
				return null;
		}
		if (kind != "unityshader" && !string.IsNullOrEmpty(url.Query))
		{
			// Variants are made here from the placeholder; only a shader's variants (its compiled
			// builds) are files of its own kind.
			return null;
		}
		string path = Path.Combine(LocalDB.AssetCachePath, "OfficialPlaceholders", "blank." + kind);
		if (!File.Exists(path))
		{
			await default(ToBackground);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Written under another name first, so a concurrent request never reads half a file.
			string temp = Path.Combine(Path.GetDirectoryName(path), Guid.NewGuid().ToString("N") + "." + kind);
			if (kind == "png")
			{
				new Bitmap2D(4, 4, TextureFormat.RGBA32, mipMaps: false, ColorProfile.sRGB).Save(temp);
			}
			else if (kind == "wav")
			{
				WriteSilentWave(temp);
			}
			else
			{
				// A shader with no code: the renderer stand-in draws nothing.
				File.WriteAllText(temp, "No shader code\n");
			}
			File.Move(temp, path, overwrite: true);
		}
		// Kept in the asset database, which holds the official assets: later gathers, its checks
		// (whether a shader is one it accepts) and saved records find it there.
		string variant = string.IsNullOrEmpty(url.Query) ? null : url.Query.TrimStart('?');
		await Cloud.Assets.CreateFileAssetUploadTask(Engine.PlatformProfile.GroupId, Cloud.Assets.DBSignature(url), variant, path, null, 0).UploadAssetData().ConfigureAwait(continueOnCapturedContext: false);
		return path;
	}

	/// <summary>
	/// A tenth of a second of silence, 16-bit mono at 48 kHz, as a RIFF wave file.
	/// </summary>
	private static void WriteSilentWave(string path)
	{
		const int sampleRate = 48000;
		const int dataBytes = sampleRate / 10 * 2;
		using BinaryWriter writer = new BinaryWriter(File.Create(path));
		writer.Write("RIFF"u8);
		writer.Write(36 + dataBytes);
		writer.Write("WAVEfmt "u8);
		writer.Write(16);
		writer.Write((short)1);
		writer.Write((short)1);
		writer.Write(sampleRate);
		writer.Write(sampleRate * 2);
		writer.Write((short)2);
		writer.Write((short)16);
		writer.Write("data"u8);
		writer.Write(dataBytes);
		writer.Write(new byte[dataBytes]);
	}
}
