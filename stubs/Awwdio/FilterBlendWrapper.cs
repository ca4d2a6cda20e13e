// Replacement for Awwdio's FilterBlendWrapper: runs a nested filter and blends its result with the
// unprocessed audio by a weight (0 unprocessed, 1 fully processed), as reverb zones fade in.
using System;
using Elements.Core;

namespace Awwdio;

public class FilterBlendWrapper : AudioDSP_FilterBase
{
	private IAudioDSP_Filter _filter;

	private float _blend = 1f;

	private float[] _processed = Array.Empty<float>();

	private bool _processing;

	public FilterBlendWrapper(AudioSimulator simulator) : base(simulator)
	{
	}

	public void UpdateBlend(ChangesBatch batch, float blend)
	{
		ChangesBatch.Schedule(batch, Simulator, () => _blend = MathX.Clamp01(blend));
	}

	/// <summary>
	/// The filter to blend in; null leaves the audio unprocessed.
	/// </summary>
	public void UpdateFilter(ChangesBatch batch, IAudioDSP_Filter filter)
	{
		ChangesBatch.Schedule(batch, Simulator, () => _filter = filter);
	}

	protected override void ProcessEnabled(Span<float> stereo)
	{
		IAudioDSP_Filter filter = _filter;
		// A wrapper reached again through its own nesting passes the audio through
		if (filter == null || _blend <= 0f || _processing)
			return;
		_processing = true;
		try
		{
			if (_blend >= 1f)
			{
				filter.Process(stereo);
				return;
			}

			if (_processed.Length != stereo.Length)
				_processed = new float[stereo.Length];
			Span<float> processed = _processed;
			stereo.CopyTo(processed);
			filter.Process(processed);
			for (int i = 0; i < stereo.Length; i++)
				stereo[i] += (processed[i] - stereo[i]) * _blend;
		}
		finally
		{
			_processing = false;
		}
	}
}
