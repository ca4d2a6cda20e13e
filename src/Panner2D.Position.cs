using Elements.Core;

namespace FenrefenEngine;

public partial class Panner2D
{
	/// <summary>
	/// The animated position plus the offset. Setting it changes only the offset, as in Panner1D.
	/// </summary>
	public float2 Position
	{
		get
		{
			return RawPosition + _offset.Value;
		}
		set
		{
			_offset.Value = value - RawPosition;
		}
	}

	public float2 UnwrappedPosition => _speed.Value * (float)Time.WorldTime + _preOffset.Value;

	/// <summary>
	/// Each axis wraps, or ping-pongs, by its own repeat length, as Panner1D does for its one axis.
	/// </summary>
	public float2 RawPosition
	{
		get
		{
			float2 u = UnwrappedPosition;
			float2 r = Repeat;
			return new float2(Wrap(u.x, r.x), Wrap(u.y, r.y));
		}
	}

	private float Wrap(float value, float repeat)
	{
		float result = PingPong.Value ? MathX.PingPong(value, repeat) : (value % repeat);
		return MathX.Mask(result, repeat != 0f);
	}
}
