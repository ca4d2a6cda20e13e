using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Marker component with no members: its slot is the root of an object.
/// </summary>
[Category("Transform/Tagging")]
[SingleInstancePerSlot]
public class ObjectRoot : Component, IObjectRoot
{
}
