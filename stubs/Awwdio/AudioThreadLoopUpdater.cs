// Replacement for Awwdio's AudioThreadLoopUpdater: a thread that renders the simulator's frames at
// real-time pace while no sound card driver pulls them (headless, or before an output starts).
// Frames it falls too far behind on are skipped and counted as dropped.
using System;
using System.Diagnostics;
using System.Threading;
using Elements.Core;

namespace Awwdio;

public class AudioThreadLoopUpdater
{
	/// <summary>
	/// Frames of lag after which the schedule skips ahead instead of catching up.
	/// </summary>
	private const int MAX_LAG_FRAMES = 8;

	private readonly AudioSimulator _simulator;

	private Thread _thread;

	private volatile bool _running;

	private int _droppedAudioFrames;

	public int DroppedAudioFrames => _droppedAudioFrames;

	/// <summary>
	/// While set, the loop renders nothing (an output driver drives rendering instead).
	/// </summary>
	public bool Supress { get; set; }

	public AudioThreadLoopUpdater(AudioSimulator simulator)
	{
		_simulator = simulator;
	}

	public void StartThread()
	{
		if (_thread != null)
			throw new InvalidOperationException("The audio thread is already running");
		_running = true;
		_thread = new Thread(Loop) { IsBackground = true, Name = "Audio Simulation" };
		_thread.Start();
	}

	public void StopThread()
	{
		Thread thread = _thread;
		if (thread == null)
			return;
		_running = false;
		if (thread != Thread.CurrentThread)
			thread.Join();
		_thread = null;
	}

	private void Loop()
	{
		Stopwatch clock = Stopwatch.StartNew();
		double next = 0.0;
		while (_running)
		{
			double now = clock.Elapsed.TotalSeconds;
			if (Supress)
			{
				next = now;
				Thread.Sleep(5);
				continue;
			}

			if (now < next)
			{
				Thread.Sleep(1);
				continue;
			}

			double frame = _simulator.DeltaTime;
			if (now - next > frame * MAX_LAG_FRAMES)
			{
				int skipped = (int)((now - next) / frame);
				Interlocked.Add(ref _droppedAudioFrames, skipped);
				next += skipped * frame;
			}

			try
			{
				if (!_simulator.TryRenderAudio(null))
					Interlocked.Increment(ref _droppedAudioFrames);
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception rendering audio:\n" + ex);
			}
			next += frame;
		}
	}
}
