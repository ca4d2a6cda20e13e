/*
 * Data-model enum of eight stencil operations; Keep is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum StencilOperation
	{
		Keep,
		Zero,
		Replace,
		IncrementSaturate,
		DecrementSaturate,
		Invert,
		IncrementWrap,
		DecrementWrap
	}
}
