/*
 * User root component holding a synced reference to a finger pose source.
 */
namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System/Fingers")]
public class AvatarFingerPoseInfo : UserRootComponent
{
	public readonly SyncRef<IFingerPoseSourceComponent> FingerPoseSource;
}
