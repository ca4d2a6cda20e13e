/*
 * Hidden camera settings panel that adds nothing to its base panel.
 */
namespace FenrefenEngine;

[Category("Hidden")]
public class InteractiveCameraControlSettings : LegacyCanvasPanel
{
}
