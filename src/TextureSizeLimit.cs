/*
 * Data-model enum of eight limits, from Unlimited at zero through Tex128 at seven.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum TextureSizeLimit
	{
		Unlimited,
		Tex8K,
		Tex4K,
		Tex2K,
		Tex1K,
		Tex512,
		Tex256,
		Tex128
	}
}
