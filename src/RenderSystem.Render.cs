using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The link to the renderer. The engine runs headless, so the renderer is the stand-in
/// (HeadlessRenderer) joined in this process. Each frame sends the render update of every world and
/// waits until the renderer reports the frame done, then runs the tasks waiting on it.
/// </summary>
public partial class RenderSystem
{
	/// <summary>
	/// How long a frame waits for the renderer before it is given up on.
	/// </summary>
	public const int FRAME_TIMEOUT_MILLISECONDS = 10000;

	private RenderiteMessagingHost messagingHost;

	private HeadlessRenderer renderer;

	private readonly AutoResetEvent frameStarted = new AutoResetEvent(initialState: false);

	public bool HasRenderer => messagingHost != null;

	/// <summary>
	/// What the renderer calls itself; null until it answered the start.
	/// </summary>
	public string RendererName { get; private set; }

	public RenderFinalizer Finalizer { get; } = new RenderFinalizer();

	public ReflectionProbeRenderTaskManager ReflectionProbeRenderManager { get; } = new ReflectionProbeRenderTaskManager();

	/// <summary>
	/// The last frame the renderer reported, with its timings and input.
	/// </summary>
	public FrameStartData LastFrameStart { get; private set; }

	/// <summary>
	/// Seconds the last frame waited for the renderer.
	/// </summary>
	public float FrameStartWaitTime { get; private set; }

	/// <summary>
	/// Seconds taken to gather the last frame's render updates.
	/// </summary>
	public float LastFrameGenerationTime { get; private set; }

	partial void InitializeRenderer()
	{
		messagingHost = new RenderiteMessagingHost(HandleRendererCommand, HandleRendererFailure);
		renderer = new HeadlessRenderer(messagingHost.QueueName, messagingHost.QueueCapacity);
		renderer.FailureHandler = HandleRendererFailure;
		SendCommand(new RendererInitData
		{
			sharedMemoryPrefix = Engine.SharedMemoryPrefix,
			outputDevice = HeadOutputDevice.Headless,
			windowTitle = "Fenrefen"
		}, isBackground: false);
	}

	public void SendCommand(RendererCommand command, bool isBackground)
	{
		messagingHost?.SendCommand(command, isBackground);
	}

	private void HandleRendererFailure(Exception ex)
	{
		UniLog.Error("Renderer link failure:\n" + ex);
	}

	private void HandleRendererCommand(RendererCommand command)
	{
		if (command is RendererInitResult init)
		{
			RendererName = init.rendererIdentifier;
		}
		if (HandleAssetCommand(command))
		{
			return;
		}
		switch (command)
		{
			case FrameStartData frameStart:
				LastFrameStart = frameStart;
				frameStarted.Set();
				break;
			case ReflectionProbeRenderResult result:
				ReflectionProbeRenderManager.HandleResult(result);
				break;
		}
	}

	/// <summary>
	/// Sends this frame's render update of every world and waits for the renderer to be done with it.
	/// </summary>
	partial void SubmitFrame()
	{
		if (!HasRenderer)
		{
			return;
		}
		Stopwatch stopwatch = Stopwatch.StartNew();
		FrameSubmitData frame = new FrameSubmitData();
		frame.frameIndex = FrameIndex;
		foreach (World world in Engine.WorldManager.Worlds)
		{
			if (world.IsDestroyed)
			{
				continue;
			}
			RenderManager render = world.Render;
			// A world whose update fails still sends what it staged, so the others render on.
			try
			{
				render.ComputeRenderUpdate();
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception computing the render update of {world.Name}:\n{ex}");
			}
			frame.renderSpaces.Add(render.CollectRenderUpdate(frame.renderTasks));
		}
		Engine.CountCameraRenders(frame.renderTasks.Count);
		LastFrameGenerationTime = (float)stopwatch.Elapsed.TotalSeconds;
		stopwatch.Restart();
		SendCommand(frame, isBackground: false);
		if (!frameStarted.WaitOne(FRAME_TIMEOUT_MILLISECONDS))
		{
			UniLog.Warning($"The renderer did not finish frame {FrameIndex} in time");
		}
		FrameStartWaitTime = (float)stopwatch.Elapsed.TotalSeconds;
		Finalizer.RunFrameCompleteTasks();
	}
}
