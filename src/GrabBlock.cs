/*
 * A marker component with no members, limited to one per slot.
 */
using Elements.Data;
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Tagging")]
[SingleInstancePerSlot]
public class GrabBlock : Component, IGrabBlock
{
}
