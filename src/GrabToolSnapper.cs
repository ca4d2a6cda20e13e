using Elements.Data;
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Interaction")]
[OldTypeName("FenrefenEngine.GrabTooltipSnapper", null)]
public class GrabToolSnapper : Component, IGrabEventReceiver
{
    /// <summary>
    /// Snap offset; OnReleased does nothing here.
    /// </summary>
    public readonly Sync<float3> Offset;

    public void OnReleased(IGrabbable grabbable)
    {
    }
}
