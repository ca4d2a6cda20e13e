/*
 * Empty component in the Transform/Tagging category with no data or behavior.
 */
namespace FenrefenEngine.CommonAvatar;

[Category("Transform/Tagging")]
public class AvatarEquipBlock : Component
{
}
