using Elements.Data;

namespace FenrefenEngine.PhotonDust
{
	// For backwards compatibility with renamed live data model types, assets and prototype inheritance all internal type references need to be preserved.
	// Note that the FenrefenEngine namespace is preserved, even though we moved the type to a different namespace.
	[DataModelType]
    [OldTypeName("FenrefenEngine.ParticleTrailMode")]
	public enum LegacyParticleTrailMode
    {
        /// <summary>
        /// None is 0, PerParticle is 1 and Ribbon is 2. Reordering the members would change these
        /// implicit values.
        /// </summary>
        None,

        PerParticle,

        Ribbon
    }
}
