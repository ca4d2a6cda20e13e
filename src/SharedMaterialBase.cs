/*
 * Shared base for Material and MaterialPropertyBlock, adding nothing to DynamicRendererAsset.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class SharedMaterialBase<A> : DynamicRendererAsset<A> where A : SharedMaterialBase<A>
{
 
}
