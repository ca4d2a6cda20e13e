// Replacement for Awwdio's AudioSpace: one world's sound scene (its listeners, outputs and
// effect inlet). While active, each frame it reads every audible output's source once and mixes
// it for each listener by distance and direction; audio that takes effects goes through the
// listener's chain of DSP mixers first.
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;

namespace Awwdio;

public class AudioSpace
{
	private readonly List<Listener> _listeners = new List<Listener>();

	private readonly List<Output> _outputs = new List<Output>();

	private readonly List<Output> _audible = new List<Output>();

	private float[] _dry = Array.Empty<float>();

	internal AudioSimulator Simulator { get; }

	/// <summary>
	/// Only active spaces are rendered. Changed by the simulator at the start of a frame.
	/// </summary>
	internal bool IsActive { get; set; }

	internal AudioSpace(AudioSimulator simulator, bool active)
	{
		Simulator = simulator;
		IsActive = active;
	}

	public ChangesBatch BeginChangesBatch() => new ChangesBatch(this);

	/// <summary>
	/// Hands the batch to the simulator; it applies from the next frame on.
	/// </summary>
	public void FinishChangesBatch(ChangesBatch batch)
	{
		if (batch.Space != this)
			throw new ArgumentException("The changes batch belongs to another space", nameof(batch));
		batch.Finish();
		Simulator.EnqueueChange(batch.Apply);
	}

	public AudioInlet AddAudioInlet() => new AudioInlet();

	public Listener AddListener()
	{
		Listener listener = new Listener(this);
		Simulator.EnqueueChange(() => _listeners.Add(listener));
		return listener;
	}

	public void RemoveListener(Listener listener)
	{
		Simulator.EnqueueChange(() =>
		{
			_listeners.Remove(listener);
			foreach (Output output in _outputs)
				output.ForgetListener(listener);
		});
	}

	public Output AddOutput()
	{
		Output output = new Output(this);
		Simulator.EnqueueChange(() => _outputs.Add(output));
		return output;
	}

	public void RemoveOutput(Output output)
	{
		Simulator.EnqueueChange(() => _outputs.Remove(output));
	}

	internal void Render(ref int listenerCount, ref int outputCount, ref int effectCount)
	{
		AudioSimulator simulator = Simulator;
		int frameSize = simulator.FrameSize;

		// Gather what can be heard; past the voice limit, the loudest are kept
		_audible.Clear();
		foreach (Output output in _outputs)
		{
			if (output.IsAudible)
			{
				output.Loudness = output.EstimateLoudness(_listeners);
				if (output.Loudness > 0f)
					_audible.Add(output);
			}
		}
		int max = simulator.MaxActiveOutputs;
		if (_audible.Count > max)
		{
			_audible.Sort((a, b) => b.Loudness.CompareTo(a.Loudness));
			_audible.RemoveRange(max, _audible.Count - max);
		}

		foreach (Output output in _audible)
			output.ReadSource(frameSize);
		outputCount += _audible.Count;

		if (_dry.Length != frameSize * 2)
			_dry = new float[frameSize * 2];

		foreach (Listener listener in _listeners)
		{
			listenerCount++;
			Span<float> dry = _dry;
			dry.Clear();

			DSP_Mixer chain = listener.FirstMixer;
			Span<float> wet = default;
			if (chain != null)
			{
				wet = listener.Inlet.GetBuffer(frameSize);
				wet.Clear();
			}

			foreach (Output output in _audible)
			{
				if (output.Excludes(listener))
					continue;
				output.MixInto(listener, output.Parameters.IgnoreEffects || chain == null ? dry : wet);
			}

			if (chain != null)
			{
				for (DSP_Mixer mixer = chain; mixer != null; mixer = mixer.Next)
				{
					mixer.Process(wet, simulator);
					effectCount++;
				}
				for (int i = 0; i < dry.Length; i++)
					dry[i] += wet[i];
			}

			listener.FinishFrame(dry);
		}
	}
}
