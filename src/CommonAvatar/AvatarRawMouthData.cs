namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Marks an avatar that carries its wearer's raw mouth data itself: the viseme drivers of such an
/// avatar get no mouth data source assigner when old data is upgraded.
/// </summary>
[Category(new[]
{
	"Users/Common Avatar System/Face"
})]
public class AvatarRawMouthData : Component
{
}
