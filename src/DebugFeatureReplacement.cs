/*
 * A debug component with only an int field and a float field, and no behavior.
 */
namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
public class DebugFeatureReplacement : Component
{
	public readonly Sync<int> Test;

	public readonly Sync<float> Test2;
}
