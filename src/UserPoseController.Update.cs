using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public partial class UserPoseController
{
	/// <summary>
	/// Each update on the local user's own controller: the simulator runs over the user root's
	/// movement since the last update (or the override velocities), split into sub-steps, and the
	/// body nodes that no device tracks (their positioners are marked simulated) take the simulated
	/// feet and hands, and the head the screen's simulated head, looking the way the screen's view
	/// does. Tracked feet hold the simulated foot where the tracker puts it.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		UserRoot root = Slot.ActiveUserRoot;
		if (_simulator == null || root == null)
		{
			return;
		}
		float3 position = Slot.GlobalPosition;
		floatQ rotation = Slot.GlobalRotation;
		// The first update, or one after the root moved to another parent, starts from where the
		// root is now.
		if (_lastSpace != Slot.Parent)
		{
			_lastSpace = Slot.Parent;
			_lastUserRootPos = position;
			_lastUserRootRot = rotation;
		}
		float deltaTime = PauseLocomotionAnimation.Value ? 0f : Time.Delta * SimulationSpeedRatio.Value;
		float3 positionDelta = Slot.GlobalScaleToLocal(1f) * (_lastUserRootRot.Inverted * (position - _lastUserRootPos));
		floatQ rotationDelta = _lastUserRootRot.Inverted * rotation;
		_lastUserRootPos = position;
		_lastUserRootRot = rotation;
		if (OverrideLocomotionVelocity.Value.HasValue)
		{
			positionDelta = OverrideLocomotionVelocity.Value.Value * deltaTime;
		}
		if (OverrideLocomotionAngularVelocity.Value.HasValue)
		{
			rotationDelta = floatQ.AxisAngle(float3.Up, OverrideLocomotionAngularVelocity.Value.Value * deltaTime);
		}
		var positioners = root.GetRegisteredComponents((TrackedDevicePositioner p) => p.PoseFilter.Target == this);
		foreach (TrackedDevicePositioner positioner in positioners)
		{
			if (positioner.IsTracking.Value && GetSimulatedFoot(positioner.CorrespondingBodyNode.Value) is LocomotionFoot foot)
			{
				OverrideFootPose(foot, positioner.Slot.GlobalPosition, positioner.Slot.GlobalRotation);
			}
		}
		if (deltaTime > 0f)
		{
			int steps = MathX.Clamp(MathX.CeilToInt(deltaTime / MAX_SIMULATION_TIMESTEP), 1, MAX_SIMULATION_STEPS);
			floatQ stepRotation = MathX.Slerp(floatQ.Identity, rotationDelta, 1f / steps);
			LocomotionSimulator.MoveData data = new LocomotionSimulator.MoveData(positionDelta / steps, stepRotation, MathX.Min(deltaTime / steps, MAX_SIMULATION_TIMESTEP));
			for (int i = 0; i < steps; i++)
			{
				_simulator.Update(in data);
			}
		}
		foreach (TrackedDevicePositioner positioner in positioners)
		{
			if (!positioner.IsSimulated.Value)
			{
				continue;
			}
			BodyNode node = positioner.CorrespondingBodyNode.Value;
			if (GetSimulatedFoot(node) is LocomotionFoot foot)
			{
				positioner.Slot.GlobalPosition = Slot.LocalPointToGlobal(foot.Position);
				positioner.Slot.GlobalRotation = Slot.LocalRotationToGlobal(foot.Rotation);
			}
			else if (node == BodyNode.LeftHand || node == BodyNode.RightHand)
			{
				LocomotionHand hand = node == BodyNode.LeftHand ? _biped.hands.left : _biped.hands.right;
				positioner.Slot.GlobalPosition = Slot.LocalPointToGlobal(hand.Position);
				positioner.Slot.GlobalRotation = Slot.LocalRotationToGlobal(hand.Rotation);
			}
			else if (node == BodyNode.Head && ScreenController.Target?.Head.Target is HeadSimulator head)
			{
				positioner.Slot.GlobalPosition = Slot.LocalPointToGlobal(head.HeadPosition);
				positioner.Slot.GlobalRotation = Slot.LocalRotationToGlobal(ScreenController.Target.ActualHeadRotation);
			}
		}
	}

	private LocomotionFoot GetSimulatedFoot(BodyNode node)
	{
		return node switch
		{
			BodyNode.LeftFoot => _biped.feet.left,
			BodyNode.RightFoot => _biped.feet.right,
			_ => null,
		};
	}
}
