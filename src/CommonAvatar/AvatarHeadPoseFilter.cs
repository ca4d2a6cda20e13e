/*
 * Delegate whose ref parameters let a handler change the given position and rotation in place.
 */
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine.CommonAvatar
{
	[DataModelType]
	public delegate void AvatarHeadPoseFilter(ref float3 position, ref floatQ rotation);
}
