/*
 * Shows a hidden userspace debug panel whose header buttons pick one of several views of engine,
 * world, physics, asset and background-thread statistics. Each button sets DisplayMode and calls
 * RunRefresh, which cancels the previous refresh task and starts RefreshRoutine. That routine
 * either builds a static list of action buttons for the Special view or loops, rebuilding one text
 * element's content from live engine counters every quarter second, or every second for gather
 * jobs. The static helpers GenerateBackgroundWorkerDiagnostic and RecordPerfMetrics take the
 * engine as a parameter, so they can also run without an instance of the dialog.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Key = Renderite.Shared.Key;

namespace FenrefenEngine
{
	[GloballyRegistered]
	[Category( new string[] { "Hidden" } )]
	public class EngineDebugDialog : Component
	{
		// The views the panel can show. DisplayMode holds the current one, and RefreshRoutine
		// switches on it each tick.
		public enum Mode
		{
			GatherJobs,
			Worlds,
			FocusedWorld,
			Physics,
			BackgroundJobs,
			LoadedAssets,
			Special
		}

		public override bool UserspaceOnly => true;

		private const string CC0_TexturePath = @"F:\Google Drive\CC0Textures\PNG";

		public readonly Sync<Mode> DisplayMode;

		// The vertical layout inside the scroll area that holds every view's content. OnAttach
		// sets it, and RefreshRoutine clears and refills its children when it rebuilds a view.
		protected readonly SyncRef<Slot> _contentRoot;

		// The text element that the refresh loop writes into. While it is set, the loop only
		// replaces its content; when it is null, the loop rebuilds the content area and creates a
		// new one.
		protected readonly SyncRef<Text> _text;

		// These working collections are reused on every refresh tick. The LoadedAssets branch
		// clears the counters and manager list at the end of each tick, so no counts carry over
		// into the next one.
		private List<EngineGatherJob> gatherJobs = new List<EngineGatherJob>();
		private List<AssetVariantManager> variantManagers = new List<AssetVariantManager>();
		private KeyCounter<Type> typeCounter = new KeyCounter<Type>();
		private KeyCounter<Type> typeVariantCounter = new KeyCounter<Type>();
		// Owned by RunRefresh. Each new refresh cancels the previous source, so only the newest
		// RefreshRoutine loop keeps running.
		private CancellationTokenSource _refreshCancellation;

		protected override void OnAttach()
		{
			base.OnAttach();
			Slot.SetContainerTitle( "Tools.Debug".AsLocaleKey() );
			UIBuilder ui = new UIBuilder( Slot );
			RadiantUI_Constants.SetupDefaultStyle(ui);
			// Splits the slot into a 24-unit header strip for the mode buttons and an area below
			// it that becomes the scrolling content.
			ui.HorizontalHeader( 24f, out RectTransform header, out RectTransform slotScrollArea );
			ui = new UIBuilder( header );
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.HorizontalLayout();
			ui.Button( "Gather Jobs", SwitchToGatherJobs );
			ui.Button( "Worlds", SwitchToWorlds );
			ui.Button( "Focused World", SwitchToFocusedWorld );
			ui.Button( "Physics", SwitchToPhysics );
			ui.Button( "Background Jobs", SwitchToBackgroundJobs );
			ui.Button( "Assets", SwitchToLoadedAssets );
			ui.Button( "Special", SwitchToSpecial );

			ui = new UIBuilder(slotScrollArea);
			RadiantUI_Constants.SetupDefaultStyle(ui);
			ui.ScrollArea();
			ui.VerticalLayout();
			// Preferred-size fitting on the vertical axis lets the content grow with the text, so
			// the scroll area can scroll through long reports.
			ui.FitContent( SizeFit.Disabled, SizeFit.PreferredSize );
			_contentRoot.Target = ui.Root;
			// Starts the first refresh. DisplayMode has not been set here, so the view shown is
			// whatever value the field already holds.
			RunRefresh();
		}

		private void RunRefresh()
		{
			// Cancels the running loop, if any. That loop only checks its token at the top of each
			// iteration, so it may finish one more tick before it exits.
			_refreshCancellation?.Cancel();
			_refreshCancellation = new CancellationTokenSource();
			StartTask( async () => await RefreshRoutine( _refreshCancellation.Token ) );
		}

		private async Task RefreshRoutine( CancellationToken cancellationToken )
		{
			World world = Engine.WorldManager.FocusedWorld;

			// The Special view is built once and then the routine returns without looping. Its
			// buttons only perform actions, so there is nothing to refresh.
			if ( DisplayMode.Value == Mode.Special )
			{
				_contentRoot.Target.DestroyChildren();
				var ui = new UIBuilder( _contentRoot.Target );
				RadiantUI_Constants.SetupDefaultStyle( ui );
				ui.VerticalLayout( 4f );
				ui.Style.MinHeight = 32f;
				ui.Style.PreferredHeight = 32f;

				// The null-conditional chain combined with == true hides the team-only buttons
				// when there is no current user or the user has no tags.
				if (Engine.Cloud.CurrentUser?.Tags?.Contains( SkyFrost.Base.UserTags.Team ) == true)
				{
					// The upload button appears only when that fixed local folder exists on this
					// machine.
					if (Directory.Exists( CC0_TexturePath ))
					{
						ui.Button( "Upload CC0 Textures", UploadCC0Textures );
					}
					ui.Button( "Switch to Normal Dash", SwitchToNormalDash );
				}

				ui.Button( "Copy background thread processing snapshot to clipboard", CopyBackgroundWorkerSnapshot );
				ui.Button( "Start Recording Performance Metrics", StartRecordingPerfMetrics );
				ui.Button( "Save Object Pool Stats", SaveObjectPoolStats );
				ui.Button( "Force Full Garbage Collection", ForceFullGC );

				return;
			}

			while (!cancellationToken.IsCancellationRequested)
			{
				// The content area is rebuilt only when no text element exists. Later ticks skip
				// this block and just overwrite the text content.
				if (_text.Target == null)
				{
					_contentRoot.Target.DestroyChildren();
					var ui = new UIBuilder(_contentRoot.Target);
					RadiantUI_Constants.SetupDefaultStyle(ui);

					switch (DisplayMode.Value)
					{
						case Mode.FocusedWorld:
							ui.Style.MinHeight = 32f;
							ui.HorizontalLayout();
							ui.Button("Capture Performance Stats", CapturePerformanceStats);
							ui.NestOut();
							// Setting the minimum height back to -1 keeps the 32-unit minimum used
							// for the button row from being applied to the text that follows.
							ui.Style.MinHeight = -1f;
							break;
					}

					_text.Target = ui.Text("", 12f, false, Alignment.TopLeft, true);
				}

				StringBuilder str = new StringBuilder();
				int totalLoadedVariants;

				switch (DisplayMode.Value)
				{
				case Mode.LoadedAssets:
					// Fills the reused list with every asset variant manager. It is cleared at the
					// end of the branch, so the next tick starts from an empty list.
					Engine.AssetManager.GetVariantManagers(variantManagers);
					totalLoadedVariants = 0;
					int totalPins = 0;
					foreach (AssetVariantManager manager in variantManagers)
					{
						totalLoadedVariants += manager.VariantCount;
						// typeCounter counts managers per asset type, while typeVariantCounter
						// adds up their variants. For example, two texture managers holding 3 and
						// 5 variants print a line for that type reading "2 (8 variants)".
						typeCounter.Increment(manager.AssetType);
						typeVariantCounter.Add(manager.AssetType, manager.VariantCount);

						// Only font managers add to the pin total. Each font variant adds its
						// currently active pins, and the sum is printed as the text pin count.
						if (manager is AssetVariantManager<Font> fontManager)
						{
							fontManager.ForEachVariant(f =>
							{
								totalPins += f.CurrentActivePins;
							});
						}
					}

					str.AppendLine($"<b>Asset Variant Managers: {variantManagers.Count}</b>");
					str.AppendLine($"<b>Loaded variants: {totalLoadedVariants}</b>");
					str.AppendLine();

					foreach(var kvp in typeCounter)
					{
						str.AppendLine($"{kvp.Key}\t{kvp.Value} ({typeVariantCounter[kvp.Key]} variants)");
					}

					str.AppendLine();
					str.AppendLine("Total Active Text Pins: " + totalPins);

					typeCounter.Clear();
					typeVariantCounter.Clear();
					variantManagers.Clear();
					break;
				case Mode.GatherJobs:
					gatherJobs.Clear();
					Engine.AssetManager.GetGatherJobs(gatherJobs);
					// Negating the comparison sorts jobs in descending order of their state value,
					// so the jobs with the highest state values end up at the front of the list.
					gatherJobs.Sort((EngineGatherJob a, EngineGatherJob b) => -a.State.CompareTo(b.State));
					// Keeps only the first 100 jobs after the sort by dropping from the end. With
					// 130 jobs, the last 30 are removed.
					while (gatherJobs.Count > 100)
					{
						gatherJobs.RemoveAt(gatherJobs.Count - 1);
					}
					str.AppendLine("Total Speed: " + UnitFormatting.FormatBytes(Engine.AssetManager.TotalBytesPerSecond) + "/s");
					foreach (EngineGatherJob gatherJob in gatherJobs)
					{
						string bold = "";
						string endbold = "";
						if (gatherJob.State == SkyFrost.Base.GatherJobState.Running)
						{
							bold = "<b>";
							endbold = "</b>";
						}
						// A job has a single state, so it gets at most one of the two wrappers.
						// Running jobs are shown in bold and failed jobs in red.
						if (gatherJob.State == SkyFrost.Base.GatherJobState.Failed)
						{
							bold = "<color=#f00>";
							endbold = "</color>";
						}
						// Progress is a fraction, so 0.425 is shown as 43 %.
						str.AppendLine(bold + gatherJob.URL?.ToString() + "\t" + UnitFormatting.FormatBytes(gatherJob.TotalBytes) + "\t" + MathX.RoundToInt(gatherJob.Progress * 100f) + " %" + endbold);
					}
					break;
				case Mode.Worlds:
					str.AppendLine("Framerate: " + Engine.PerfStats.FPS.ToString("F2") + " FPS (Raw: ~" + Engine.PerfStats.ImmediateFPS.ToString("F2") + " FPS), Rendered frames since last tick: " + Engine.PerfStats.RenderedFramesSinceLastTick);
					// Turns a frame time in seconds into an approximate rate. A RenderTime of
					// 0.004 s gives round(250) = 250 FPS. The time lines below multiply seconds by
					// 1000 to show milliseconds.
					int renderFPS = MathX.RoundToInt(1f / Engine.PerfStats.RenderTime);
					int totalEngineUpdateFPS = MathX.RoundToInt(1f / Engine.TotalEngineUpdateTime);
					str.AppendLine("Engine Update Time: " + (Engine.TotalEngineUpdateTime * 1000f).ToString("F2") + $" ms (~{totalEngineUpdateFPS} FPS)");
					str.AppendLine("Render Time: " + (Engine.PerfStats.RenderTime * 1000f).ToString("F2") + $" ms (~{renderFPS} FPS)");
					str.AppendLine("Engine Frame Start Wait Time: " + (Engine.RenderSystem.FrameStartWaitTime * 1000f).ToString("F2") + $" ms\t\tFrame start bytes: {Engine.RenderSystem.LastFrameStartMessageBytes}");
					str.AppendLine("Engine Start To Submit Time: " + (Engine.RenderSystem.LastFrameGenerationTime* 1000f).ToString("F2") + " ms");
					str.AppendLine("Renderer Start To Submit Time: " + (Engine.PerfStats.FrameBeginToSubmitTime * 1000f).ToString("F2") + " ms");
					str.AppendLine("Frame Processed To Next Begin Time: " + (Engine.PerfStats.FrameProcessedToNextBeginTime * 1000f).ToString("F2") + " ms");
					str.AppendLine("Asset Integration Time: " + (Engine.PerfStats.IntegrationProcessingTime * 1000f).ToString("F2") + " ms, Particle Extra time: " + (Engine.PerfStats.ExtraParticleProcessingTime * 1000f).ToString("F2") + " ms, " +
						$"Processed Tasks: {Engine.PerfStats.ProcessedAssetIntegratorTasks}, HandleWaits: {Engine.PerfStats.ProcessingHandleWaits}, " +
						$"Remaining tasks: {Engine.PerfStats.IntegrationTasks}, HighPriority: {Engine.PerfStats.IntegrationHighPriorityTasks}, " +
						$"Render: {Engine.PerfStats.IntegrationRenderTasks}, Particle: {Engine.PerfStats.IntegrationParticleTasks}");
					str.AppendLine("Frame Update Handle Time: " + (Engine.PerfStats.FrameUpdateHandleTime* 1000f).ToString("F2") + " ms");
					str.AppendLine($"Shared Memory Managers: {Engine.RenderSystem.SharedMemoryManagers} " +
						$"(in use: {Engine.RenderSystem.SharedMemoryManagersInUse}, pruning: {Engine.RenderSystem.SharedMemoryPruning}), " +
						$"Used: {UnitFormatting.FormatBytes(Engine.RenderSystem.SharedMemoryUsedBytes)}, " +
						$"Free: {UnitFormatting.FormatBytes(Engine.RenderSystem.SharedMemoryFreeBytes)}, " +
						$"Capacity: {UnitFormatting.FormatBytes(Engine.RenderSystem.SharedMemoryCapacityBytes)}");

					// Stage names and stage times are parallel arrays. The loop runs over the
					// times array, so the names array needs at least as many entries.
					for (int stageId = 0; stageId < Engine.UpdateStageTimes.Length; stageId++)
					{
						str.AppendLine(Engine.UpdateStageNames[stageId] + "\t" + (Engine.UpdateStageTimes[stageId] * 1000.0).ToString("F2") + " ms");
					}

					str.AppendLine("-------");
					str.AppendLine($"Audio Update Time: {(Audio.Simulator.LastUpdateTime * 1000).ToString("F2")} ms, Active Spaces: {Audio.Simulator.LastActiveSpaces}, Dropped Frames: {AudioSystem.DroppedAudioFrames}, " +
						$"Listeners: {Audio.Simulator.LastRenderedListeners}, Outputs: {Audio.Simulator.LastRenderedOutputs}, DSP Effects: {Audio.Simulator.LastRenderedDSP_Effects}, " +
						$"Available Samples: {AudioSystem.AvailableSamples} (Streaming: {AudioSystem.StreamingAvailableSamples}), " +
						$"Underruns: {AudioSystem.BufferUnderruns} (Streaming: {AudioSystem.StreamingBufferUnderruns}), Output Sample Rate: {AudioSystem.OutputSampleRate}, " +
						$"Avg Read Rate: {AudioSystem.AverageReadRate}, Avg Write Rate: {AudioSystem.AverageWriteRate}");
					str.AppendLine($"Audio Reads: {Engine.AudioReads}, Empty: {Engine.EmptyAudioReads}");

					str.AppendLine($"Asset Uploads: {Engine.AssetUpdates}, Tex: {Engine.TextureUpdates} (Slices: {Engine.TextureSliceUpdates}), " +
						$"Mesh: {Engine.MeshUpdates}, Material: {Engine.MaterialUpdates}, Particles: {Engine.ParticleUploads} ({Engine.ParticleUploadCount})");

					foreach (World item in Engine.WorldManager.Worlds)
					{
						str.AppendLine(item.Name + "\t" + (item.LastUpdateTime * 1000.0).ToString("F2") + " ms");
					}

					str.AppendLine("Camera Renders:\t" + Engine.CameraRenders);
					str.AppendLine("Mirror/Portal Renders:\t" + Engine.PortalRenders);
					str.AppendLine("Blit Renders:\t" + Engine.BlitRenders);
					str.AppendLine("Desktop Renders:\t" + Engine.DesktopRenders);

					str.AppendLine("Total Gather Jobs:\t" + Engine.TotalStartedGatherJobs);
					str.AppendLine("Completed Gather Jobs:\t" + Engine.TotalCompletedGatherJobs);
					str.AppendLine("Failed Gather Jobs:\t" + Engine.TotalFailedGatherJobs);


					// The list is borrowed from the pool and handed back through Pool.Return after
					// counting. Each active pool reports its object count through a delegate, and
					// the counts are added into one total.
					List<Pool.ActivePool> pools = Pool.BorrowList<Pool.ActivePool>();
					Pool.GetActivePools(pools);
					int totalObjectCount = 0;

					foreach (var pool in pools)
					{
						totalObjectCount += pool.GetObjectCount.Invoke();
					}

					str.AppendLine($"Object Pools: {pools.Count}, Total Object Count: {totalObjectCount}");

					Pool.Return(ref pools);
					break;

				case Mode.BackgroundJobs:
					GenerateBackgroundWorkerDiagnostic(Engine, str);
					break;
				case Mode.FocusedWorld:
					if (world != null)
					{
						// Each RefreshStage value is cast to int and used as an index into the
						// world's per-stage time arrays. This requires the enum values to be valid
						// indices into those arrays.
						foreach (object stage in Enum.GetValues(typeof(World.RefreshStage)))
						{
							int index = (int)stage;
							str.AppendLine(stage?.ToString() + "\t" + (world.StageUpdateTime[index] * 1000.0).ToString("F2") + " ms(Min: " + (world.MinStageUpdateTime[index] * 1000.0).ToString("F2") + " ms; Max: " + (world.MaxStageUpdateTime[index] * 1000.0).ToString("F2") + "; Avg: " + (world.AvgStageUpdateTime[index] * 1000.0).ToString("F2") + ")");
						}

						str.AppendLine("Coroutines:\t" + world.LastCoroutines);
						str.AppendLine("Updates:\t" + world.LastCommonUpdates);
						str.AppendLine("Changes:\t" + world.LastChanges);
						str.AppendLine("Moved Slots:\t" + world.LastMovedSlots);
						str.AppendLine("Collider Updates:\t" + world.LastColliderUpdates);
						str.AppendLine("Connector Updates:\t" + world.LastConnectorUpdates);
						str.AppendLine("Synchronous actions:\t" + world.LastSynchronousActions);
						str.AppendLine("Total Slots:\t" + world.LastTotalSlots);
						str.AppendLine("Audio Update Time:\t" + (world.AudioUpdateTime * 1000.0).ToString("F2") + " ms");
						str.AppendLine("Audio Stream Buffer Underruns:\t" + world.LastAudioStreamUnderruns);
						str.AppendLine("Rebuilt Node Groups:\t" + world.LastRebuiltNodeGroups);
						str.AppendLine("Last Dirty Nodes:\t" + world.LastDirtyNodes);
						str.AppendLine("Last Updated Groups:\t" + world.LastUpdatedNodeGroups);
						str.AppendLine("Last Continuous Change Groups:\t" + world.LastContinuousChangeNodeGroups);
						str.AppendLine("Last Changed Groups:\t" + world.LastChangedNodeGroups);
						str.AppendLine("Last Changed Nodes:\t" + world.LastChangedNodes);
						str.AppendLine("Last Node Events:\t" + world.LastNodeEvents);
						str.AppendLine("Last Updated Nodes:\t" + world.LastUpdatedNodes);
						str.AppendLine("Last Updated Drives:\t" + world.LastUpdatedDriveNodes);
					}

					break;
				case Mode.Physics:
				{
					if (world != null)
					{
						str.AppendLine($"PreUpdate: {world.Physics.PreUpdateTime:F2} ms");
						str.AppendLine($"MainUpdateTime: {world.Physics.MainUpdateTime:F2} ms");
						str.AppendLine($"HapticWaitTime: {world.Physics.HapticWaitTime:F2} ms");
						str.AppendLine($"PostUpdateTime: {world.Physics.PostUpdateTime:F2} ms");
						str.AppendLine($"MovedEventTime: {world.Physics.MovedEventTime:F2} ms");
						str.AppendLine($"RemainderWaitTime: {world.Physics.RemainderWaitTime:F2} ms");

						str.AppendLine("<b>Main:</b>");
						AddPhysicsSpaceStats(world.Physics.MainSimulation);
						str.AppendLine("<b>Haptics:</b>");
						AddPhysicsSpaceStats(world.Physics.HapticSimulation);
						str.AppendLine("<b>Dynamic Bones:</b>");
						str.AppendLine($"Total Update Time: {world.DynamicBones.TotalUpdateTime:F2} ms");
						str.AppendLine($"Prepare: {world.DynamicBones.PrepareTime:F2} ms");
						str.AppendLine($"Overlaps: {world.DynamicBones.OverlapsTime:F2} ms");
						str.AppendLine($"Simulation: {world.DynamicBones.SimulationTime:F2} ms");
						str.AppendLine($"Finish: {world.DynamicBones.FinishTime:F2} ms");
						str.AppendLine($"Active Bones: {world.DynamicBones.BonesCount}");
						str.AppendLine($"Active Colliders: {world.DynamicBones.CollidersCount}");
						str.AppendLine($"Scheduled collisions: {world.DynamicBones.LastCollisions}");
					}

					break;
				}
				}

				// The builder is created fresh each tick, so the text always holds exactly one
				// snapshot.
				_text.Target.Content.Value = str.ToString();
				// Gather jobs refresh once a second; every other view refreshes every 0.25
				// seconds.
				await DelaySeconds(DisplayMode.Value == Mode.GatherJobs ? 1 : 0.25f);

				// These local functions capture this tick's StringBuilder, so their lines are
				// added to the same report as the physics header lines around their calls.
				void AddPhysicsSpaceStats( PhysicsSimulation physics )
				{
					var s = physics.Simulation;
					var profiler = s.Profiler;

					str.AppendLine($"Active Bodies: {s.Bodies.ActiveSet.Count}");
					str.AppendLine($"Static Bodies: {s.Statics.Count}");
					str.AppendLine($"Total Sleeper Island Count: {s.Sleeper.LastIslandCount}");
					str.AppendLine($"Total Constraint Count: {s.Solver.CountConstraints()}");
					str.AppendLine($"Total Moved Statics: {physics.TotalMovedStatics}");
					str.AppendLine($"Total Moved Bodies: {physics.TotalMovedBodies}");

					// Each entry looks up the profiler's time for one simulation stage, scales it
					// by 1000 and prints it in milliseconds.
					AddTimingEntry("IslandSleeper", profiler[s.Sleeper]);
					AddTimingEntry("BodyLayoutOptimizer", profiler[s.BodyLayoutOptimizer]);
					AddTimingEntry("ConstraintLayoutOptimizer", profiler[s.ConstraintLayoutOptimizer]);
					AddTimingEntry("Awakener", profiler[s.Awakener]);
					AddTimingEntry("SolverBatchCompressor", profiler[s.SolverBatchCompressor]);
					AddTimingEntry("PoseIntegrator", profiler[s.PoseIntegrator]);
					AddTimingEntry("BroadPhase", profiler[s.BroadPhase]);
					AddTimingEntry("BroadPhaseOverlapFinder", profiler[s.BroadPhaseOverlapFinder]);
					AddTimingEntry("NarrowPhase", profiler[s.NarrowPhase]);
					AddTimingEntry("Profiler", profiler[s.Profiler]);
					AddTimingEntry("Solver", profiler[s.Solver]);
					AddTimingEntry("ContactEventManager", profiler[physics.ContactEventManager]);
				}

				void AddTimingEntry( string name, double time )
				{
					str.AppendLine( $"{name}: {(time * 1000).ToString( "F2" )} ms" );
				}
			}
		}

		// Shared by the BackgroundJobs view and the clipboard snapshot button, so both produce the
		// same text. ThreadPool.GetAvailableThreads reports how many threads are still free, not
		// the pool's maximum.
		public static void GenerateBackgroundWorkerDiagnostic( Engine engine, StringBuilder str )
		{
			var wp = engine.WorkProcessor;
			str.AppendLine( $"Currently processing jobs: {wp.CurentlyProcessingJobs}, LastProcessedJobs: {wp.LastProcessedJobs}" );
			ThreadPool.GetAvailableThreads( out int workerThreads, out int completionPortThreads );
			str.AppendLine( $"ThreadPool WorkerThreads, {workerThreads}, CompletionPortThreads: {completionPortThreads}, MaxConcurrencyLevel: {TaskScheduler.Default.MaximumConcurrencyLevel}" );
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToGatherJobs(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.GatherJobs;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToWorlds(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.Worlds;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToLoadedAssets(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.LoadedAssets;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToSpecial(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.Special;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToFocusedWorld(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.FocusedWorld;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToPhysics(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.Physics;
			RunRefresh();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void SwitchToBackgroundJobs(IButton button, ButtonEventData eventData)
		{
			DisplayMode.Value = Mode.BackgroundJobs;
			RunRefresh();
		}

		private void CloseDialog(IButton button, ButtonEventData eventData)
		{
			Slot.Destroy();
		}

		[SyncMethod(typeof(Delegate), null)]
		private void CapturePerformanceStats(IButton button, ButtonEventData eventData)
		{
		}

		[SyncMethod(typeof(Delegate), null)]
		private void UploadCC0Textures( IButton button, ButtonEventData eventData )
		{
		}

		// Writes the same diagnostic text the BackgroundJobs view shows to the clipboard. It then
		// disables the button and relabels it, so each button copies only once.
		[SyncMethod(typeof(Delegate), null)]
		private void CopyBackgroundWorkerSnapshot( IButton button, ButtonEventData eventData )
		{
			StringBuilder sb = new StringBuilder();
			GenerateBackgroundWorkerDiagnostic( Engine, sb );

			this.InputInterface.Clipboard.SetText( sb.ToString() );

			button.LabelText = "Copied!";
			button.Enabled = false;
		}

		// Disables the button so only one recording is started from it. The task runs on the
		// engine's global coroutine manager rather than this component's StartTask, and
		// CancellationToken.None can never be cancelled, so nothing in this component stops the
		// recording.
		[SyncMethod(typeof(Delegate), null)]
		private void StartRecordingPerfMetrics( IButton button, ButtonEventData eventData )
		{
			button.LabelText = "Started";
			button.Enabled = false;

			Engine.GlobalCoroutineManager.StartTask( async () => 
				await RecordPerfMetrics( Engine, CancellationToken.None ) );
		}

		[SyncMethod(typeof(Delegate), null)]
		private void ForceFullGC( IButton button, ButtonEventData eventData )
		{
			GC.Collect();
		}

		// Lists each active pool's type and object count, ending with the total, and writes them
		// to ObjectPools.log under the current working directory. File.WriteAllText replaces any
		// earlier file with that name.
		[SyncMethod(typeof(Delegate), null)]
		private void SaveObjectPoolStats( IButton button, ButtonEventData eventData )
		{
			button.LabelText = "Saved!";
			button.Enabled = false;

			StringBuilder str = new StringBuilder();

			List<Pool.ActivePool> pools = Pool.BorrowList<Pool.ActivePool>();
			Pool.GetActivePools(pools);
			int totalObjectCount = 0;

			str.AppendLine("Total Object Pools:\t" + pools.Count);

			foreach (var pool in pools)
			{
				int count = pool.GetObjectCount.Invoke();
				str.AppendLine(pool.PoolType?.ToString() + ":\t" + count);
				totalObjectCount += count;
			}

			str.AppendLine("Total Object Count:\t" + totalObjectCount);

			Pool.Return(ref pools);

			File.WriteAllText("ObjectPools.log", str.ToString());
		}

		// Writes one CSV header row, then one row of values each time the engine updates. The
		// columns in each data row are added in the same order as the header names, and the two
		// lists have to stay aligned when either one changes.
		public static async Task RecordPerfMetrics( Engine engine, CancellationToken cancellationToken )
		{
			Directory.CreateDirectory( "Bench" ); // creates the directories if they don't already exist
			var dir = "Bench\\";
			// The timestamp uses underscores instead of colons because Windows file names cannot
			// contain colons. Runs started in different seconds therefore write to different
			// files.
			FileStream fs = File.OpenWrite(dir + DateTime.Now.ToString( "yyyy-MM-dd HH_mm_ss" ) + ".csv");
			StreamWriter writer = new StreamWriter(fs);
			List<string> parameters = new List<string>();

			parameters.Add("FPS");
			// The header takes its stage names from the static name list, while each row takes
			// values from the engine's stage time array. The two must have the same length, or the
			// columns shift.
			foreach(var p in Engine.UpdateStageNames)
			{
				parameters.Add(p);
			}
			parameters.Add("Audio Reads");
			parameters.Add("Empty Audio Reads");
			parameters.Add("Asset Uploads");
			parameters.Add("Texture");
			parameters.Add("Slices");
			parameters.Add("Mesh");
			parameters.Add("Material");
			parameters.Add("Camera Renders");
			parameters.Add("Mirror Portal Renders");
			parameters.Add("Blit Renders");
			foreach (var p in Enum.GetValues(typeof(World.RefreshStage)))
			{
				parameters.Add(p.ToString());
			}
			parameters.Add("Coroutines");
			parameters.Add("Updates");
			parameters.Add("Changes");
			parameters.Add("Moved Slots");
			parameters.Add("Total Slots");
			parameters.Add("Audio Update Time");
			parameters.Add("Audio Stream Buffer Underruns");

			writer.WriteLine(string.Join(",", parameters));
			parameters.Clear();

			while (!cancellationToken.IsCancellationRequested)
			{
				// Waits for the next engine update, so the file gets at most one row per update.
				await default(NextUpdate);

				World world = engine.WorldManager.FocusedWorld;

				// Updates with no focused world produce no row at all. This avoids rows with
				// missing world columns, which would not match the header.
				if (world == null)
					continue;

				// Invariant culture keeps the decimal separator as a period. A culture that uses a
				// comma would split one value across two CSV columns.
				parameters.Add(engine.PerfStats.FPS.ToString(CultureInfo.InvariantCulture));
				foreach (var p in engine.UpdateStageTimes)
				{
					parameters.Add(p.ToString(CultureInfo.InvariantCulture));
				}
				parameters.Add(engine.AudioReads.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.EmptyAudioReads.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.AssetUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.TextureUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.TextureSliceUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.MeshUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.MaterialUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.CameraRenders.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.PortalRenders.ToString(CultureInfo.InvariantCulture));
				parameters.Add(engine.BlitRenders.ToString(CultureInfo.InvariantCulture));
				foreach (var p in Enum.GetValues(typeof(World.RefreshStage)))
				{
					int index = (int)p;
					parameters.Add(world.StageUpdateTime[index].ToString(CultureInfo.InvariantCulture));
				}
				parameters.Add(world.LastCoroutines.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.LastCommonUpdates.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.LastChanges.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.LastMovedSlots.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.LastTotalSlots.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.AudioUpdateTime.ToString(CultureInfo.InvariantCulture));
				parameters.Add(world.LastAudioStreamUnderruns.ToString(CultureInfo.InvariantCulture));

				writer.WriteLine(string.Join(",", parameters));
				parameters.Clear();
			}

			writer.Close();
		}

		[SyncMethod( typeof( Delegate ), null )]
		private void SwitchToNormalDash(IButton button, ButtonEventData eventData)
		{
			// Finds the workspace next to the dash's screen container. It then clears its owner
			// override, points it at the private screens path, and sets the default-screen setup
			// as its initializer.
			Workspace workspace = World.GetGloballyRegisteredComponent<UserspaceRadiantDash>().Dash.ScreensContainer.GetComponentInParentsOrChildren<Workspace>();
			workspace.OverrideOwnerId.Value = null;
			workspace.WorkspacePath.Value = "Private/RadiantDash/Screens";
			workspace.InitializeWorkspace.Target = UserspaceRadiantDash.SetupDefaultScreens;
		}
	}
}
