using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine.Store;

/// <summary>
/// An asset kept on this machine: the URL it is known by and the file holding it.
/// </summary>
public class AssetRecord
{
	public string url { get; set; }

	public string path { get; set; }

	/// <summary>
	/// The SHA-256 of the file, in lowercase hex; set once the record was read with its metadata.
	/// </summary>
	public string signature { get; set; }

	/// <summary>
	/// The signature the cloud stores the asset under.
	/// </summary>
	public string cloudsig { get; set; }

	public long bytes { get; set; }
}

/// <summary>
/// The engine's local database: the machine's identity and key, local variables, the assets
/// saved or cached on this machine and the records of local worlds and items. Its tables live in
/// one file under the data path; permanent assets under the data path, cached ones and temporary
/// files under the cache path.
/// </summary>
public class LocalDB : IDisposable
{
	/// <summary>
	/// What becomes of a file imported as a local asset.
	/// </summary>
	public enum ImportLocation
	{
		Copy,
		Move
	}

	public readonly struct VariableResult<T>
	{
		public readonly bool hasValue;

		public readonly T value;

		public VariableResult(T value)
		{
			hasValue = true;
			this.value = value;
		}
	}

	private class Tables
	{
		public string SecretMachineID { get; set; }

		public string MachineKey { get; set; }

		public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();

		public Dictionary<string, AssetRecord> Assets { get; set; } = new Dictionary<string, AssetRecord>();

		public Dictionary<string, AssetRecord> Cache { get; set; } = new Dictionary<string, AssetRecord>();

		public List<Record> Records { get; set; } = new List<Record>();

		public Dictionary<string, StoredMetadata> Metadata { get; set; } = new Dictionary<string, StoredMetadata>();

		public Dictionary<string, LocalVisit> Visits { get; set; } = new Dictionary<string, LocalVisit>();
	}

	/// <summary>
	/// Asset metadata as stored: its type's name and its JSON.
	/// </summary>
	private class StoredMetadata
	{
		public string Type { get; set; }

		public string Json { get; set; }
	}

	/// <summary>
	/// Writes the engine's own value types (vectors, colors, bounds...) to JSON in their binary
	/// coding, as JSON sees none of their fields and would store them as {}.
	/// </summary>
	private sealed class CodedValueConverter : JsonConverterFactory
	{
		public override bool CanConvert(Type type) => type.IsValueType && !type.IsEnum && type.Assembly == typeof(float3).Assembly;

		public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options) => (JsonConverter)Activator.CreateInstance(typeof(Coded<>).MakeGenericType(type));

