// Replacement for Awwdio's AudioSimulator: renders the audio of every active space one frame at a
// time. Changes from the engine's thread arrive queued and are applied at the start of a frame;
// then each space mixes its outputs for each of its listeners, and the device outputs pass the
// mixed frame on to their devices.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Awwdio;

public class AudioSimulator : IDisposable
{
	private readonly object _renderLock = new object();

	private readonly ConcurrentQueue<Action> _pendingChanges = new ConcurrentQueue<Action>();

	private readonly List<AudioSpace> _spaces = new List<AudioSpace>();

	private readonly List<AudioDeviceOutput> _deviceOutputs = new List<AudioDeviceOutput>();

	private readonly List<Action<AudioSimulator>> _preRenderTasks = new List<Action<AudioSimulator>>();

	private readonly Stopwatch _renderTimer = new Stopwatch();

	private volatile int _pendingFrameSize;

	private volatile int _maxActiveOutputs;

	private bool _disposed;

	private bool _rendering;

	public int SampleRate { get; }

	public double InvSampleRate { get; }

	/// <summary>
	/// Samples per channel rendered in one frame.
	/// </summary>
	public int FrameSize { get; private set; }

	/// <summary>
	/// Length of one frame in seconds.
	/// </summary>
	public double DeltaTime => FrameSize * InvSampleRate;

	/// <summary>
	/// Time, in seconds of rendered audio, of the frame the next render produces.
	/// </summary>
	public double DSP_Time { get; private set; }

	/// <summary>
	/// Number of frames rendered so far.
	/// </summary>
	public int AudioFrameIndex { get; private set; }

	internal int MaxActiveOutputs => _maxActiveOutputs;

	/// <summary>
	/// Seconds the last frame took to render.
	/// </summary>
	public double LastUpdateTime { get; private set; }

	public int LastActiveSpaces { get; private set; }

	public int LastRenderedListeners { get; private set; }

	public int LastRenderedOutputs { get; private set; }

	public int LastRenderedDSP_Effects { get; private set; }

	/// <summary>
	/// Raised on the rendering thread at the start of each frame, before queued changes apply.
	/// </summary>
	public event Action<AudioSimulator> RenderStarted;

	public AudioSimulator(int sampleRate, int frameSize, int maxActiveOutputs)
	{
		if (sampleRate <= 0)
			throw new ArgumentOutOfRangeException(nameof(sampleRate));
		SampleRate = sampleRate;
		InvSampleRate = 1.0 / sampleRate;
		FrameSize = Math.Max(1, frameSize);
		_pendingFrameSize = FrameSize;
		_maxActiveOutputs = Math.Max(0, maxActiveOutputs);
	}

	/// <summary>
	/// Most outputs a space renders in one frame; the quietest are left out beyond it.
	/// </summary>
	public void SetMaxActiveOutputs(int count)
	{
		_maxActiveOutputs = Math.Max(0, count);
	}

	/// <summary>
	/// The frame size takes effect from the next frame on.
	/// </summary>
	public void SetFrameSize(int frameSize)
	{
		if (frameSize <= 0)
			throw new ArgumentOutOfRangeException(nameof(frameSize));
		_pendingFrameSize = frameSize;
	}

	public AudioSpace AddSpace(bool active)
	{
		AudioSpace space = new AudioSpace(this, active);
		EnqueueChange(() => _spaces.Add(space));
		return space;
	}

	public void RemoveSpace(AudioSpace space)
	{
		EnqueueChange(() => _spaces.Remove(space));
	}

	public void ActivateSpace(AudioSpace space)
	{
		EnqueueChange(() => space.IsActive = true);
	}

	public void DeactivateSpace(AudioSpace space)
	{
		EnqueueChange(() => space.IsActive = false);
	}

	/// <summary>
	/// Runs the task on the rendering thread before every frame, after RenderStarted.
	/// </summary>
	public void RegisterPreRenderParallelTask(Action<AudioSimulator> task)
	{
		lock (_preRenderTasks)
			_preRenderTasks.Add(task);
	}

	public void UnregisterPreRenderParallelTask(Action<AudioSimulator> task)
	{
		lock (_preRenderTasks)
			_preRenderTasks.Remove(task);
	}

	internal void RegisterDeviceOutput(AudioDeviceOutput output)
	{
		lock (_deviceOutputs)
			_deviceOutputs.Add(output);
	}

	internal void EnqueueChange(Action change)
	{
		_pendingChanges.Enqueue(change);
	}

	/// <summary>
	/// Renders one frame now, unless another render is under way (on any thread, this one
	/// included) or the simulator is disposed; returns whether it rendered. onFinished is called
	/// once the frame is done.
	/// </summary>
	public bool TryRenderAudio(Action onFinished)
	{
		if (!Monitor.TryEnter(_renderLock))
			return false;
		try
		{
			if (_disposed || _rendering)
				return false;
			_rendering = true;
			try
			{
				RenderFrame();
			}
			finally
			{
				_rendering = false;
			}
		}
		finally
		{
			Monitor.Exit(_renderLock);
		}
		onFinished?.Invoke();
		return true;
	}

	private void RenderFrame()
	{
		_renderTimer.Restart();
		FrameSize = _pendingFrameSize;

		RenderStarted?.Invoke(this);
		RunPreRenderTasks();

		while (_pendingChanges.TryDequeue(out Action change))
			change();

		AudioDeviceOutput[] deviceOutputs;
		lock (_deviceOutputs)
			deviceOutputs = _deviceOutputs.ToArray();
		foreach (AudioDeviceOutput output in deviceOutputs)
			output.BeginFrame(FrameSize);

		int spaces = 0, listeners = 0, outputs = 0, effects = 0;
		foreach (AudioSpace space in _spaces)
		{
			if (!space.IsActive)
				continue;
			spaces++;
			space.Render(ref listeners, ref outputs, ref effects);
		}

		foreach (AudioDeviceOutput output in deviceOutputs)
			output.FinishFrame(DSP_Time);

		DSP_Time += DeltaTime;
		AudioFrameIndex++;

		LastActiveSpaces = spaces;
		LastRenderedListeners = listeners;
		LastRenderedOutputs = outputs;
		LastRenderedDSP_Effects = effects;
		LastUpdateTime = _renderTimer.Elapsed.TotalSeconds;
	}

	private void RunPreRenderTasks()
	{
		Action<AudioSimulator>[] tasks;
		lock (_preRenderTasks)
		{
			if (_preRenderTasks.Count == 0)
				return;
			// A copy, since tasks may unregister themselves while they run
			tasks = _preRenderTasks.ToArray();
		}
		if (tasks.Length == 1)
			tasks[0](this);
		else
			Parallel.ForEach(tasks, task => task(this));
	}

	/// <summary>
	/// Stops all rendering; a render under way finishes first.
	/// </summary>
	public void Dispose()
	{
		lock (_renderLock)
			_disposed = true;
	}
}
