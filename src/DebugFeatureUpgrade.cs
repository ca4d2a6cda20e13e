/*
 * A debug component with one int field, marked with a feature-upgrade replacement attribute.
 */
using Elements.Data;

namespace FenrefenEngine;

[Category(new string[] { "Debug" })]
[FeatureUpgradeReplacement("TestFlag", 0, "Upgrade", "Replacement")]
public class DebugFeatureUpgrade : Component
{
	public readonly Sync<int> Test;
}
