namespace FenrefenEngine;

public partial class World
{
	private PhysicsManager physics;

	/// <summary>
	/// The world's physics: colliders, characters, ray casts and sweeps (made on first use).
	/// </summary>
	public PhysicsManager Physics => physics ??= new PhysicsManager(this);
}
