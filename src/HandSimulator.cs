/*
 * Component that holds a simulated hand position, rotation and interaction blend for one side. Its
 * awake step starts the rotation at identity.
 */
using Elements.Core;
using FenrefenEngine.FinalIK;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Controllers")]
public class HandSimulator : Component
{
	public const float MAX_HAND_DISTANCE = 0.66999996f;

	public const float TARGET_OFFSET = 0.02f;

	public readonly Sync<Chirality> Side;

	private float _interactionLerp;

	private float _interactionLerpVelocity;

	private float3 _lastInteractionPoint;

	private floatQ _lastInteractionRotation;

	public float3 HandPosition { get; private set; }

	public floatQ HandRotation { get; private set; }

	/// <summary>
	/// Read-only view of the private blend; only this class can change it.
	/// </summary>
	public float InteractionLerp => _interactionLerp;

	protected override void OnAwake()
	{
		base.OnAwake();
		HandRotation = floatQ.Identity;
	}

	public void ScreenActivated(ScreenController controller)
	{
	}
}
