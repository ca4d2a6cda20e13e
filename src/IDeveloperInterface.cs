namespace FenrefenEngine;

/// <summary>
/// Marks a component as developer tooling: its hierarchy is left out of reflection probe bakes and
/// its canvases take only the touches developer permissions allow.
/// </summary>
public interface IDeveloperInterface : IComponent
{
}
