/*
 * Data-model enum of three levels, from None at zero through Full.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum RichPresenceLevel
	{
		None,
		Basic,
		Full
	}
}
