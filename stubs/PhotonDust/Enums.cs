// Replacement for PhotonDust's option enums: emitter direction modes, force modes, follower distribution,
// trail inheritance and the other choices the engine's particle components pass to the simulation.
namespace PhotonDust;

/// <summary>
/// Where a sphere emitter points the particles it emits. A direction blends toward a random one by
/// RandomDirectionWeight.
/// </summary>
public enum SphereEmitterDirection
{
	/// <summary>Any direction.</summary>
	RANDOM_DIR,
	/// <summary>Away from the reference point, through the emission point.</summary>
	RADIAL_DIR,
	/// <summary>Toward the reference point.</summary>
	RADIAL_INVERSE_DIR,
	/// <summary>The emitter's ForcedDirection.</summary>
	ForcedDirection
}

/// <summary>
/// Where a cone emitter points the particles it emits.
/// </summary>
public enum ConeEmitterDirection
{
	/// <summary>The emitter's Direction, blended toward a random one by RandomDirectionWeight.</summary>
	LocalDirection,
	/// <summary>Any direction.</summary>
	RandomDirection
}

/// <summary>
/// How an emitter's direction, chosen in the emitter's own space, is carried into the particle space.
/// The emitter's DirectionPostTransform is applied afterwards in every mode.
/// </summary>
public enum DirectionTransformMode
{
	/// <summary>The direction is used as it is, not turned with the emitter.</summary>
	NoTransform,
	/// <summary>The direction is turned and scaled with the emitter, as a vector.</summary>
	ParticleSpaceVector,
	/// <summary>
	/// The direction leads from the emitter's reference point to the point one direction step from the
	/// emission point, both placed by the emitter's transform.
	/// </summary>
	ParticleSpacePoint,
	/// <summary>Older name of ParticleSpaceVector.</summary>
	DIRECTION = ParticleSpaceVector,
	/// <summary>Older name of NoTransform: only the post transform turns the direction.</summary>
	POST = NoTransform
}

/// <summary>
/// How a force field acts on particles.
/// </summary>
public enum ForceMode
{
	/// <summary>The field accelerates the particles: it adds to their velocity over time.</summary>
	Acceleration,
	/// <summary>The field moves the particles at its own speed, leaving their velocity alone.</summary>
	Velocity
}

/// <summary>
/// How a radial force reaches the particles.
/// </summary>
public enum RadialForceMode
{
	/// <summary>Along the line from the center, growing with the distance from it.</summary>
	DistanceFromCenter,
	/// <summary>Along the line from the center, the same at every distance.</summary>
	DirectionFromCenter,
	/// <summary>Along the line from the particle space's origin, the same at every distance.</summary>
	DirectionFromOrigin
}

/// <summary>
/// Which particles a follower module (trails, ribbons, lights) picks, given its ratio.
/// </summary>
public enum ParticleFollowerDistribution
{
	/// <summary>Each new particle is picked with the ratio as its chance.</summary>
	Random,
	/// <summary>Particles are picked at an even step: a ratio of 0.25 picks every fourth one.</summary>
	Loop
}

/// <summary>
/// How a trail takes a value (color or size) from its particle.
/// </summary>
public enum TrailParticleInheritance
{
	/// <summary>The trail keeps its own value.</summary>
	None,
	/// <summary>Each trail point keeps the particle's value from the time it was laid.</summary>
	PerPoint,
	/// <summary>The whole trail follows the particle's current value.</summary>
	Current
}

/// <summary>
/// How a particle's three sizes are brought down to one width.
/// </summary>
public enum UniformSizeMode
{
	X,
	Y,
	Z,
	Min,
	Max,
	Average,
	/// <summary>The particle's size as a whole: the mean of its three sizes.</summary>
	Particle = 15
}

/// <summary>
/// How a ribbon splitter cuts ribbons by the time their points were born.
/// </summary>
public enum TimeSplitMode
{
	/// <summary>A ribbon ends where two following points were born more than Interval apart.</summary>
	Gap,
	/// <summary>A ribbon holds the points born within one Interval long period.</summary>
	Period
}

/// <summary>
/// Which tiles of the sheet a texture sheet animation runs through.
/// </summary>
public enum TextureSheetAnimationType
{
	/// <summary>Every tile, row by row.</summary>
	WholeSheet,
	/// <summary>The tiles of one row.</summary>
	SingleRow
}

/// <summary>
/// How the system's scale multiplier acts on the sizes of its particles.
/// </summary>
public enum ScaleMultiplierMode
{
	/// <summary>Sizes are left as they are.</summary>
	None,
	/// <summary>Every rendered size is multiplied by the current multiplier.</summary>
	Multiply,
	/// <summary>A particle's base size is multiplied once, by the multiplier at its birth.</summary>
	MultiplyFromBase
}
