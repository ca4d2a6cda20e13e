using System;

namespace FenrefenEngine;

public partial class MultiTapInput
{
	/// <summary>
	/// The source whose taps completed the count (non-toggle mode): the output stays true while
	/// it is held.
	/// </summary>
	private int _firedSource = -1;

	/// <summary>
	/// Counts presses of each source; a press more than Interval seconds after the previous one
	/// starts the count again. When a source reaches TapCount the node fires: in toggle mode its
	/// state flips, otherwise it is true while that last press is held. A null source value
	/// releases the source (resetting its count) unless IgnoreNull is set, which skips it.
	/// </summary>
	public bool? Evaluate(in InputEvaluationContext context)
	{
		DateTime now = DateTime.UtcNow;
		bool anyValue = false;
		bool fired = false;
		for (int i = 0; i < Sources.Count; i++)
		{
			while (_tapCount.Count <= i)
			{
				_tapCount.Add(0);
				_lastValues.Add(false);
				_detectionStartTime.Add(now);
			}
			bool? value = Sources[i]?.Evaluate(in context);
			if (!value.HasValue)
			{
				if (!IgnoreNull)
				{
					_lastValues[i] = false;
					_tapCount[i] = 0;
					if (_firedSource == i)
					{
						_firedSource = -1;
					}
				}
				continue;
			}
			anyValue = true;
			if (value.Value && !_lastValues[i])
			{
				if (_tapCount[i] > 0 && (now - _detectionStartTime[i]).TotalSeconds <= Interval)
				{
					_tapCount[i]++;
				}
				else
				{
					_tapCount[i] = 1;
				}
				_detectionStartTime[i] = now;
				if (_tapCount[i] >= TapCount)
				{
					_tapCount[i] = 0;
					fired = true;
					_firedSource = i;
				}
			}
			else if (!value.Value && _firedSource == i)
			{
				_firedSource = -1;
			}
			_lastValues[i] = value.Value;
		}
		if (Toggle)
		{
			if (fired)
			{
				_active = !_active;
			}
		}
		else
		{
			_active = _firedSource >= 0;
		}
		if (!anyValue && !_active)
		{
			return null;
		}
		return _active;
	}
}
