/*
 * Data-model delegate returning a touchable and, through out parameters, points, a direction and a
 * touch flag.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public delegate ITouchable TouchableGetter(RelayTouchSource source, out float3 point, out float3 direction, out float3 directPoint, out bool touch);
}
