/*
 * An empty component in the Debug category, with no fields or behaviour.
 */
namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugWorld : Component
{
}
