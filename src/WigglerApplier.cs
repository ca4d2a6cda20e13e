/*
 * A laser tool whose secondary action removes the Wiggler from the object root of whatever the
 * laser or tip ray hits.
 */
using Elements.Core;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
public class WigglerApplier : Tool
{
    public override string PrimaryDescription
    {
        get
        {
            return LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.WigglerPrimary");
        }
    }

    public override string SecondaryDescription
    {
        get
        {
            return LocaleHelper.GetLocalized(this, "Tutorial.Tooltip.WigglerSecondary");
        }
    }

    public override bool UsesLaser => true;

    public override void OnSecondaryPress()
    {
        var hit = GetHit();
        if (hit.HasValue)
        {
            // The component is searched on the object root, not on the collider's own slot, and is
            // removed through UndoableDestroy.
            var wiggler = hit.Value.Collider.Slot.GetObjectRoot().GetComponent<Wiggler>();
            if (wiggler != null)
            {
                wiggler.UndoableDestroy();
            }
        }
    }
}
