namespace FenrefenEngine;

public abstract partial class Worker
{
	/// <summary>
	/// The physics of the worker's world.
	/// </summary>
	public PhysicsManager Physics => World.Physics;
}
