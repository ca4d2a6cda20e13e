/*
 * Pans a driven float over world time as speed times time plus PreOffset, wraps it by Repeat or
 * ping-pongs it, then adds Offset. Each common update writes Position into the target. Writes
 * arriving at the target are absorbed into Offset, so panning continues from the written value.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class Panner1D : Component
{
	protected readonly FieldDrive<float> _target;

	protected readonly Sync<float> _offset;

	protected readonly Sync<float> _preOffset;

	protected readonly Sync<float> _speed;

	protected readonly Sync<float> _repeat;

	public readonly Sync<bool> PingPong;

	public IField<float> Target
	{
		get
		{
			return _target.Target;
		}
		set
		{
			_target.Target = value;
			// Re-bases Offset so the target's current value becomes the current position, avoiding
			// a jump.
			Position = value.Value;
		}
	}

	public float Repeat
	{
		get
		{
			return _repeat.Value;
		}
		set
		{
			// A zero repeat would make the modulo NaN, so it becomes float.MaxValue, which in
			// practice means no wrapping.
			value = ((value == 0f) ? float.MaxValue : value);
			_repeat.Value = value;
		}
	}

	public float Offset
	{
		get
		{
			return _offset.Value;
		}
		set
		{
			_offset.Value = value;
		}
	}

	public float PreOffset
	{
		get
		{
			return _preOffset.Value;
		}
		set
		{
			_preOffset.Value = value;
		}
	}

	public float Position
	{
		get
		{
			return RawPosition + _offset.Value;
		}
		set
		{
			// Example: raw position 3 and requested 10 give an offset of 7.
			_offset.Value = value - RawPosition;
		}
	}

	public float UnwrappedPosition
	{
		get
		{
			return _speed.Value * (float)Time.WorldTime + _preOffset.Value;
		}
	}

	public float RawPosition
	{
		get
		{
			// The float % keeps the dividend's sign, so negative times give negative raw
			// positions; unwrapped 7 with repeat 5 gives 2.
			float result = ((!PingPong.Value) ? (UnwrappedPosition % Repeat) : MathX.PingPong(UnwrappedPosition, Repeat));
			return MathX.Mask(result, Repeat != 0f);
		}
	}

	public float Speed
	{
		get
		{
			return _speed.Value;
		}
		set
		{
			// The position is captured before the speed changes and then re-applied through
			// Offset, so a new speed does not make the output jump.
			float position = Position;
			_speed.Value = value;
			Position = position;
		}
	}

	protected override void OnAwake()
	{
		// Goes through the Repeat setter, so the zero-to-MaxValue rule applies to this value too.
		Repeat = Coder<float>.Identity;
		_target.SetupValueSetHook(OnFieldSet);
	}

	private void OnFieldSet(IField<float> field, float value)
	{
		Position = value;
		_target.Target.Value = value;
	}

	protected override void OnCommonUpdate()
	{
		if (_target.IsLinkValid)
		{
			_target.Target.Value = Position;
		}
	}

	protected override void OnDisabled()
	{
		if (_target.IsLinkValid)
		{
			// On disable, the target holds the offset alone, without the time-based part.
			_target.Target.Value = _offset.Value;
		}
	}
}
