/*
 * Data-model delegate producing a World from a world link.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public delegate World WorldCreator(IWorldLink link);
}
