using Elements.Core;

namespace FenrefenEngine;

public partial class Analog2DAction
{
	/// <summary>
	/// As AnalogAction: binding values (and external input) add up, and the longest single value
	/// is kept as a cap on the sum's length.
	/// </summary>
	public override void Evaluate(InputGroup group, int priority, float deltaTime)
	{
		if (!group.Active || !Active)
		{
			return;
		}
		if (ExternalInput.HasValue)
		{
			_hasValue = true;
			_intermediateResult += ExternalInput.Value;
			_maxMagnitude = MathX.Max(_maxMagnitude, ExternalInput.Value.Magnitude);
			ExternalInput = null;
		}
		foreach (InputBinding<float2> binding in _bindings)
		{
			if (binding.Priority != priority)
			{
				continue;
			}
			IInputDevice implicitDevice = binding.ImplicitDevice;
			if (implicitDevice == null || implicitDevice.IsDeviceActive)
			{
				InputEvaluationContext context = new InputEvaluationContext(group, binding, this, true, true);
				float2? result = binding.Node.Evaluate(in context);
				if (result.HasValue)
				{
					_hasValue = true;
					_intermediateResult += result.Value;
					_maxMagnitude = MathX.Max(_maxMagnitude, result.Value.Magnitude);
				}
			}
		}
	}

	/// <summary>
	/// The sum is shortened to no more than the longest single input; with no inputs it is zero.
	/// </summary>
	public override void FinishEvaluation(float deltaTime)
	{
		float magnitude = _intermediateResult.Magnitude;
		if (magnitude > _maxMagnitude)
		{
			_intermediateResult *= _maxMagnitude / magnitude;
		}
		Value.UpdateValue(in _intermediateResult, deltaTime);
	}
}
