using Elements.Core;
using Elements.Data;
using FenrefenEngine;

namespace FenrefenEngine.PhotonDust
{
	/// <summary>
	/// Defines the surface facing directions of particles.
	/// </summary>
	// For backwards compatibility with renamed live data model types, assets and prototype inheritance all internal type references need to be preserved.
	// Note that the FenrefenEngine namespace is preserved, even though we moved the type to a different namespace.
	[DataModelType]
	[OldTypeName("FenrefenEngine.ParticleAlignment")]
	public enum LegacyParticleAlignment
	{
		/// <summary>
		/// Particles are aligned with facing the view of the receiving camera. Useful for billboarding.
		/// </summary>
		View,
		/// <summary>
		/// Particles are aligned with the world axes.
		/// </summary>
		World,
		/// <summary>
		/// Particles are aligned with the rotation of the emitter.
		/// </summary>
		Local,
		/// <summary>
		/// Particles are aligned with the face normal. For non-planar or non-quad meshes, this is the vector from the model's origin to the face.
		/// </summary>
		Facing,
		/// <summary>
		/// Particles are aligned with facing their direction of movement.
		/// </summary>
		Velocity
	}
}
