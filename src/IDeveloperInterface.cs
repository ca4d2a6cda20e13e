namespace FenrefenEngine;

/// <summary>
/// Marks the components of developer tools (inspectors, wizards): their slots count as developer
/// content, which touch permissions can block.
/// </summary>
public interface IDeveloperInterface : IComponent
{
}
