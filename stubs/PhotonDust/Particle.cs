// Replacement for PhotonDust's particle record: the state the simulation keeps for one particle.
using Elements.Core;

namespace PhotonDust;

/// <summary>
/// One live particle. Position, velocity, rotation and angular velocity are integrated from step to
/// step; Size, Color, RenderRotation, Pivot and Frame are worked out again every step from the start
/// values by the appearance modules.
/// </summary>
internal struct Particle
{
	/// <summary>Grows by one for each particle a system emits, so followers can find it again.</summary>
	public uint id;

	public double birthTime;

	public float age;

	public float lifetime;

	/// <summary>A value in 0..1 drawn at birth, for modules that need a steady per-particle random.</summary>
	public float random;

	public float3 position;

	public float3 velocity;

	public floatQ rotation;

	/// <summary>Radians per second around each axis; z turns a billboard in its plane.</summary>
	public float3 angularVelocity;

	public float3 startSize;

	public color startColor;

	public float3 size;

	public color color;

	public floatQ renderRotation;

	public float3 pivot;

	public ushort frame;

	public float trailLifetime;

	public float trailWidth;

	public color trailColor;

	public float ribbonWidth;

	public color ribbonColor;

	public float followerWidth;

	public color followerColor;

	public float NormalizedAge => lifetime > 0f ? MathX.Clamp01(age / lifetime) : 1f;

	public float Speed => velocity.Magnitude;
}
