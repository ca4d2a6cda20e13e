using Elements.Data;

namespace FenrefenEngine.PhotonDust
{
	// For backwards compatibility with renamed live data model types, assets and prototype inheritance all internal type references need to be preserved.
	// Note that the FenrefenEngine namespace is preserved, even though we moved the type to a different namespace.
	[DataModelType]
    [OldTypeName("FenrefenEngine.ParticleAnimationType")]
	public enum LegacyParticleAnimationType
    {
        /// <summary>
        /// WholeSheet is 0 and SingleRow is 1. Values follow declaration order, so reordering
        /// changes what existing numbers mean.
        /// </summary>
        WholeSheet,

        SingleRow
    }
}
