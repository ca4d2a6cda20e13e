using Elements.Core;

namespace FenrefenEngine.CommonAvatar;

public partial class EyeRotationDriver
{
	public partial class Eye
	{
		/// <summary>
		/// Takes the eye's forward and up (in the root's space) from the avatar's: the forward and
		/// up of the driver's slot.
		/// </summary>
		public void SetupFromRoot()
		{
			Slot root = Root.Target;
			Slot avatar = this.FindNearestParent<EyeRotationDriver>()?.Slot;
			if (root == null || avatar == null)
			{
				return;
			}
			ForwardDirection.Value = root.GlobalDirectionToLocal(avatar.Forward).Normalized;
			Up.Value = root.GlobalDirectionToLocal(avatar.Up).Normalized;
		}
	}

	/// <summary>
	/// Each update every valid eye turns from its root's rest gaze toward its target point, by at
	/// most MaxSwing degrees; the turn is scaled by EyeMotionScale and shaped by EyeMotionExp
	/// before the limit.
	/// </summary>
	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		EyeManager manager = EyeManager.Target;
		if (manager == null)
		{
			return;
		}
		foreach (Eye eye in Eyes)
		{
			if (!eye.IsValidEye || !eye.Rotation.IsLinkValid)
			{
				continue;
			}
			Slot root = eye.Root.Target;
			Slot bone = eye.Rotation.Target.FindNearestParent<Slot>();
			float3 target = manager.Slot.LocalPointToGlobal(GetTargetPoint(eye.Side.Value));
			eye.globalForward = root.LocalDirectionToGlobal(eye.ForwardDirection.Value).Normalized;
			eye.globalUp = root.LocalDirectionToGlobal(eye.Up.Value).Normalized;
			eye.globalDir = (target - root.GlobalPosition).Normalized;
			eye.baseAngle = MathX.Angle(in eye.globalForward, in eye.globalDir);
			float swing = MathX.Max(0f, MaxSwing.Value);
			float scaled = MathX.Pow(MathX.Clamp01(eye.baseAngle * EyeMotionScale.Value / MathX.Max(swing, 0.001f)), MathX.Max(EyeMotionExp.Value, 0.01f));
			eye.angle = scaled * swing;
			floatQ turn = floatQ.FromToRotation(eye.globalForward, eye.globalDir);
			if (eye.baseAngle > 0.0001f)
			{
				floatQ identity = floatQ.Identity;
				turn = MathX.Slerp(in identity, in turn, eye.angle / eye.baseAngle);
			}
			floatQ rotation = turn * root.GlobalRotation;
			eye.Rotation.Target.Value = (bone?.Parent != null) ? bone.Parent.GlobalRotationToLocal(rotation) : rotation;
		}
	}
}
