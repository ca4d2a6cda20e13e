/*
 * Holds one float controller reading together with its last change and its change per unit of
 * deltaTime, each stored in a RefVal that other code can bind to; UpdateValue refreshes all three
 * together.
 */
using Elements.Core;

namespace FenrefenEngine;

public class Analog : ControllerProperty
{
	public float Value
	{
		get
		{
			return (float)ValueRef;
		}
		private set
		{
			ValueRef.Value = value;
		}
	}

	public float Delta
	{
		get
		{
			return (float)DeltaRef;
		}
		private set
		{
			DeltaRef.Value = value;
		}
	}

	public float Velocity
	{
		get
		{
			return (float)VelocityRef;
		}
		private set
		{
			VelocityRef.Value = value;
		}
	}

	public RefVal<float> ValueRef { get; private set; }

	public RefVal<float> DeltaRef { get; private set; }

	public RefVal<float> VelocityRef { get; private set; }

	public Analog()
	{
		ValueRef = new RefVal<float>();
		DeltaRef = new RefVal<float>();
		VelocityRef = new RefVal<float>();
	}

	public void UpdateValue(float newValue, float deltaTime)
	{
		// Delta must be taken before Value is overwritten; e.g. Value 0.2, newValue 0.5 and
		// deltaTime 0.1 give Delta 0.3 and Velocity 3, while a deltaTime of zero yields infinity
		// or NaN.
		Delta = newValue - Value;
		Value = newValue;
		Velocity = Delta / deltaTime;
	}

	public static implicit operator float(Analog analog)
	{
		return analog.Value;
	}

	public override string ToString()
	{
		return $"{Value} (Delta: {Delta}, Velocity: {Velocity})";
	}
}
