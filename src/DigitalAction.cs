/*
 * Combines boolean input for one named action by OR-ing ExternalInput with each active binding of
 * the given priority. It then hands the combined state to the Digital Value, which backs the
 * Pressed, Held and Released views.
 */
namespace FenrefenEngine;

public class DigitalAction : InputAction<bool>
{
	public readonly Digital Value = new Digital();

	/// <summary>
	/// CurrentValue and the implicit bool conversion report pressed-or-held, not only the press
	/// itself.
	/// </summary>
	public override bool CurrentValue => Value.PressedOrHeld;

	public bool Pressed => Value.Pressed;

	public bool Held => Value.Held;

	public bool Released => Value.Released;

	public bool AnyState => Value.AnyState;

	public DigitalAction(string name)
		: base(name)
	{
	}

	public void AddBinding(Digital digital)
	{
		AddBinding(InputNode.Digital(digital), digital.Device);
	}

	public override void Evaluate(InputGroup group, int priority, float deltaTime)
	{
		if (!group.Active || !Active)
		{
			return;
		}
		if (ExternalInput.HasValue)
		{
			_hasValue = true;
			// With OR, any true source makes the action true, and a source reporting false never
			// cancels another.
			_intermediateResult |= ExternalInput.Value;
			ExternalInput = null;
		}
		// Bindings of other priorities are skipped, as are bindings whose implicit device exists
		// but is inactive.
		foreach (InputBinding<bool> binding in _bindings)
		{
			if (binding.Priority != priority)
			{
				continue;
			}
			IInputDevice implicitDevice = binding.ImplicitDevice;
			if (implicitDevice == null || implicitDevice.IsDeviceActive)
			{
				InputEvaluationContext context = new InputEvaluationContext(group, binding, this, true, true);
				bool? inputEvaluateResult = binding.Node.Evaluate(in context);
				if (inputEvaluateResult.HasValue)
				{
					_hasValue = true;
					_intermediateResult |= inputEvaluateResult.Value;
				}
			}
		}
	}

	public override void FinishEvaluation(float deltaTime)
	{
		// Runs even when no source reported a value; UpdateState then gets the false default set
		// in BeginEvaluation.
		Value.UpdateState(_intermediateResult);
	}

	public static implicit operator bool(DigitalAction action)
	{
		return action.CurrentValue;
	}

	public override string ToString()
	{
		return $"{Name}: {Held}";
	}
}
