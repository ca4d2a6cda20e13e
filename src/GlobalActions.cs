/*
 * Declares three digital actions in one input group, which ScreenModeController registers and
 * reads each input update for dash, mute and talk.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public class GlobalActions : UnilateralInputGroup
{
    public readonly DigitalAction ToggleDash;
    public readonly DigitalAction ToggleMute;
    public readonly DigitalAction ActivateTalk;

    public override string Key => "GlobalUserspace";
    public override string Name => "Global Userspace Actions";
    public override string Description => null;
}
