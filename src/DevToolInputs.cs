/*
 * Defines a sided input group of three digital actions, identified by the key "DevTool".
 */
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The side argument goes straight to the base constructor.
/// </summary>
public class DevToolInputs(Chirality side) : SidedInputGroup(side)
{
    public readonly DigitalAction Focus;
    public readonly DigitalAction Inspector;
    public readonly DigitalAction Create;

    public override string Key => "DevTool";
    public override string Name => "Developer Tool";
    public override string Description => null;
}
