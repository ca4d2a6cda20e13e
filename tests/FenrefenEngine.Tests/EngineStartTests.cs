/*
 * Starts real headless engines in fresh temp folders and checks the start phases, the userspace
 * world, local and preset worlds, saving and the local database, including what survives a restart
 * in the same folder. Most tests start an engine, pump RunUpdateLoop until an async operation
 * finishes, assert and shut the engine down. Restart tests reuse the folder so that the second
 * engine opens the first one's data. RunUntil is the shared pump for operations that only progress
 * while updates run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Elements.Assets;
using FenrefenEngine;
using FenrefenEngine.Store;
using Renderite.Shared;
using Xunit;
using Record = FenrefenEngine.Store.Record;

namespace FenrefenEngine.Tests;

/// <summary>
/// The userspace and the current engine are the process's own: these tests, which start worlds
/// through them, run apart from the other classes' engines.
/// </summary>
[CollectionDefinition("Engine start", DisableParallelization = true)]
public class EngineStartCollection
{
}

[Collection("Engine start")]
public class EngineStartTests
{
	/// <summary>
	/// Records each fixed phase name in order and notes the EngineReady call; subphases are
	/// ignored, and FixedPhaseIndex is the number of phases recorded so far.
	/// </summary>
	private class PhaseLog : IEngineInitProgress
	{
		public readonly List<string> Phases = new List<string>();

		public bool Ready;

		public int FixedPhaseIndex => Phases.Count;

		public void SetFixedPhase(string phase) => Phases.Add(phase);

		public void SetSubphase(string subphase, bool alwaysShow = false)
		{
		}

		public void EngineReady() => Ready = true;
	}

	private static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "FenrefenEngineTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// The launch options select the headless device; progress may be left null.
	/// </summary>
	private static async Task<Engine> StartEngine(string folder, IEngineInitProgress progress = null)
	{
		Engine engine = new Engine();
		await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[2] { "-device", "headless" }), progress);
		return engine;
	}

	[Fact]
	public async Task StartJob_EngineInitializesStartsWorldAndRunsUpdates()
	{
		PhaseLog progress = new PhaseLog();
		Engine engine = await StartEngine(NewFolder(), progress);
		// Only these five phases are compared after filtering out other names, so extra phases do
		// not fail the test but a changed order does.
		string[] order = new string[5] { "Local Database", "Asset Manager", "Input", "Render System", "Userspace" };
		Assert.Equal(order, progress.Phases.Where(order.Contains));
		Assert.True(progress.Ready);
		Assert.Equal(HeadOutputDevice.Headless, engine.InputInterface.HeadOutputDevice);
		Assert.Same(engine, Userspace.UserspaceWorld.Engine);
		Assert.Equal(World.WorldFocus.PrivateOverlay, Userspace.UserspaceWorld.Focus);

		TestComponent component = null;
		// StartLocal builds the world through the delegate and focuses it, which the next asserts
		// check.
		World world = Userspace.StartLocal(delegate(World w)
		{
			component = w.AddSlot("Ground").AttachComponent<TestComponent>();
		});
		Assert.Same(world, engine.WorldManager.FocusedWorld);
		Assert.Equal(World.WorldFocus.Focused, world.Focus);
		// Three update loops give the component one Start and three Updates and bring UpdateIndex
		// to 3.
		for (int i = 0; i < 3; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
		Assert.Equal(1, component.Starts);
		Assert.Equal(3, component.Updates);
		Assert.Equal(3, engine.UpdateIndex);

		// The exit task is awaited after one loop has been pumped; exiting the userspace world
		// itself must throw InvalidOperationException.
		Task exit = Userspace.ExitWorld(world);
		engine.RunUpdateLoop(1f / 60f);
		await exit;
		Assert.True(world.IsDestroyed);
		Assert.DoesNotContain(world, engine.WorldManager.Worlds);
		Assert.Null(engine.WorldManager.FocusedWorld);
		await Assert.ThrowsAsync<InvalidOperationException>(() => Userspace.ExitWorld(Userspace.UserspaceWorld));

		bool shutdownRaised = false;
		// The handler registers a task with the engine, and after Shutdown the flag is set and no
		// worlds remain.
		engine.OnShutdown += () => engine.RegisterShutdownTask(Task.Run(() => shutdownRaised = true));
		await engine.Shutdown();
		Assert.True(shutdownRaised);
		Assert.Empty(engine.WorldManager.Worlds);
	}

	[Fact]
	public async Task StartJob_PresetWorldBuildsItsSlotsAndUnknownPresetIsReported()
	{
		Engine engine = await StartEngine(NewFolder());
		WorldStartupParameters grid = new WorldStartupParameters { SessionName = "Grid", LoadWorldPresetName = "grid" };
		// Opening the world proceeds through engine updates, so three loops run before it is
		// awaited; the grid preset must build a ground slot, skybox, light and spawn area.
		Task<World> open = Userspace.OpenWorld(await grid.GenerateStartSettings(engine.PlatformProfile));
		for (int i = 0; i < 3; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
		}
		World world = await open;
		Assert.Same(world, engine.WorldManager.FocusedWorld);
		Assert.NotNull(world.RootSlot.FindChild("Ground"));
		Assert.NotNull(world.RootSlot.GetComponentInChildren<Skybox>());
		Assert.NotNull(world.RootSlot.GetComponentInChildren<Light>());
		Assert.NotNull(world.RootSlot.GetComponentInChildren<CommonSpawnArea>());
		// An unknown preset name fails while the settings are generated, and the error message
		// contains that name.
		Exception missing = await Assert.ThrowsAnyAsync<Exception>(() => new WorldStartupParameters { LoadWorldPresetName = "NoSuchPreset" }.GenerateStartSettings(engine.PlatformProfile));
		Assert.Contains("NoSuchPreset", missing.Message);
		await engine.Shutdown();
	}

	[Fact]
	public async Task StartJob_LocalHomeLoadsTheShippedWorld()
	{
		string folder = NewFolder();
		// LocalHome reads Local.bin from the engine folder's RuntimeData, so the copy next to the
		// test binary is placed there first.
		Directory.CreateDirectory(Path.Combine(folder, "RuntimeData"));
		File.Copy(Path.Combine(AppContext.BaseDirectory, "RuntimeData", "Local.bin"), Path.Combine(folder, "RuntimeData", "Local.bin"));
		Engine engine = await StartEngine(folder);
		World world = Userspace.StartLocal(WorldPresets.LocalHome());
		engine.RunUpdateLoop(1f / 60f);
		Assert.NotNull(world.RootSlot.FindChild("Platform")?.GetComponent<CylinderCollider>());
		Assert.NotNull(world.RootSlot.GetComponentInChildren<Light>());
		Assert.NotNull(world.RootSlot.GetComponentInChildren<CommonSpawnArea>()?.SpawnPointGenerator.Target);
		await engine.Shutdown();
	}

	[Fact]
	public async Task SaveWorld_KeepsTheWorldAsALocalRecordThatFetchesBack()
	{
		Engine engine = await StartEngine(NewFolder());
		World world = Userspace.StartLocal(w => w.AddSlot("Saved"));
		// The record is owned by this machine's local owner ID; the save then runs over at most
		// 600 loops 5 ms apart.
		Record record = world.CreateNewRecord(engine.LocalDB.LocalOwnerID);
		Task<Record> save = Userspace.SaveWorld(world, record);
		for (int i = 0; i < 600 && !save.IsCompleted; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(5);
		}
		Assert.Same(record, await save);
		Assert.Same(record, world.CorrespondingRecord);
		Assert.True(Userspace.CanSave(world));
		// Fetching by the record's URL gives the same asset URI at local version 1, and the asset
		// file exists in the local database.
		SkyFrost.Base.CloudResult<Record> fetched = await engine.RecordManager.FetchRecord(record.GetUrl(engine.PlatformProfile));
		Assert.Equal(record.AssetURI, fetched.Entity.AssetURI);
		Assert.Equal(1, fetched.Entity.Version.LocalVersion);
		Assert.True(File.Exists((await engine.LocalDB.TryFetchAssetRecordAsync(record.AssetURI)).path));
		// A record owned by another user ID is reported as not saved.
		Assert.False((await engine.RecordManager.SaveRecord(new Record { OwnerId = "U-Someone", RecordId = "R-Item" })).saved);
		await engine.Shutdown();
	}

	[Fact]
	public async Task LocalDB_KeepsMachineIdentityAndVariablesAcrossRuns()
	{
		string folder = NewFolder();
		Engine engine = await StartEngine(folder);
		LocalDB db = engine.LocalDB;
		string machineId = db.MachineID;
		// Bool, string and float3 variables are written now and read back after a restart in the
		// same folder.
		await db.WriteVariableAsync("Test.Flag", true);
		await db.WriteVariableAsync("Test.Name", "grid");
		await db.WriteVariableAsync("Test.Offset", new Elements.Core.float3(1f, 2.5f, -3f));
		int changes = 0;
		// The listener fires on both the write and the delete of Test.Gone, so it counts 2.
		db.RegisterVariableListener("Test.Gone", () => changes++);
		await db.WriteVariableAsync("Test.Gone", 5);
		await db.DeleteVariableAsync("Test.Gone");
		Assert.Equal(2, changes);
		Assert.False((await db.TryReadVariableAsync<int>("Test.Gone")).hasValue);
		// A SHA-256 hash is signed with the machine key and the public key kept, to check after
		// restart that the key and machine ID were kept.
		byte[] hash = SHA256.HashData(new byte[3] { 1, 2, 3 });
		byte[] signature = db.SignHash(hash);
		RSAParameters publicKey = new RSAParameters { Exponent = db.PublicKeyExponent, Modulus = db.PublicKeyModulus };
		await engine.Shutdown();

		engine = await StartEngine(folder);
		db = engine.LocalDB;
		Assert.Equal(machineId, db.MachineID);
		// LocalOwnerID is the machine ID with an M- prefix.
		Assert.Equal("M-" + machineId, db.LocalOwnerID);
		Assert.True(await db.ReadVariableAsync<bool>("Test.Flag"));
		Assert.Equal("grid", await db.ReadVariableAsync("Test.Name"));
		Assert.Equal(new Elements.Core.float3(1f, 2.5f, -3f), await db.ReadVariableAsync<Elements.Core.float3>("Test.Offset"));
		Assert.Equal("fallback", await db.ReadVariableAsync("Test.Missing", "fallback"));
		Assert.False((await db.TryReadVariableAsync<int>("Test.Missing")).hasValue);
		Assert.True(LocalDB.MachineIdMatches(machineId, publicKey));
		// A changed ID, first character dropped and a letter appended, must not match the kept
		// key.
		Assert.False(LocalDB.MachineIdMatches(machineId.Substring(1) + "a", publicKey));
		// Both a fresh signature and the one from the first run verify against the kept public key
		// with PKCS#1 padding over SHA-256.
		using (RSA rsa = RSA.Create())
		{
			rsa.ImportParameters(publicKey);
			Assert.True(rsa.VerifyHash(hash, db.SignHash(hash), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
			Assert.True(rsa.VerifyHash(hash, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
		}
		await engine.Shutdown();
	}

	[Fact]
	public async Task LocalDB_StoresAssetsCacheAndRecords()
	{
		string folder = NewFolder();
		Engine engine = await StartEngine(folder);
		LocalDB db = engine.LocalDB;
		string file = Path.Combine(folder, "item.txt");
		File.WriteAllText(file, "content");
		// Importing the same file twice gives the same URI with scheme local and the machine ID as
		// host; the second import, with Move, removes the source file.
		Uri copied = await db.ImportLocalAssetAsync(file);
		Uri moved = await db.ImportLocalAssetAsync(file, LocalDB.ImportLocation.Move);
		Assert.Equal(copied, moved);
		Assert.Equal("local", copied.Scheme);
		Assert.Equal(db.MachineID, copied.Host);
		Assert.False(File.Exists(file));
		AssetRecord record = await db.TryFetchAssetRecordAsync(copied);
		Assert.Equal("content", File.ReadAllText(record.path));
		Assert.True(db.IsPathWithinDatabase(record.path));
		// A freshly generated local URL has no asset record.
		Assert.Null(await db.TryFetchAssetRecordAsync(db.GenerateLocalURL("txt")));

		// StoreCacheRecordAsync moves the downloaded file by default; EnsurePermanentStorageAsync
		// then returns a URI on this machine whose file holds the cached content.
		string download = db.GetTempFilePath("txt");
		File.WriteAllText(download, "remote");
		Uri remote = new Uri("local://othermachine/remote.txt");
		string cached = await db.StoreCacheRecordAsync(remote, download);
		Assert.False(File.Exists(download));
		Uri kept = await db.EnsurePermanentStorageAsync(remote);
		Assert.Equal(db.MachineID, kept.Host);
		Assert.Equal("remote", File.ReadAllText((await db.TryFetchAssetRecordAsync(kept)).path));
		string variantFile = Path.Combine(folder, "variant.txt");
		File.WriteAllText(variantFile, "small");
		// The query suffix stores a variant of the same remote asset; with move false the file
		// stays in place and is the only variant listed.
		await db.StoreCacheRecordAsync(new Uri(remote + "?small"), variantFile, move: false);
		Assert.Equal(variantFile, Assert.Single(await db.GetAllVariantsAsync(remote)).path);

		// Metadata is keyed by the identifier string, so the permanent URI has none; deleting the
		// cache record then removes its file and its record.
		await db.SaveAssetMetadataAsync(new BitmapMetadata { AssetIdentifier = remote.ToString(), Width = 64, Height = 32 });
		BitmapMetadata metadata = Assert.IsType<BitmapMetadata>(await db.TryFetchAssetMetadataAsync(remote.ToString()));
		Assert.Equal(64, metadata.Width);
		Assert.Null(await db.TryFetchAssetMetadataAsync(kept.ToString()));
		await db.DeleteCacheRecordAsync(remote);
		Assert.False(File.Exists(cached));
		Assert.Null(await db.TryFetchAssetRecordAsync(remote));

		Record world = new Record { OwnerId = db.LocalOwnerID, RecordId = "R-World", Name = "Grid" };
		world.Version.GlobalVersion = 1;
		Assert.True(await db.StoreRecordAsync(world));
		Record newer = new Record { OwnerId = db.LocalOwnerID, RecordId = "R-World", Name = "Grid 2" };
		newer.Version.GlobalVersion = 2;
		// The guard receives the stored record: comparing it with newer refuses the store, and
		// comparing with the stored version 1 lets newer replace it.
		Assert.False(await db.StoreRecordAsync(newer, (Record stored) => stored.IsSameVersion(newer)));
		Assert.True(await db.StoreRecordAsync(newer, (Record stored) => stored.IsSameVersion(world)));
		// A URL with no logged visit returns null; after logging, the visit carries record version
		// 2.
		Assert.Null(await db.GetVisitAsync("local://world"));
		await db.LogVisitAsync("local://world", 2);
		Assert.Equal(2, (await db.GetVisitAsync("local://world")).recordVersion);
		await engine.Shutdown();

		// After restart only the replaced record remains for the local owner, named Grid 2.
		engine = await StartEngine(folder);
		List<Record> records = await engine.LocalDB.FetchRecordsAsync((Record r) => r.OwnerId == engine.LocalDB.LocalOwnerID);
		Assert.Equal("Grid 2", Assert.Single(records).Name);
		await engine.Shutdown();
	}

	/// <summary>
	/// Runs engine updates until the task, which waits on them, completes.
	/// </summary>
	private static async Task<T> RunUntil<T>(Engine engine, Task<T> task)
	{
		await RunUntil(engine, (Task)task);
		return await task;
	}

	private static async Task RunUntil(Engine engine, Task task)
	{
		// Stops pumping after 1200 loops 5 ms apart, then awaits the task whether or not it has
		// finished.
		for (int i = 0; i < 1200 && !task.IsCompleted; i++)
		{
			engine.RunUpdateLoop(1f / 60f);
			await Task.Delay(5);
		}
		await task;
	}

	[Fact]
	public async Task SaveAsOwnerJob_StartSavesTheWorldAndTheNextStartLoadsItFromItsRecordUrl()
	{
		string folder = NewFolder();
		Engine engine = await StartEngine(folder);
		// SaveAsOwner Machine makes SetWorldParameters save the preset world under this machine,
		// clear SaveAsOwner and point LoadWorldURL at the saved record, which the second start
		// opens.
		WorldStartupParameters start = new WorldStartupParameters { LoadWorldPresetName = "Grid", SaveAsOwner = SaveAsOwner.Machine };
		World world = await RunUntil(engine, Userspace.OpenWorld(await start.GenerateStartSettings(engine.PlatformProfile)));
		// The slot is added on the world's own thread and one loop runs before saving, so the
		// saved world contains it.
		world.RunSynchronously(() => world.AddSlot("Kept"));
		engine.RunUpdateLoop(1f / 60f);
		await RunUntil(engine, start.SetWorldParameters(world));
		Assert.Null(start.SaveAsOwner);
		Assert.StartsWith(engine.PlatformProfile.RecordScheme + ":///M-" + engine.LocalDB.MachineID + "/", start.LoadWorldURL);
		await engine.Shutdown();

		engine = await StartEngine(folder);
		world = await RunUntil(engine, Userspace.OpenWorld(await start.GenerateStartSettings(engine.PlatformProfile)));
		Assert.NotNull(world.RootSlot.FindChild("Kept"));
		Assert.NotNull(world.RootSlot.FindChild("Ground"));
		await engine.Shutdown();
	}

	[Fact]
	public async Task ExportSwitchesJob_WriteTheDatabaseOutAllOrTheMachinesOwn()
	{
		string folder = NewFolder();
		Engine engine = await StartEngine(folder);
		await engine.LocalDB.WriteVariableAsync("Test.Exported", "yes");
		Assert.True(await engine.LocalDB.StoreRecordAsync(new Record { OwnerId = engine.LocalDB.LocalOwnerID, RecordId = "R-Mine", Name = "Mine" }));
		Assert.True(await engine.LocalDB.StoreRecordAsync(new Record { OwnerId = "U-Other", RecordId = "R-Theirs", Name = "Theirs" }));
		await engine.Shutdown();

		string all = Path.Combine(folder, "all.json");
		string machine = Path.Combine(folder, "machine.json");
		// Each switch runs a start on the same folder: the all export holds variables and every
		// record, the machine export only this machine's record.
		foreach ((string flag, string path) in new[] { ("-exportdatabaseall", all), ("-exportdatabasemachine", machine) })
		{
			engine = new Engine();
			await engine.Initialize(folder, LaunchOptions.GetLaunchOptions(new string[4] { "-device", "headless", flag, path }));
			await engine.Shutdown();
		}
		string allText = File.ReadAllText(all);
		Assert.Contains("Test.Exported", allText);
		Assert.Contains("R-Mine", allText);
		Assert.Contains("R-Theirs", allText);
		string machineText = File.ReadAllText(machine);
		Assert.DoesNotContain("Test.Exported", machineText);
		Assert.Contains("R-Mine", machineText);
		Assert.DoesNotContain("R-Theirs", machineText);
	}
}
