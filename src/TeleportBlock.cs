/*
 * Marker component with no data or logic; its presence tags a slot.
 */
namespace FenrefenEngine;

[Category("Transform/Tagging")]
public class TeleportBlock : Component
{
}
