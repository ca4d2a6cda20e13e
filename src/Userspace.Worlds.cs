using System;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public partial class Userspace
{
	/// <summary>
	/// Opens the world the settings describe and returns it once it runs. A world built by the
	/// settings' InitWorld (a preset) starts on this machine, in the engine's update; with AutoFocus
	/// it gets the focus. A record's URL opens the world saved in the record's asset the same way;
	/// other addresses join the session they lead to, which needs the session layer.
	/// </summary>
	public static Task<World> OpenWorld(WorldStartSettings settings)
	{
		if (settings.InitWorld == null)
		{
			Uri recordUrl = settings.URIs?.FirstOrDefault((Uri u) => Current.Engine.PlatformProfile.IsValidRecordUri(u));
			if (recordUrl != null)
			{
				return OpenRecordWorld(settings, recordUrl);
			}
			Task<World> joined = null;
			JoinWorldSession(settings, ref joined);
			return joined ?? throw new NotSupportedException($"Can't open the world from {settings}: joining sessions and loading records need the session layer");
		}
		Engine engine = Current.Engine;
		TaskCompletionSource<World> started = new TaskCompletionSource<World>();
		void Start(object state)
		{
			try
			{
				World world = engine.WorldManager.StartLocal(settings.InitWorld);
				StartWorldSession(world, settings);
				if (settings.AutoFocus)
				{
					engine.WorldManager.FocusWorld(world);
				}
				UniLog.Log("Opened world " + world.Name);
				started.SetResult(world);
			}
			catch (Exception ex)
			{
				started.SetException(ex);
			}
		}
		if (engine.GlobalCoroutineManager.IsOnWorldThread)
		{
			Start(null);
		}
		else
		{
			engine.GlobalCoroutineManager.Post(Start, null);
		}
		return started.Task;
	}

	/// <summary>
	/// Fetches the record (unless the settings carry it) and its saved world, and starts a world
	/// that loads it and keeps the record as its own.
	/// </summary>
	private static async Task<World> OpenRecordWorld(WorldStartSettings settings, Uri recordUrl)
	{
		Engine engine = Current.Engine;
		Store.Record record = settings.Record ?? (await engine.RecordManager.FetchRecord(recordUrl).ConfigureAwait(continueOnCapturedContext: false)).Entity;
		if (record?.AssetURI == null)
		{
			throw new Exception("No world record at " + recordUrl);
		}
		Uri assetUrl = new Uri(record.AssetURI);
		string path = await engine.AssetManager.GatherAssetFile(assetUrl).ConfigureAwait(continueOnCapturedContext: false) ?? throw new Exception("Can't get the world saved at " + assetUrl);
		DataTreeDictionary data = DataTreeConverter.Load(path, assetUrl);
		settings.InitWorld = delegate(World w)
		{
			LoadControl loadControl = new LoadControl(w, new ReferenceTranslator(), Engine.Version);
			loadControl.SetLoadRoot(w);
			w.Load(data, loadControl);
			w.CorrespondingRecord = record;
		};
		return await OpenWorld(settings).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// A world opened for others (an access level above private) is hosted as a session.
	/// </summary>
	static partial void StartWorldSession(World world, WorldStartSettings settings);

	/// <summary>
	/// Settings with session addresses (and no world to build) join the session they lead to.
	/// </summary>
	static partial void JoinWorldSession(WorldStartSettings settings, ref Task<World> joined);
}
