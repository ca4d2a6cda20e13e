using System;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;
using SkyFrost.Base;

namespace FenrefenEngine;

public partial class Userspace
{
	/// <summary>
	/// Null until the userspace has looked for a remembered sign-in; then whether it is signing in
	/// with it.
	/// </summary>
	public static bool? AutoLoginInProgress { get; private set; }

	/// <summary>
	/// Signs in with the session a "remember me" sign-in left in the local database, if there is
	/// one. The engine runs this once, after it started.
	/// </summary>
	internal static async Task RunAutoLogin(Engine engine)
	{
		string userId = await engine.LocalDB.ReadVariableAsync("User.AutoLoginId").ConfigureAwait(continueOnCapturedContext: false);
		string token = await engine.LocalDB.ReadVariableAsync("User.AutoLoginToken").ConfigureAwait(continueOnCapturedContext: false);
		if (engine.Cloud == null || userId == null || token == null)
		{
			AutoLoginInProgress = false;
			return;
		}
		AutoLoginInProgress = true;
		try
		{
			CloudResult<UserSession> result = await engine.Cloud.Session.Login(userId, new SessionTokenLogin(token), engine.LocalDB.SecretMachineID, rememberMe: true, null).ConfigureAwait(continueOnCapturedContext: false);
			UniLog.Log(result.IsOK ? "Signed in as " + engine.Cloud.CurrentUsername : "Remembered sign-in failed: " + result.Content);
		}
		finally
		{
			AutoLoginInProgress = false;
		}
	}

	/// <summary>
	/// Opens the user's home world from its cloud record, or a new home when the user has none yet.
	/// </summary>
	public static async Task<World> OpenHomeOrCreate(string userId, string username)
	{
		Engine engine = Current.Engine;
		CloudResult<Store.Record> home = await engine.RecordManager.FetchRecord(userId, "R-Home").ConfigureAwait(continueOnCapturedContext: false);
		if (home.IsOK)
		{
			return await OpenWorld(new WorldStartSettings
			{
				URIs = new Uri[] { home.Entity.GetUrl(engine.PlatformProfile) },
				Record = home.Entity
			}).ConfigureAwait(continueOnCapturedContext: false);
		}
		UniLog.Log($"{username} has no home world yet, starting a new one");
		return await OpenWorld(new WorldStartSettings
		{
			InitWorld = WorldPresets.CloudHome(null)
		}).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// Runs the items the user set to start with the app. None are set up on this machine yet.
	/// </summary>
	public void RunAutostart()
	{
		UniLog.Log("Autostart: nothing to start");
	}

	/// <summary>
	/// Whether the world can be saved over its record: the local user may modify the record's owner.
	/// </summary>
	public static bool CanSave(World world)
	{
		if (world == null || world.IsDestroyed || world == UserspaceWorld || world.CorrespondingRecord == null)
		{
			return false;
		}
		return world.Engine.RecordManager.CanModify(world.CorrespondingRecord.OwnerId);
	}

	/// <summary>
	/// Saves the world into its record: the world's data, with the records it links to moved to the
	/// record's owner by the processor when given, is stored as an asset the record points to,
	/// then the record is saved (locally, and uploaded for a cloud owner). Returns the record.
	/// </summary>
	public static async Task<Store.Record> SaveWorld(World world, Store.Record record, RecordOwnerTransferer transferer = null)
	{
		Engine engine = world.Engine;
		SavedGraph graph = await world.Coroutines.StartTask(async delegate
		{
			await default(ToWorld);
			return new SavedGraph(world.SaveWorld());
		}).ConfigureAwait(continueOnCapturedContext: false);
		if (transferer != null)
		{
			await transferer.EnsureOwnerId(graph).ConfigureAwait(continueOnCapturedContext: false);
		}
		Uri asset = await engine.LocalDB.SaveAssetAsync(graph, engine).ConfigureAwait(continueOnCapturedContext: false);
		record.AssetURI = asset.ToString();
		record.RecordType = "world";
		RecordManager.RecordSaveResult result = await engine.RecordManager.SaveRecord(record, graph).ConfigureAwait(continueOnCapturedContext: false);
		if (!result.saved)
		{
			throw new Exception($"Saving the world {world.Name} failed: {engine.RecordManager.LastFailReason}");
		}
		world.CorrespondingRecord = record;
		UniLog.Log($"Saved world {world.Name} to {record.GetUrl(engine.PlatformProfile)}");
		return record;
	}
}
