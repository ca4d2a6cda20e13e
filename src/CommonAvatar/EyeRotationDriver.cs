/*
 * Configures eye rotation for a face with an EyeManager reference, a motion scale and exponent, a
 * maximum swing that defaults to 15, and a list of eyes. The type version is 1, and loading
 * version 0 data schedules a one-time pass that assigns left and right sides in old two-eye
 * setups.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Face")]
public partial class EyeRotationDriver : Component
{
    public readonly SyncRef<EyeManager> EyeManager;

    public readonly Sync<float> EyeMotionScale;

    public readonly Sync<float> EyeMotionExp;

    public readonly Sync<float> MaxSwing;

    public readonly SyncList<Eye> Eyes;

    public override int Version => 1;

    protected override void OnAwake()
	{
		base.OnAwake();
		MaxSwing.Value = 15f;
		EyeMotionScale.Value = 1f;
		EyeMotionExp.Value = 1f;
	}

    /// <summary>
    /// Requires an EyeManager target; any side other than Left, Right or Combined throws.
    /// </summary>
    private float3 GetTargetPoint(EyeSide side)
	{
		switch (side)
		{
		case EyeSide.Left:
			return EyeManager.Target.LeftEyeTargetPoint.Value;
		case EyeSide.Right:
			return EyeManager.Target.RightEyeTargetPoint.Value;
		case EyeSide.Combined:
			return EyeManager.Target.TargetPoint.Value;
		default:
			throw new ArgumentException("side");
		}
	}

    protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		if (control.GetTypeVersion<EyeRotationDriver>() != 0)
		{
			return;
		}
		RunSynchronously(delegate
		{
			// Runs only when there is a manager and exactly two eyes, both still marked Left and
			// both driving a rotation.
			if (EyeManager.Target != null && Eyes.Count == 2 && !Eyes.Any((Eye eye) => eye.Side.Value != EyeSide.Left || eye.Rotation.Target == null))
			{
				UniLog.Log("Auto classifying eyes from old version");
				Slot firstEye = Eyes[0].Rotation.Target.FindNearestParent<Slot>(null);
				Slot secondEye = Eyes[1].Rotation.Target.FindNearestParent<Slot>(null);
				Slot slot = EyeManager.Target.Slot;
				float3 globalPosition = firstEye.GlobalPosition;
				float3 rhs = slot.GlobalPointToLocal(in globalPosition);
				Slot eyeManagerSlot = EyeManager.Target.Slot;
				globalPosition = secondEye.GlobalPosition;
				float3 lhs = eyeManagerSlot.GlobalPointToLocal(in globalPosition);
				// Sides follow x in the manager's local space: with the first eye at x -0.03 and
				// the second at 0.03, the first becomes Left.
				if (rhs.x < lhs.x)
				{
					Eyes[0].Side.Value = EyeSide.Left;
					Eyes[1].Side.Value = EyeSide.Right;
				}
				else
				{
					Eyes[0].Side.Value = EyeSide.Right;
					Eyes[1].Side.Value = EyeSide.Left;
				}
			}
		});
	}
}
