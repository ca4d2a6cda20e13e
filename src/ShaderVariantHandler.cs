/*
 * Delegate receiving a metadata shader, a variant index and the variant shader.
 */
namespace FenrefenEngine
{
	public delegate void ShaderVariantHandler(Shader metadata, uint variantIndex, Shader variant);
}
