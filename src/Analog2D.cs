/*
 * Holds a float2 controller reading with its delta and velocity, each kept in a RefVal that
 * callers can bind to while only this class may write through the private setters.
 */
using Elements.Core;

namespace FenrefenEngine;

public partial class Analog2D : ControllerProperty
{
	public float2 Value
	{
		get
		{
			return (float2)ValueRef;
		}
		private set
		{
			ValueRef.Value = value;
		}
	}

	public float2 Delta
	{
		get
		{
			return (float2)DeltaRef;
		}
		private set
		{
			DeltaRef.Value = value;
		}
	}

	public float2 Velocity
	{
		get
		{
			return (float2)VelocityRef;
		}
		private set
		{
			VelocityRef.Value = value;
		}
	}

	public RefVal<float2> ValueRef { get; private set; }

	public RefVal<float2> DeltaRef { get; private set; }

	public RefVal<float2> VelocityRef { get; private set; }

	/// <summary>
	/// All three RefVals are created up front so the Ref properties are non-null as soon as the
	/// object exists.
	/// </summary>
	public Analog2D()
	{
		ValueRef = new RefVal<float2>();
		DeltaRef = new RefVal<float2>();
		VelocityRef = new RefVal<float2>();
	}

	/// <summary>
	/// Yields Value alone, so a null Analog2D throws here.
	/// </summary>
	public static implicit operator float2(Analog2D analog2D)
	{
		return analog2D.Value;
	}

	public override string ToString()
	{
		return $"{Value} (Delta: {Delta}, Velocity: {Velocity})";
	}
}
