using System;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// Full body IK for a humanoid avatar: the head, hands, pelvis and feet reach for their targets and
/// the rest of the body follows. Solves every update when AutoUpdate is on, else when SolveIK is
/// called (the avatar component that drives it does so for the local user before input).
/// </summary>
[Category("Utility/Inverse Kinematics")]
public class VRIK : Component
{
	public readonly IKSolverVR Solver;

	public readonly Sync<bool> AutoUpdate;

	/// <summary>
	/// Called before each solve, to move the targets.
	/// </summary>
	public readonly SyncDelegate<Action> OnPreSolve;

	/// <summary>
	/// Called after each solve, to adjust the solved bones.
	/// </summary>
	public readonly SyncDelegate<Action> OnPostSolve;

	protected override void OnAwake()
	{
		base.OnAwake();
		AutoUpdate.Value = true;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (AutoUpdate.Value)
		{
			SolveIK();
		}
	}

	/// <summary>
	/// Solves once when the bone references are filled.
	/// </summary>
	public void SolveIK()
	{
		if (!Enabled || !Solver.BoneReferences.isFilled)
		{
			return;
		}
		OnPreSolve.Target?.Invoke();
		Solver.Update();
		OnPostSolve.Target?.Invoke();
	}

	/// <summary>
	/// Puts every bone back in the pose it had when the solver started (its bind pose).
	/// </summary>
	public void ResetTransforms()
	{
		Solver.FixAllTransforms();
	}
}
