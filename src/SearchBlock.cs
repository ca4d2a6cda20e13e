using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Marker component with no members: searches that climb the hierarchy (for a grabbable, for an
/// interaction target) stop at its slot.
/// </summary>
[Category("Transform/Tagging")]
[SingleInstancePerSlot]
public class SearchBlock : Component
{
}
