/*
 * Shows a loading indicator in the userspace world for one target world. CreateIndicator adds a
 * slot with this component through the userspace world's coroutines, waits update by update until
 * ProgressIndicator is set, then fills in the world name and first phase. ShowMessage builds on it
 * to display a completed, failed or phase message for a timeout and then destroys the slot. Focus
 * changes show the visual only while the focused world is TargetWorld, and DownloadUpdate polls
 * the asset manager in the background for byte totals.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[Category("Userspace")]
public class WorldLoadProgress : Component
{
	internal World TargetWorld;

	private float3 _intermediatePosition;

	private floatQ _intermediateRotation;

	private float _disappearThreshold;

	protected readonly SyncRef<Slot> _visual;

	protected readonly SyncRef<WorldLoadingProgressInterface> ProgressIndicator;

	private long toDownloadBytes;

	private long downloadedBytes;

	private long bytesPerSecond;

	private bool nameUpdated;

	private bool done;

	private float disappearTime = 2f;

	public bool Visible
	{
		get
		{
			// Reads and writes the visual slot's own active flag, so _visual must already point at
			// a slot.
			return _visual.Target.ActiveSelf;
		}
		set
		{
			_visual.Target.ActiveSelf = value;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		base.Engine.WorldManager.WorldFocused += new Action<World>(WorldManager_WorldFocused);
	}

	private async Task DownloadUpdate()
	{
		List<EngineGatherJob> jobs = new List<EngineGatherJob>();
		AssetManager _assetManager = base.Engine.AssetManager;
		// Moves off the world thread, so the polling loop and its delay do not hold up updates.
		await default(ToBackground);
		while (!IsRemoved)
		{
			_assetManager.GetActiveJobs(jobs);
			bytesPerSecond = _assetManager.TotalBytesPerSecond;
			long totalBytes = 0L;
			long receivedBytes = 0L;
			foreach (EngineGatherJob item in jobs)
			{
				// Jobs that report no total size are skipped entirely, so their received bytes are
				// not counted either. Example: jobs of 100/40 and 0/10 bytes give 100 total and 40
				// received.
				if (item.TotalBytes > 0)
				{
					totalBytes += item.TotalBytes;
					receivedBytes += item.ReceivedBytes;
				}
			}
			toDownloadBytes = totalBytes;
			downloadedBytes = receivedBytes;
			jobs.Clear();
			// Polls about five times a second until the component is removed.
			await Task.Delay(TimeSpan.FromSeconds(0.20000000298023224));
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		TargetWorld = null;
		base.Engine.WorldManager.WorldFocused -= new Action<World>(WorldManager_WorldFocused);
	}

	private void WorldManager_WorldFocused(World obj)
	{
		// Visibility is set through RunSynchronously rather than directly inside the focus event
		// handler.
		RunSynchronously(() =>
		{
			Visible = (object)obj == TargetWorld;
		}, false);
	}

	public static Task<WorldLoadProgress> CreateIndicator(LocaleString worldName)
	{
		return CreateIndicator(worldName, "World.Loading".AsLocaleKey(), default(LocaleString));
	}

	public static Task<WorldLoadProgress> CreateIndicator(LocaleString worldName, LocaleString initialMessage, LocaleString initialDetail)
	{
		// Without a userspace world there is nowhere to put the indicator, so callers get a
		// completed task holding null.
		if (Userspace.UserspaceWorld == null)
		{
			return Task.FromResult<WorldLoadProgress>(null);
		}
		return Userspace.UserspaceWorld.Coroutines.StartTask(async delegate
		{
			Slot slot;
			await default(ToWorld);
			slot = Userspace.UserspaceWorld.AddSlot("World Load Progress");
			WorldLoadProgress worldLoadProgress = slot.AttachComponent<WorldLoadProgress>();
			while (worldLoadProgress.ProgressIndicator.Target == null)
			{
				await default(NextUpdate);
			}
			worldLoadProgress.ProgressIndicator.Target.UpdateName(worldName);
			worldLoadProgress.ProgressIndicator.Target.UpdatePhase(initialMessage, initialDetail);
			return worldLoadProgress;
		});
	}

	public static async Task<WorldLoadProgress> ShowMessage(LocaleString worldName, LocaleString mainMessage, LocaleString detailedInfo, ProgressStage? stage = null, float timeout = 5f)
	{
		// Empty message and detail are passed here because the real message is applied below
		// according to stage.
		WorldLoadProgress indicator = await CreateIndicator(worldName, default(LocaleString), default(LocaleString));
		if (indicator == null)
		{
			return null;
		}
		await indicator.StartTask(async delegate
		{
			ToWorld val = default(ToWorld);
			await val;
			ProgressStage? progressStage = stage;
			// A null stage, or any stage other than Completed and Failed, falls through to a plain
			// phase update.
			if (progressStage == ProgressStage.Completed)
			{
				indicator.ProgressIndicator.Target?.Loaded(mainMessage);
			}
			else if (progressStage == ProgressStage.Failed)
			{
				indicator.ProgressIndicator.Target?.Failed(mainMessage);
			}
			else
			{
				indicator.ProgressIndicator.Target?.UpdatePhase(mainMessage, detailedInfo);
			}
			await Task.Delay(TimeSpan.FromSeconds(timeout));
			indicator.Slot.Destroy();
		});
		return indicator;
	}

	public void DestroyIndicator()
	{
		// Destruction is deferred through RunSynchronously, and nothing happens if there is no
		// slot.
		Slot?.RunSynchronously(Slot.Destroy);
	}

	private async Task SpawnIndicatorVisual()
	{
		// ProgressIndicator is assigned only after the spawned entity arrives, which is what
		// CreateIndicator's wait loop polls for.
		WorldLoadingProgressInterface instance = await EntityHelper.SpawnEntity<WorldLoadingProgressInterface, LegacySegmentCircleProgress>(_visual.Target, FavoriteEntity.ProgressBar);
		ProgressIndicator.Target = instance;
	}
}
