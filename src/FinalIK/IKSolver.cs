using Elements.Core;

namespace FenrefenEngine.FinalIK;

/// <summary>
/// The base of the IK solvers: the weight, the space the solve runs in, and the lifecycle the
/// solver's component drives. The first update initiates the solver (reads the skeleton and stores
/// the bones' default local pose); every update after that solves.
/// </summary>
public abstract class IKSolver : SyncObject
{
	/// <summary>
	/// How much of the solved pose is applied to the bones; nothing is solved at zero.
	/// </summary>
	[Range(0f, 1f)]
	[DefaultValue(1f)]
	public readonly Sync<float> IKPositionWeight;

	/// <summary>
	/// The space the solver works in; the world's root when not set.
	/// </summary>
	public readonly SyncRef<Slot> SimulationSpace;

	/// <summary>
	/// The space the IK targets are given in; the simulation space when not set.
	/// </summary>
	public readonly SyncRef<Slot> OffsetSpace;

	public bool Initiated { get; private set; }

	public Slot GetSimulationSpace()
	{
		return SimulationSpace.Target ?? World.RootSlot;
	}

	public Slot GetOffsetSpace()
	{
		return OffsetSpace.Target ?? GetSimulationSpace();
	}

	/// <summary>
	/// Reads the skeleton and stores its default local pose, so the bones can be put back in it.
	/// </summary>
	public void Initiate()
	{
		OnInitiate();
		StoreDefaultLocalState();
		Initiated = true;
	}

	/// <summary>
	/// Solves once, initiating the solver first when it isn't yet.
	/// </summary>
	public void Update()
	{
		if (!Initiated)
		{
			Initiate();
		}
		OnUpdate();
	}

	protected abstract void OnInitiate();

	protected abstract void OnUpdate();

	/// <summary>
	/// Stores the local pose of every bone the solver moves.
	/// </summary>
	public abstract void StoreDefaultLocalState();

	/// <summary>
	/// Puts the bones back in their stored pose, when the solver is initiated.
	/// </summary>
	public abstract void FixTransforms();

	/// <summary>
	/// Puts the bones back in their stored pose.
	/// </summary>
	public abstract void FixAllTransforms();
}
