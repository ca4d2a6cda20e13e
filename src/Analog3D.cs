/*
 * Holds a float3 controller reading with its delta and velocity, each exposed both as a plain
 * value and as a bindable RefVal whose setter stays private to this class.
 */
using Elements.Core;

namespace FenrefenEngine;

public partial class Analog3D : ControllerProperty
{
	public float3 Value
	{
		get
		{
			return (float3)ValueRef;
		}
		private set
		{
			ValueRef.Value = value;
		}
	}

	public float3 Delta
	{
		get
		{
			return (float3)DeltaRef;
		}
		private set
		{
			DeltaRef.Value = value;
		}
	}

	public float3 Velocity
	{
		get
		{
			return (float3)VelocityRef;
		}
		private set
		{
			VelocityRef.Value = value;
		}
	}

	public RefVal<float3> ValueRef { get; private set; }

	public RefVal<float3> DeltaRef { get; private set; }

	public RefVal<float3> VelocityRef { get; private set; }

	/// <summary>
	/// The RefVals exist from construction on, so reading Value, Delta or Velocity never meets a
	/// null reference.
	/// </summary>
	public Analog3D()
	{
		ValueRef = new RefVal<float3>();
		DeltaRef = new RefVal<float3>();
		VelocityRef = new RefVal<float3>();
	}

	/// <summary>
	/// Only Value is returned; Delta and Velocity are dropped.
	/// </summary>
	public static implicit operator float3(Analog3D analog3D)
	{
		return analog3D.Value;
	}

	public override string ToString()
	{
		return $"{Value} (Delta: {Delta}, Velocity: {Velocity})";
	}
}
