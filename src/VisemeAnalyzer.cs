/*
 * Keeps one lip-sync context for the chosen engine and feeds it the source's audio. Each Process
 * call reads one mono simulation frame into _samples, and the context writes one weight per viseme
 * into _analysis. OnCommonUpdate then copies those weights into the sixteen outputs. Both sides
 * lock _analysis, so the copy never sees a frame that is only partly written. When Null is chosen
 * the weights are zeroed, so every output falls to 0.
 */
using System;
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Estimates the mouth shapes (visemes) of the voice its source plays, one weight per viseme,
/// with the chosen lip-sync engine; Null turns the analysis off.
/// </summary>
[Category(new string[] { "Audio" })]
public class VisemeAnalyzer : AudioAnalysisBase
{
	public readonly Sync<VisemeAnalyzerEngine> AnalyzerEngine;

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Smoothing;

	public readonly RawOutput<float> Silence;
	public readonly RawOutput<float> PP;
	public readonly RawOutput<float> FF;
	public readonly RawOutput<float> TH;
	public readonly RawOutput<float> DD;
	public readonly RawOutput<float> kk;
	public readonly RawOutput<float> CH;
	public readonly RawOutput<float> SS;
	public readonly RawOutput<float> nn;
	public readonly RawOutput<float> RR;
	public readonly RawOutput<float> aa;
	public readonly RawOutput<float> E;
	public readonly RawOutput<float> ih;
	public readonly RawOutput<float> oh;
	public readonly RawOutput<float> ou;
	public readonly RawOutput<float> Laughter;

	private RawOutput<float>[] _outputs;

	/// <summary>
	/// Written on the audio thread, copied to the outputs on the update.
	/// </summary>
	private readonly float[] _analysis = new float[(int)Viseme.COUNT];

	private float[] _samples;

	private OpenLipSyncContext _context;

	private VisemeAnalyzerEngine _contextEngine;

	public RawOutput<float> this[Viseme viseme] => viseme >= 0 && viseme < Viseme.COUNT ? _outputs[(int)viseme] : null;

	protected override void OnAwake()
	{
		base.OnAwake();
		// The order must follow the Viseme enum, because the indexer and OnCommonUpdate both index
		// this array by the viseme's number. OnCommonUpdate reads _analysis, which has
		// Viseme.COUNT entries, for each of these outputs.
		_outputs = new RawOutput<float>[] { Silence, PP, FF, TH, DD, kk, CH, SS, nn, RR, aa, E, ih, oh, ou, Laughter };
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		lock (_analysis)
		{
			for (int i = 0; i < _outputs.Length; i++)
				_outputs[i].Value = _analysis[i];
		}
	}

	protected override void Process(Engine engine, IWorldAudioDataSource source)
	{
		AudioSystem audio = engine.AudioSystem;
		VisemeAnalyzerEngine choice = AnalyzerEngine.Value;
		// A context built for a different engine is disposed first, so the next check builds one
		// for the current choice. Switching to Null leaves _context null, which leads to Clear
		// below.
		if (_context != null && _contextEngine != choice)
			DisposeContext();
		if (_context == null && choice != VisemeAnalyzerEngine.Null)
		{
			_context = choice == VisemeAnalyzerEngine.OVRLipSync ? audio.OVRLipSync.CreateContext() : new OpenLipSyncContext(audio.SampleRate, audio.SimulationFrameSize);
			_contextEngine = choice;
		}
		if (_context == null)
		{
			Clear();
			return;
		}
		// The buffer is sized to exactly one simulation frame before every read, so the source
		// fills and the context analyzes a whole frame.
		_samples = _samples.EnsureExactSize(audio.SimulationFrameSize);
		source.Read(SampleHelper.AsMonoBuffer(_samples.AsSpan()), audio.Simulator);
		_context.Update(Smoothing.Value);
		// The lock is taken only around the write into _analysis, so it is held as briefly as the
		// copy in OnCommonUpdate.
		lock (_analysis)
			_context.Analyze(_samples, _analysis);
	}

	protected override void Clear()
	{
		lock (_analysis)
			Array.Clear(_analysis);
	}

	protected override void OnDispose()
	{
		DisposeContext();
		base.OnDispose();
	}

	private void DisposeContext()
	{
		_context?.Dispose();
		_context = null;
	}
}
