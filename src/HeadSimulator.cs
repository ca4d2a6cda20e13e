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
