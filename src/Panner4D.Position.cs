using Elements.Core;

namespace FenrefenEngine;

public partial class Panner4D
{
	/// <summary>
	/// The animated position plus the offset. Setting it changes only the offset, as in Panner1D.
	/// </summary>
	public float4 Position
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

	public float4 UnwrappedPosition => _speed.Value * (float)Time.WorldTime + _preOffset.Value;

	/// <summary>
	/// Each axis wraps, or ping-pongs, by its own repeat length, as Panner1D does for its one axis.
	/// </summary>
	public float4 RawPosition
	{
		get
		{
			float4 u = UnwrappedPosition;
			float4 r = Repeat;
			return new float4(Wrap(u.x, r.x), Wrap(u.y, r.y), Wrap(u.z, r.z), Wrap(u.w, r.w));
		}
	}

	private float Wrap(float value, float repeat)
	{
		float result = PingPong.Value ? MathX.PingPong(value, repeat) : (value % repeat);
		return MathX.Mask(result, repeat != 0f);
	}
}
