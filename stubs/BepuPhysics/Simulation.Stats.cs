// Stands in for the physics engine (BepuPhysics): the simulation's stages that the engine's debug
// view names, as keys of the profiler.
namespace BepuPhysics;

/// <summary>
/// Puts resting bodies to sleep. The stand-in sleeps each body alone, so each is its own island.
/// </summary>
public class IslandSleeper
{
	/// <summary>
	/// The islands (bodies) the last sleep pass put to sleep.
	/// </summary>
	public int LastIslandCount { get; internal set; }
}

public partial class Simulation
{
	public IslandSleeper Sleeper { get; } = new IslandSleeper();

	/// <summary>
	/// The stand-in has no layout optimizers, awakener or batch compressor; these only key their
	/// (never measured, so zero) profiler times.
	/// </summary>
	public object BodyLayoutOptimizer { get; } = new object();

	public object ConstraintLayoutOptimizer { get; } = new object();

	public object Awakener { get; } = new object();

	public object SolverBatchCompressor { get; } = new object();
}
