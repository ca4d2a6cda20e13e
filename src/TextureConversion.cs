/*
 * Data-model enum of four conversions; Auto is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum TextureConversion
	{
        Auto,
        PNG,
        WEBP,
        JPEG
	}
}