		private sealed class Coded<T> : JsonConverter<T>
		{
			public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
			{
				// Values stored before as {} (no fields) read as the default they held.
				if (reader.TokenType != JsonTokenType.String)
				{
					reader.Skip();
					return default;
				}
				return Coder<T>.Decode(new BinaryReader(new MemoryStream(reader.GetBytesFromBase64())));
			}

			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
			{
				MemoryStream stream = new MemoryStream();
				Coder<T>.Encode(value, new BinaryWriter(stream));
				writer.WriteBase64StringValue(stream.ToArray());
			}
		}
	}

	private static readonly JsonSerializerOptions ValueJson = new JsonSerializerOptions { Converters = { new CodedValueConverter() } };

	public const string LOCAL_SCHEME = "local";

	private readonly object _lock = new object();

	private Tables tables = new Tables();

	private readonly Dictionary<string, List<Action>> variableListeners = new Dictionary<string, List<Action>>();

	private RSA machineKey;

	public Engine Engine { get; private set; }

	public string DatabasePath { get; private set; }

	public string AssetStoragePath { get; private set; }

	public string AssetCachePath { get; private set; }

	public string TemporaryPath { get; private set; }

	/// <summary>
	/// This machine's ID, taken from its public key, so other machines can check it against the key.
	/// It is the host of the machine's local asset URLs.
	/// </summary>
	public string MachineID { get; private set; }

	/// <summary>
	/// A random secret that stays on this machine and is never shown to other machines.
	/// </summary>
	public string SecretMachineID => tables.SecretMachineID;

	/// <summary>
	/// The owner of what belongs to this machine rather than to a user.
	/// </summary>
	public string LocalOwnerID => "M-" + MachineID;

	public byte[] PublicKeyExponent { get; private set; }

	public byte[] PublicKeyModulus { get; private set; }

	public LocalDB(Engine engine, string dataPath, string cachePath)
	{
		Engine = engine;
		DatabasePath = Path.Combine(dataPath, "LocalDB.json");
		AssetStoragePath = Path.Combine(dataPath, "Assets");
		AssetCachePath = Path.Combine(cachePath, "Cache");
		TemporaryPath = Path.Combine(cachePath, "Temp");
	}

	/// <summary>
	/// Opens the database, making its folders, and the machine's key on the first run. Temporary
	/// files of earlier runs are removed. With export options the content is also written out.
	/// </summary>
	public async Task Initialize(LocalDatabaseExportOptions export = null)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(DatabasePath));
		Directory.CreateDirectory(AssetStoragePath);
		Directory.CreateDirectory(AssetCachePath);
		if (Directory.Exists(TemporaryPath))
		{
			Directory.Delete(TemporaryPath, recursive: true);
		}
		Directory.CreateDirectory(TemporaryPath);
		if (File.Exists(DatabasePath))
		{
			tables = JsonSerializer.Deserialize<Tables>(await File.ReadAllTextAsync(DatabasePath).ConfigureAwait(continueOnCapturedContext: false)) ?? new Tables();
		}
		machineKey = RSA.Create();
		if (tables.MachineKey != null)
		{
			machineKey.ImportPkcs8PrivateKey(Convert.FromBase64String(tables.MachineKey), out _);
		}
		else
		{
			machineKey.KeySize = 2048;
			tables.MachineKey = Convert.ToBase64String(machineKey.ExportPkcs8PrivateKey());
			tables.SecretMachineID = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
			Save();
		}
		RSAParameters publicKey = machineKey.ExportParameters(includePrivateParameters: false);
		PublicKeyExponent = publicKey.Exponent;
		PublicKeyModulus = publicKey.Modulus;
		MachineID = ComputeMachineID(publicKey);
		if (export?.ExportPath != null)
		{
			Export(export);
		}
	}

	private static string ComputeMachineID(RSAParameters publicKey)
	{
		byte[] hash = SHA256.HashData(publicKey.Modulus.Concat(publicKey.Exponent).ToArray());
		const string alphabet = "abcdefghijklmnopqrstuvwxyz234567";
		char[] id = new char[32];
		for (int i = 0; i < id.Length; i++)
		{
			int bit = i * 5;
			int value = (hash[bit / 8] << 8 | hash[bit / 8 + 1]) >> (11 - bit % 8) & 31;
			id[i] = alphabet[value];
		}
		return new string(id);
	}

	/// <summary>
	/// Whether the machine ID is the one that belongs to the public key.
	/// </summary>
	public static bool MachineIdMatches(string machineId, RSAParameters publicKey)
	{
		if (machineId == null || publicKey.Modulus == null || publicKey.Exponent == null)
		{
			return false;
		}
		return ComputeMachineID(publicKey) == machineId.ToLowerInvariant();
	}

	/// <summary>
	/// Signs a SHA-256 hash with the machine's private key (PKCS#1 v1.5).
	/// </summary>
	public byte[] SignHash(byte[] hash)
	{
		return machineKey.SignHash(hash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
	}

	private void Save()
	{
		lock (_lock)
		{
			string temp = DatabasePath + ".tmp";
			File.WriteAllText(temp, JsonSerializer.Serialize(tables));
			File.Move(temp, DatabasePath, overwrite: true);
		}
	}

	private void Export(LocalDatabaseExportOptions options)
	{
		lock (_lock)
		{
			Tables exported = new Tables
			{
				Variables = options.MachineOnly ? new Dictionary<string, string>() : tables.Variables,
				Assets = tables.Assets,
				Records = tables.Records.Where((Record r) => !options.MachineOnly || r.OwnerId == LocalOwnerID).ToList()
			};
			File.WriteAllText(options.ExportPath, JsonSerializer.Serialize(exported, new JsonSerializerOptions { WriteIndented = true }));
		}
		UniLog.Log("Local database exported to " + options.ExportPath);
	}

	public Task<string> ReadVariableAsync(string path, string defaultValue = null)
	{
		lock (_lock)
		{
			return Task.FromResult(tables.Variables.TryGetValue(path, out string value) ? value : defaultValue);
		}
	}

	/// <summary>
	/// The variable's value, or defaultValue when it is missing or holds another type.
	/// </summary>
	public async Task<T> ReadVariableAsync<T>(string path, T defaultValue = default(T))
	{
		VariableResult<T> result = await TryReadVariableAsync<T>(path).ConfigureAwait(continueOnCapturedContext: false);
		return result.hasValue ? result.value : defaultValue;
	}

	public Task<VariableResult<T>> TryReadVariableAsync<T>(string path)
	{
		string text;
		lock (_lock)
		{
			if (!tables.Variables.TryGetValue(path, out text))
			{
				return Task.FromResult(default(VariableResult<T>));
			}
		}
		try
		{
			return Task.FromResult(new VariableResult<T>(JsonSerializer.Deserialize<T>(text, ValueJson)));
		}
		catch (JsonException)
		{
			if (typeof(T) == typeof(string))
			{
				return Task.FromResult(new VariableResult<T>((T)(object)text));
			}
			return Task.FromResult(default(VariableResult<T>));
		}
	}

	/// <summary>
	/// Stores the value as JSON, so it reads back as the same type; strings are kept as they are.
	/// </summary>
	public Task WriteVariableAsync<T>(string path, T value)
	{
		lock (_lock)
		{
			tables.Variables[path] = value is string text ? text : JsonSerializer.Serialize(value, ValueJson);
			Save();
		}
		NotifyVariableListeners(path);
		return Task.CompletedTask;
	}

	public Task DeleteVariableAsync(string path)
	{
		bool removed;
		lock (_lock)
		{
			removed = tables.Variables.Remove(path);
			if (removed)
			{
				Save();
			}
		}
		if (removed)
		{
			NotifyVariableListeners(path);
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Calls the listener, on the writing thread, each time the variable is written or deleted.
	/// </summary>
	public void RegisterVariableListener(string path, Action listener)
	{
		lock (variableListeners)
		{
			if (!variableListeners.TryGetValue(path, out List<Action> listeners))
			{
				listeners = new List<Action>();
				variableListeners.Add(path, listeners);
			}
			listeners.Add(listener);
		}
	}

	public void UnregisterVariableListener(string path, Action listener)
	{
		lock (variableListeners)
		{
			if (variableListeners.TryGetValue(path, out List<Action> listeners) && listeners.Remove(listener) && listeners.Count == 0)
			{
				variableListeners.Remove(path);
			}
		}
	}

	private void NotifyVariableListeners(string path)
	{
		Action[] listeners;
		lock (variableListeners)
		{
			if (!variableListeners.TryGetValue(path, out List<Action> list))
			{
				return;
			}
			listeners = list.ToArray();
		}
		foreach (Action listener in listeners)
		{
			listener();
		}
	}

	private static string NormalizeExtension(string extension)
	{
		extension = extension?.Trim().TrimStart('.');
		return string.IsNullOrEmpty(extension) ? "" : "." + extension;
	}

	/// <summary>
	/// A new path in the temporary folder with the extension (with or without its dot).
	/// </summary>
	public string GetTempFilePath(string extension = null)
	{
		return Path.Combine(TemporaryPath, Guid.NewGuid().ToString("N") + NormalizeExtension(extension));
	}

	public string GetTempFileName(string extension = null)
	{
		return GetTempFilePath(extension);
	}

	/// <summary>
	/// Whether the file is one the database keeps (a stored, cached or temporary file).
	/// </summary>
	public bool IsPathWithinDatabase(string path)
	{
		string full = Path.GetFullPath(path);
		return new string[3] { AssetStoragePath, AssetCachePath, TemporaryPath }.Any((string root) => full.StartsWith(Path.GetFullPath(root) + Path.DirectorySeparatorChar, StringComparison.Ordinal));
	}

	/// <summary>
	/// A new local asset URL of this machine: local://machine/name.extension, with a random name
	/// unless one is given.
	/// </summary>
	public Uri GenerateLocalURL(string extension, string name = null)
	{
		return new Uri($"{LOCAL_SCHEME}://{MachineID}/{name ?? Guid.NewGuid().ToString("N")}{NormalizeExtension(extension)}");
	}

	/// <summary>
	/// Keeps the file as a local asset of this machine and returns its URL. Without a name the
	/// file's SHA-256 signature names it, so the same content is stored once.
	/// </summary>
	public Task<Uri> ImportLocalAssetAsync(string path, ImportLocation location = ImportLocation.Copy, string name = null, string signature = null)
	{
		return Task.Run(() => ImportLocalAsset(path, location, name, signature));
	}

	private Uri ImportLocalAsset(string path, ImportLocation location, string name, string signature)
	{
		CheckValid();
		if (name == null)
		{
			using FileStream stream = File.OpenRead(path);
			name = signature ?? Convert.ToHexStringLower(SHA256.HashData(stream));
		}
		Uri url = GenerateLocalURL(Path.GetExtension(path), name);
		string target = Path.Combine(AssetStoragePath, Path.GetFileName(url.AbsolutePath));
		if (Path.GetFullPath(path) != Path.GetFullPath(target))
		{
			if (location == ImportLocation.Move)
			{
				File.Move(path, target, overwrite: true);
			}
			else
			{
				File.Copy(path, target, overwrite: true);
			}
		}
		lock (_lock)
		{
			tables.Assets[url.ToString()] = new AssetRecord
			{
				url = url.ToString(),
				path = target
			};
			Save();
		}
		return url;
	}

	/// <summary>
	/// Writes the asset to a temporary file with the extension and imports it as a local asset of
	/// this machine. A low-priority save is written on a thread of lower priority.
	/// </summary>
	private Task<Uri> SaveAssetAsync(string extension, Action<string> write, bool lowPriority = false)
	{
		CheckValid();
		TaskCompletionSource<Uri> result = new TaskCompletionSource<Uri>();
		void Run()
		{
			try
			{
				string path = GetTempFilePath(extension);
				write(path);
				result.SetResult(ImportLocalAsset(path, ImportLocation.Move, null, null));
			}
			catch (Exception ex)
			{
				result.SetException(ex);
			}
		}
		if (lowPriority)
		{
			new Thread(Run)
			{
				IsBackground = true,
				Priority = ThreadPriority.BelowNormal,
				Name = "Low priority asset save"
			}.Start();
		}
		else
		{
			Task.Run(Run);
		}
		return result.Task;
	}

	/// <summary>
	/// Saves the image as a file of the format (an image file extension); quality is for lossy
	/// formats.
	/// </summary>
	public Task<Uri> SaveAssetAsync(Bitmap2D bitmap, string format = "png", int quality = 90, bool lowPriority = false)
	{
		return SaveAssetAsync(format, delegate(string path)
		{
			bitmap.Save(path, MathX.Clamp(quality, 1, 100));
		}, lowPriority);
	}

	public Task<Uri> SaveAssetAsync(Bitmap3D bitmap, string extension = "3dtex")
	{
		return SaveAssetAsync(extension, bitmap.Save);
	}

	public Task<Uri> SaveAssetAsync(BitmapCube bitmap, string extension = "cubetex")
	{
		return SaveAssetAsync(extension, bitmap.Save);
	}

	public Task<Uri> SaveAssetAsync(MeshX mesh, MeshX.Encoding encoding = MeshX.Encoding.LZ4)
	{
		return SaveAssetAsync("meshx", delegate(string path)
		{
			mesh.SaveToFile(path, encoding);
		});
	}

	/// <summary>
	/// Saves the gaussian splats in the format the extension names (spz, ply, or the engine's own
	/// frsplt). The file is written in one step, so the progress only sees it end.
	/// </summary>
	public Task<Uri> SaveAssetAsync(GaussianCloud cloud, string extension, IProgressIndicator progress = null)
	{
		return SaveAssetAsync(extension, delegate(string path)
		{
			cloud.Save(path, extension);
			progress?.Report(1f);
		});
	}

	/// <summary>
	/// Saves the audio clip as a WAVE file.
	/// </summary>
	public Task<Uri> SaveAssetAsync(AudioX audio)
	{
		return SaveAssetAsync("wav", audio.Save);
	}

	/// <summary>
	/// The local or cached record of the asset at the URL; null when this machine has none.
	/// </summary>
	public Task<AssetRecord> TryFetchAssetRecordAsync(Uri url)
	{
		return TryFetchAssetRecordAsync(url?.ToString());
	}

	public Task<AssetRecord> TryFetchAssetRecordAsync(string url)
	{
		if (url == null)
		{
			return Task.FromResult<AssetRecord>(null);
		}
		lock (_lock)
		{
			if (tables.Assets.TryGetValue(url, out AssetRecord record) || tables.Cache.TryGetValue(url, out record))
			{
				return Task.FromResult(record);
			}
		}
		return Task.FromResult<AssetRecord>(null);
	}

	/// <summary>
	/// The asset's record with its file's signature and size, worked out from the file the first
	/// time and kept; null when this machine has no file of the asset.
	/// </summary>
	public async Task<AssetRecord> TryFetchAssetRecordWithMetadataAsync(Uri url)
	{
		AssetRecord record = await TryFetchAssetRecordAsync(url).ConfigureAwait(continueOnCapturedContext: false);
		if (record == null || !File.Exists(record.path))
		{
			return null;
		}
		if (record.signature == null)
		{
			using (FileStream stream = File.OpenRead(record.path))
			{
				record.signature = Convert.ToHexStringLower(await SHA256.HashDataAsync(stream).ConfigureAwait(continueOnCapturedContext: false));
				record.bytes = stream.Length;
			}
			record.cloudsig = record.signature;
			lock (_lock)
			{
				Save();
			}
		}
		return record;
	}

	/// <summary>
	/// Records the file as this machine's copy of the asset at the URL.
	/// </summary>
	public Task StoreAssetRecordAsync(Uri url, string path)
	{
		lock (_lock)
		{
			tables.Assets[url.ToString()] = new AssetRecord
			{
				url = url.ToString(),
				path = path
			};
			Save();
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Keeps the file in the cache as the asset at the URL and returns the cached file's path.
	/// The file is moved in, or left where it is and recorded there when move is false.
	/// </summary>
	public Task<string> StoreCacheRecordAsync(Uri url, string file, bool move = true)
	{
		return Task.Run(delegate
		{
			string path = file;
			if (move)
			{
				path = Path.Combine(AssetCachePath, Guid.NewGuid().ToString("N") + Path.GetExtension(file));
				File.Move(file, path);
			}
			lock (_lock)
			{
				tables.Cache[url.ToString()] = new AssetRecord
				{
					url = url.ToString(),
					path = path
				};
				Save();
			}
			return path;
		});
	}

	/// <summary>
	/// Forgets the cached asset, deleting its file when the cache holds it.
	/// </summary>
	public Task DeleteCacheRecordAsync(Uri url)
	{
		lock (_lock)
		{
			if (tables.Cache.Remove(url.ToString(), out AssetRecord record))
			{
				if (File.Exists(record.path) && IsPathWithinDatabase(record.path))
				{
					File.Delete(record.path);
				}
				Save();
			}
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// Makes sure the asset stays on this machine: an asset only cached or held for another
	/// machine is stored as a local asset of this one, whose URL is returned. An asset this
	/// machine doesn't have keeps its URL.
	/// </summary>
	public async Task<Uri> EnsurePermanentStorageAsync(Uri url)
	{
		if (url.Scheme == LOCAL_SCHEME && url.Host == MachineID)
		{
			return url;
		}
		AssetRecord record = await TryFetchAssetRecordAsync(url).ConfigureAwait(continueOnCapturedContext: false);
		if (record == null || !File.Exists(record.path))
		{
			return url;
		}
		return await ImportLocalAssetAsync(record.path).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// The cached variants of the asset: the files cached under its URL with a variant identifier
	/// as the query.
	/// </summary>
	public Task<List<AssetRecord>> GetAllVariantsAsync(Uri url)
	{
		string prefix = new UriBuilder(url) { Query = "" }.Uri.ToString() + "?";
		lock (_lock)
		{
			return Task.FromResult(tables.Cache.Values.Where((AssetRecord r) => r.url.StartsWith(prefix, StringComparison.Ordinal)).ToList());
		}
	}

	/// <summary>
	/// Keeps the metadata computed for an asset, under its asset identifier.
	/// </summary>
	public Task SaveAssetMetadataAsync(IAssetMetadata metadata)
	{
		lock (_lock)
		{
			tables.Metadata[metadata.AssetIdentifier] = new StoredMetadata
			{
				Type = metadata.GetType().AssemblyQualifiedName,
				Json = JsonSerializer.Serialize(metadata, metadata.GetType(), ValueJson)
			};
			Save();
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// The metadata kept for the asset identifier (an asset's signature or URL), as the type it was
	/// saved as; null when there is none.
	/// </summary>
	public Task<IAssetMetadata> TryFetchAssetMetadataAsync(string assetIdentifier)
	{
		StoredMetadata stored;
		lock (_lock)
		{
			if (assetIdentifier == null || !tables.Metadata.TryGetValue(assetIdentifier, out stored))
			{
				return Task.FromResult<IAssetMetadata>(null);
			}
		}
		Type type = Type.GetType(stored.Type);
		if (type == null)
		{
			return Task.FromResult<IAssetMetadata>(null);
		}
		return Task.FromResult((IAssetMetadata)JsonSerializer.Deserialize(stored.Json, type, ValueJson));
	}

	/// <summary>
	/// Notes a visit of the world record at the URL, now, at the record's version.
	/// </summary>
	public Task LogVisitAsync(string url, int recordVersion)
	{
		lock (_lock)
		{
			tables.Visits[url] = new LocalVisit
			{
				url = url,
				lastVisit = DateTime.UtcNow,
				recordVersion = recordVersion
			};
			Save();
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// The last visit of the world record at the URL; null when it was never visited here.
	/// </summary>
	public Task<LocalVisit> GetVisitAsync(string url)
	{
		lock (_lock)
		{
			return Task.FromResult(tables.Visits.TryGetValue(url, out LocalVisit visit) ? visit : null);
		}
	}

	public Task<List<Record>> FetchRecordsAsync(Predicate<Record> filter)
	{
		lock (_lock)
		{
			return Task.FromResult(tables.Records.Where((Record r) => filter(r)).ToList());
		}
	}

	/// <summary>
	/// Stores the record in place of the one with its owner and ID. A stored one is replaced only
	/// when the condition (given the stored record) allows it; returns whether it was stored.
	/// </summary>
	public Task<bool> StoreRecordAsync(Record record, Func<Record, bool> overwriteCondition = null)
	{
		lock (_lock)
		{
			int index = tables.Records.FindIndex((Record r) => r.OwnerId == record.OwnerId && r.RecordId == record.RecordId);
			if (index >= 0)
			{
				if (overwriteCondition != null && !overwriteCondition(tables.Records[index]))
				{
					return Task.FromResult(false);
				}
				tables.Records[index] = record;
			}
			else
			{
				tables.Records.Add(record);
			}
			Save();
		}
		return Task.FromResult(true);
	}

	/// <summary>
	/// Throws when the database is not open (before initialization or after it is closed).
	/// </summary>
	public void CheckValid()
	{
		if (machineKey == null)
		{
			throw new ObjectDisposedException(nameof(LocalDB), "The local database is not open");
		}
	}

	public void Dispose()
	{
		machineKey?.Dispose();
		machineKey = null;
	}
}
