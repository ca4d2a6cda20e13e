/*
 * Data-model enum of three winding options: Default, which is zero, Invert and AutoFix.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum Winding
	{
		Default,
		Invert,
		AutoFix
	}
}
