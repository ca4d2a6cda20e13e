/*
 * Marker component: AllowOptimization returns false for a slot when this component is on it or on
 * any of its parents.
 */
namespace FenrefenEngine;

[Category("Transform/Tagging")]
public class AssetOptimizationBlock : Component
{
    protected override void InitializeSyncMembers()
    {
        base.InitializeSyncMembers();
    }
}
