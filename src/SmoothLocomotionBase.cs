/*
 * Base for smooth locomotion modules that owns a normal and a three-axis input group and serves
 * Jump and Move from whichever ThreeAxisActive picks. ActivateModule creates and registers both
 * groups inactive, and DeactivateModule unregisters them. Before each input update only the picked
 * group is enabled, and only while SetInputsActive last received true.
 */
namespace FenrefenEngine;

public abstract class SmoothLocomotionBase : LocomotionModule, IInputUpdateReceiver
{
	private SmoothLocomotionInputs _normalInput;

	private SmoothThreeAxisLocomotionInputs _threeAxisInput;

	private bool _active;

	protected SmoothLocomotionInputs NormalInput => _normalInput;

	protected SmoothThreeAxisLocomotionInputs ThreeAxisInput => _threeAxisInput;

	protected abstract bool ThreeAxisActive { get; }

	protected DigitalAction Jump
	{
		get
		{
			if (!ThreeAxisActive)
			{
				return NormalInput.Jump;
			}
			return ThreeAxisInput.Jump;
		}
	}

	protected Analog3DAction Move
	{
		get
		{
			if (!ThreeAxisActive)
			{
				return NormalInput.Move;
			}
			return ThreeAxisInput.Move;
		}
	}

	public override void ActivateModule(LocomotionController controller, ILocomotionModule previousModule)
	{
		base.ActivateModule(controller, previousModule);
		_normalInput = new SmoothLocomotionInputs();
		_threeAxisInput = new SmoothThreeAxisLocomotionInputs();
		NormalInput.Active = false;
		ThreeAxisInput.Active = false;
		base.Input.RegisterInputGroup(NormalInput, this);
		base.Input.RegisterInputGroup(ThreeAxisInput, this);
	}

	public override void SetInputsActive(bool active)
	{
		// Only stored here; it takes effect at the next BeforeInputUpdate.
		_active = active;
	}

	public override void DeactivateModule()
	{
		base.DeactivateModule();
		base.Input.UnregisterInputGroup(ref _normalInput);
		base.Input.UnregisterInputGroup(ref _threeAxisInput);
	}

	public void BeforeInputUpdate()
	{
		// Recomputed every update, so a change of ThreeAxisActive switches groups without
		// re-registering.
		NormalInput.Active = !ThreeAxisActive && _active;
		ThreeAxisInput.Active = ThreeAxisActive && _active;
	}

	public void AfterInputUpdate()
	{
	}
}
