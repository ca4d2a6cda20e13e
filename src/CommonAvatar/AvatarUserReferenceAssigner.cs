/*
 * Points User references inside an avatar at the user wearing it, and nulls them on dequip. In
 * Whitelist mode only the references listed in References are touched. In AutoscanWithBlacklist
 * mode, every SyncRef<User> member of every component under this slot is set, and References then
 * lists the ones to leave alone.
 */
using System.ComponentModel;
using System.Linq;
namespace FenrefenEngine.CommonAvatar;

[Category(new[] { "Users/Common Avatar System" })]
public class AvatarUserReferenceAssigner : Component, IAvatarObjectComponent
{
    public enum Mode
    {
        Whitelist,
        AutoscanWithBlacklist
    }

    public readonly Sync<Mode> AssignMode;
    public readonly SyncRefList<SyncRef<User>> References;

    public void OnDequip(AvatarObjectSlot slot)
    {
        if (AssignMode.Value == Mode.Whitelist)
            foreach (var item in References)
            {
                // Empty entries in the list are skipped instead of written through.
                if (item == null) continue;
                item.Target = null;
            }
        else
            Slot.ForeachComponentInChildren<Component>(c =>
        {
            foreach (var item in c.SyncMembers.OfType<SyncRef<User>>())
            {
                // In autoscan mode a listed reference is excluded, so it keeps whatever target it
                // already had.
                if (References.Contains(item)) continue;
                item.Target = null;
            }
        });
    }

    public void OnEquip(AvatarObjectSlot slot)
    {
        // The wearer is read from the UserRoot above the equipping slot.
        var user = slot.Slot.GetComponentInParents<UserRoot>().ActiveUser;
        if (AssignMode.Value == Mode.Whitelist)
            foreach (var item in References)
            {
                if (item == null) continue;
                item.Target = user;
            }
        else
            Slot.ForeachComponentInChildren<Component>(c =>
            {
                foreach (var item in c.SyncMembers.OfType<SyncRef<User>>())
                {
                    if (References.Contains(item)) continue;
                    item.Target = user;
                }
            });
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }
}
