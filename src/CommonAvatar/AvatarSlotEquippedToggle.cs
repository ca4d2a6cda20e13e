namespace FenrefenEngine.CommonAvatar;

[Category("Users/Common Avatar System")]
public class AvatarSlotEquippedToggle : Component
{
    /// <summary>
    /// Object slot to indicate which is equipped.
    /// </summary>
    public readonly RelayRef<AvatarObjectSlot> ObjectSlot;

    /// <summary>
    /// Drive to this field if the refenced object slot is equipped. 
    /// </summary>
    public readonly FieldDrive<bool> EquippedDrive;

    /// <summary>
    /// Drive to this field if the referenced object slot is not equipped. 
    /// </summary>
    public readonly FieldDrive<bool> DequippedDrive;

    protected override void OnChanges()
    {
        // A missing object slot counts as not equipped, so the dequipped drive gets true.
        bool target = ObjectSlot.Target?.HasEquipped ?? false;
        // Each drive is optional, and an unassigned one is skipped.
        if (EquippedDrive.Target is not null)
            EquippedDrive.Target.Value = target;
        if (DequippedDrive.Target is not null)
            DequippedDrive.Target.Value = !target;
    }
}
