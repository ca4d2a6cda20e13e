/*
 * Exposes one Analog3D source as a named input action whose current value is that source's float3.
 * An implicit conversion lets the action be used directly as a float3.
 */
using Elements.Core;

namespace FenrefenEngine;

public partial class Analog3DAction : InputAction<float3>
{
	public override float3 CurrentValue => Value.Value;

	private float _maxMagnitude;
	public readonly Analog3D Value = new Analog3D();
	public Analog3DAction(string name) : base(name) {}

	public void AddBinding(Analog3D analog3D)
	{
		// The source is bound through an input node, and its own device becomes the binding's
		// implicit device.
		AddBinding(InputNode.Analog3D(analog3D), analog3D.Device);
	}

	public override void BeginEvaluation()
	{
		base.BeginEvaluation();
		// Runs the base class's begin step first, then resets _maxMagnitude to zero.
		_maxMagnitude = 0;
	}

	public static implicit operator float3(Analog3DAction action) => action.CurrentValue;

	public override string ToString()
	{
		return $"{Name}: {Value.Value:F2}";
	}
}
