/*
 * Data-model enum choosing Front, which is zero and the default, or Back.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum TorsoSide
	{
		Front,
		Back
	}
}
