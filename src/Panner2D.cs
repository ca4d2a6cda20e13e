/*
 * Two-axis form of the time-driven panner: Position comes from speed, world time, PreOffset,
 * per-axis wrapping and Offset. It is written to the driven float2 on every common update. Writes
 * to the target are folded into Offset, and disabling leaves the target at the offset.
 */
using Elements.Core;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public partial class Panner2D : Component
{
	protected readonly FieldDrive<float2> _target;

	protected readonly Sync<float2> _offset;

	protected readonly Sync<float2> _preOffset;

	protected readonly Sync<float2> _speed;

	protected readonly Sync<float2> _repeat;

	public readonly Sync<bool> PingPong;

	public IField<float2> Target
	{
		get
		{
			return _target.Target;
		}
		set
		{
			_target.Target = value;
			// Assigning a target first re-bases Offset on the target's current value.
			Position = value.Value;
		}
	}

	public float2 Repeat
	{
		get
		{
			return _repeat.Value;
		}
		set
		{
			// Each axis is checked separately, so a zero on one axis disables wrapping only on
			// that axis.
			value = new float2((value.x == 0f) ? float.MaxValue : value.x, (value.y == 0f) ? float.MaxValue : value.y);
			_repeat.Value = value;
		}
	}

	public float2 Offset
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

	public float2 PreOffset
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

	public float2 Speed
	{
		get
		{
			return _speed.Value;
		}
		set
		{
			// Keeping the old position across the speed change stops the output from jumping.
			float2 position = Position;
			_speed.Value = value;
			Position = position;
		}
	}

	protected override void OnAwake()
	{
		Repeat = Coder<float2>.Identity;
		_target.SetupValueSetHook(OnFieldSet);
	}

	private void OnFieldSet(IField<float2> field, float2 value)
	{
		// Position is updated first, turning the written value into a new Offset, and then the
		// value is stored in the target.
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
			// Disabling resets the target to the plain offset, dropping the time-based motion.
			_target.Target.Value = _offset.Value;
		}
	}

}
