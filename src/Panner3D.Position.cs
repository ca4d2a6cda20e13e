using Elements.Core;

namespace FenrefenEngine;

public partial class Panner3D
{
	/// <summary>
	/// The animated position plus the offset. Setting it changes only the offset, as in Panner1D.
	/// </summary>
	public float3 Position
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

	public float3 UnwrappedPosition => _speed.Value * (float)Time.WorldTime + _preOffset.Value;

	/// <summary>
	/// Each axis wraps, or ping-pongs, by its own repeat length, as Panner1D does for its one axis.
	/// </summary>
	public float3 RawPosition
	{
		get
		{
			float3 u = UnwrappedPosition;
			float3 r = Repeat;
			return new float3(Wrap(u.x, r.x), Wrap(u.y, r.y), Wrap(u.z, r.z));
		}
	}

	private float Wrap(float value, float repeat)
	{
		float result = PingPong.Value ? MathX.PingPong(value, repeat) : (value % repeat);
		return MathX.Mask(result, repeat != 0f);
	}
}
