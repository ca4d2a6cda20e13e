// Stands in for the physics engine (BepuPhysics): times the stages of a step.
using System.Collections.Generic;
using System.Diagnostics;

namespace BepuPhysics;

/// <summary>
/// Start and End bracket a stage, keyed by any object; the indexer gives the last measured time of a
/// stage in seconds.
/// </summary>
public class SimulationProfiler
{
	private readonly Dictionary<object, long> _starts = new Dictionary<object, long>();

	private readonly Dictionary<object, long> _elapsed = new Dictionary<object, long>();

	public void Start(object stage)
	{
		lock (_starts)
		{
			_starts[stage] = Stopwatch.GetTimestamp();
		}
	}

	public void End(object stage)
	{
		long now = Stopwatch.GetTimestamp();
		lock (_starts)
		{
			if (_starts.Remove(stage, out long start))
			{
				_elapsed[stage] = now - start;
			}
		}
	}

	public double this[object stage]
	{
		get
		{
			lock (_starts)
			{
				return _elapsed.TryGetValue(stage, out long ticks) ? (double)ticks / Stopwatch.Frequency : 0.0;
			}
		}
	}
}
