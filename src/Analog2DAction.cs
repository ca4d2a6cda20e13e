/*
 * Exposes one Analog2D source as a named input action whose current value is that source's float2.
 * An implicit conversion lets the action be used directly as a float2.
 */
using Elements.Core;

namespace FenrefenEngine;

public partial class Analog2DAction : InputAction<float2>
{
	public override float2 CurrentValue => Value.Value;

	private float _maxMagnitude;
	public readonly Analog2D Value = new Analog2D();
	public Analog2DAction(string name) : base(name) {}

	public void AddBinding(Analog2D analog2D)
	{
		// The source is bound through an input node, and its own device becomes the binding's
		// implicit device.
		AddBinding(InputNode.Analog2D(analog2D), analog2D.Device);
	}

	public override void BeginEvaluation()
	{
		base.BeginEvaluation();
		// Runs the base class's begin step first, then resets _maxMagnitude to zero.
		_maxMagnitude = 0;
	}

	public static implicit operator float2(Analog2DAction action) => action.CurrentValue;

	public override string ToString()
	{
		return $"{Name}: {Value.Value:F2}";
	}
}
