/*
 * Combines float input for one named action. Each Evaluate pass adds ExternalInput and every
 * active binding of the given priority into a running sum, and also tracks the largest single
 * magnitude seen. FinishEvaluation limits the sum to that magnitude and pushes it into the Analog
 * Value. Callers run BeginEvaluation, then Evaluate for each priority, then FinishEvaluation.
 */
using Elements.Core;

namespace FenrefenEngine;

public class AnalogAction : InputAction<float>
{
	public readonly Analog Value = new Analog();

	private float _maxMagnitude;

	public override float CurrentValue => Value.Value;

	public AnalogAction(string name)
		: base(name)
	{
	}

	public void AddBinding(Analog analog)
	{
		AddBinding(InputNode.Analog(analog), analog.Device);
	}

	public override void BeginEvaluation()
	{
		base.BeginEvaluation();
		// The peak must start at zero each pass, or the clamp in FinishEvaluation would use an
		// earlier frame's peak.
		_maxMagnitude = 0f;
	}

	public override void Evaluate(InputGroup group, int priority, float deltaTime)
	{
		if (!group.Active || !Active)
		{
			return;
		}
		// ExternalInput is consumed by the first Evaluate call of a pass that gets past the active
		// checks, so it counts once even though Evaluate runs per priority.
		if (ExternalInput.HasValue)
		{
			_hasValue = true;
			_intermediateResult += ExternalInput.Value;
			_maxMagnitude = MathX.Max(_maxMagnitude, MathX.Abs(ExternalInput.Value));
			ExternalInput = null;
		}
		// Only bindings of the current priority are read, and a binding whose implicit device
		// exists but is inactive is skipped.
		foreach (InputBinding<float> binding in _bindings)
		{
			if (binding.Priority != priority)
			{
				continue;
			}
			IInputDevice implicitDevice = binding.ImplicitDevice;
			if (implicitDevice == null || implicitDevice.IsDeviceActive)
			{
				InputEvaluationContext context = new InputEvaluationContext(group, binding, this, true, true);
				float? inputEvaluateResult = binding.Node.Evaluate(in context);
				if (inputEvaluateResult.HasValue)
				{
					_hasValue = true;
					_intermediateResult += inputEvaluateResult.Value;
					_maxMagnitude = MathX.Max(_maxMagnitude, MathX.Abs(inputEvaluateResult.Value));
				}
			}
		}
	}

	public override void FinishEvaluation(float deltaTime)
	{
		float magnitude = MathX.Abs(_intermediateResult);
		// Limits the sum to the largest single contribution. For example, 0.8 and 0.6 sum to 1.4
		// and scale by 0.8/1.4 back to 0.8, while 0.8 and -0.6 give 0.2, which is left as is. A
		// zero sum never divides, since 0 is not above any non-negative peak.
		if (magnitude > _maxMagnitude)
		{
			_intermediateResult *= _maxMagnitude / magnitude;
		}
		Value.UpdateValue(_intermediateResult, deltaTime);
	}

	public static implicit operator float(AnalogAction action)
	{
		return action.CurrentValue;
	}

	public override string ToString()
	{
		return $"{Name}: {Value.Value:F2}";
	}
}
