/*
 * Data-model delegate returning a bool for a snapper and snap target pair.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public delegate bool SnapperFilter(Snapper snapper, SnapTarget snapTarget);
}
