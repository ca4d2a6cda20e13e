/*
 * Drives a reference field from the linked parent reference, falling back to DefaultReference when
 * no parent data matches. With WriteBack on and a link present, a reference written to the driven
 * field goes to the parent data as well as the field.
 */
namespace FenrefenEngine;

public class ParentReferenceLink<T> : ParentDataLink<T> where T : class, IWorldElement
{
    public readonly RefDrive<T> Target;

    public readonly Sync<bool> WriteBack;

    public readonly SyncRef<T> DefaultReference;

    protected override void OnAwake()
    {
        base.OnAwake();
        Target.SetupReferenceHook(delegate (SyncRef<T> field, T reference)
        {
            if (WriteBack.Value && LinkedData != null)
            {
                LinkedData.Data = reference;
                field.Target = reference;
            }
        });
    }

    protected override void UpdateData()
    {
        // Nothing is written while the drive has no valid target.
        if (!Target.IsLinkValid)
        {
            return;
        }
        if (LinkedData != null)
        {
            Target.Target.Target = LinkedData.Data;
        }
        else
        {
            Target.Target.Target = DefaultReference.Target;
        }
    }
}
