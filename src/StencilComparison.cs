/*
 * Data-model enum of nine stencil comparisons; Disabled is zero, so it is the default.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum StencilComparison
	{
		Disabled,
		Never,
		Less,
		Equal,
		LessOrEqual,
		Greater,
		NotEqual,
		GreaterOrEqual,
		Always
	}
}
