/*
 * Data-model enum of three texture modes; DirectColor is zero, so it is the default.
 */
using Elements.Assets;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum UnlitTextureMode
	{
		DirectColor,
		NormalMap,
		LerpColor
	}
}
