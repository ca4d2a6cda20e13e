using System.Runtime.CompilerServices;
using Elements.Core;
using FenrefenEngine.FinalIK;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Controllers")]
public class HeadSimulator : Component
{
	/// <summary>
	/// Height smoothing time and speed cap; both are 100.
	/// </summary>
	private const float HEIGHT_SMOOTH_TIME = 100f;

	private const float HEIGHT_MAX_SPEED = 100f;

	private HeadInputs _inputs;

	private float3 _rootOffset;

	private float _lastHeight;

	private float _heightVelocity;

	public float3 HeadPosition { get; private set; }

	public floatQ HeadRotation { get; private set; }

	public float3 NeckPosition { get; private set; }

	public float CrouchLerp { get; private set; }

	protected override void OnAwake()
	{
		base.OnAwake();
		// Starts at identity so the head rotation is valid before the first update.
		HeadRotation = floatQ.Identity;
	}

	/// <summary>
	/// While the screen is active, holds a standing head (at the user's eye height, from their
	/// height setting or 1.75 m) over where the head was when the screen took over, lowered toward
	/// half that height by the crouch input; height changes are smoothed. The neck is 0.1 m below.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (_inputs == null)
		{
			return;
		}
		CrouchLerp = MathX.Clamp01(_inputs.Crouch.CurrentValue);
		float userHeight = base.InputInterface.UserHeight;
		float eyeHeight = (userHeight > 0.8f ? userHeight : 1.75f) - 0.1f;
		float target = MathX.Lerp(eyeHeight, eyeHeight * 0.5f, CrouchLerp);
		_lastHeight = _lastHeight <= 0f ? target : MathX.SmoothDamp(_lastHeight, target, ref _heightVelocity, 1f / HEIGHT_SMOOTH_TIME, HEIGHT_MAX_SPEED, base.Time.Delta);
		HeadPosition = _rootOffset + new float3(0f, _lastHeight, 0f);
		NeckPosition = HeadPosition - new float3(0f, 0.1f, 0f);
	}

	public void ScreenActivated(ScreenController controller)
	{
		// Keeps only the horizontal part of the head position; height is handled apart.
		_rootOffset = controller.ActualHeadPosition.x_z;
		_inputs = new HeadInputs();
		// A new input group is made per activation and must be unregistered on deactivation.
		base.Input.RegisterInputGroup(_inputs, this);
	}

	public void ScreenDeactivated(ScreenController controller)
	{
		// Takes the field by ref so the stored group can be cleared on unregistering.
		base.Input.UnregisterInputGroup(ref _inputs);
	}
}
