namespace FenrefenEngine;

/// <summary>
/// Convenience extension for attaching material apply policies to slots
/// </summary>
public static class MaterialApplyExtensions
{
    /// <summary>
    /// Always attaches a new policy, even if the slot already carries one, and returns it for
    /// further setup.
    /// </summary>
    public static MaterialApplyPolicy DisallowMaterialChange(this Slot slot) {
        var comp = slot.AttachComponent<MaterialApplyPolicy>();
        comp.CanApply.Value = false;
        return comp;
    }

    public static MaterialApplyPolicy AllowMaterialChange(this Slot slot) {
        var comp = slot.AttachComponent<MaterialApplyPolicy>();
        comp.CanApply.Value = true;
        return comp;
    }
}
