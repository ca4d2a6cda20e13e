namespace FenrefenEngine;

public static class OptimizerHelper
{
    public static bool AllowOptimization(this Component component)
    {
        return component.Slot.AllowOptimization();
    }

    /// <summary>
    /// The search includes inactive ancestors, so disabling a block slot still blocks optimization.
    /// </summary>
    public static bool AllowOptimization(this Slot slot)
    {
        var markedBlock = slot.GetComponentInParents<AssetOptimizationBlock>(includeInactive: true);
        return markedBlock == null;
    }
}
