/*
 * Links a component to the first IParentData<T> on the parent slot whose tag equals MatchTag,
 * disabled components included. The link is re-resolved on start, on reparenting and when the tag
 * stops matching. It subscribes to the linked data's change event so that any change marks this
 * component dirty, and each OnChanges ends by calling the subclass's UpdateData.
 */
namespace FenrefenEngine;

[Category(new string[] { "Data/Parent" })]
public abstract class ParentDataLink<T> : Component
{
    public readonly Sync<string> MatchTag;

    protected IParentData<T>? LinkedData { get; private set; }

    protected override void OnAwake()
    {
        base.OnAwake();
        Slot.ParentChanged += OnParentChanged;
    }

    protected override void OnStart()
    {
        base.OnStart();
        UpdateLink();
    }

    protected override void OnChanges()
    {
        base.OnChanges();
        // The tag is compared only when a link exists or the tag was just edited; WasChanged is
        // then cleared so the same edit is not handled twice.
        if (LinkedData != null || MatchTag.WasChanged)
        {
            if (MatchTag.Value != LinkedData?.Tag)
            {
                UpdateLink();
            }
            MatchTag.WasChanged = false;
        }
        UpdateData();
    }

    protected abstract void UpdateData();

    protected override void OnDispose()
    {
        Slot.ParentChanged -= OnParentChanged;
        UnregisterLink();
        base.OnDispose();
    }

    private void OnParentChanged(Slot slot)
    {
        UpdateLink();
    }

    internal void UpdateLink()
    {
        // Finds the first matching parent data, or null when none matches.
        IParentData<T> parentData = Slot.Parent.GetComponent<IParentData<T>>(
            (IParentData<T> d) => d.Tag == MatchTag.Value,
            excludeDisabled: false);
        // Re-registers only when the result differs, so the change callback is never subscribed
        // twice to the same data; MarkChangeDirty then lets UpdateData push the new data.
        if (parentData != LinkedData)
        {
            UnregisterLink();
            LinkedData = parentData;
            LinkedData?.RegisterChanged(OnDataChanged);
            MarkChangeDirty();
        }
    }

    private void UnregisterLink()
    {
        if (LinkedData != null)
        {
            LinkedData.UnregisterChanged(OnDataChanged);
            LinkedData = null;
        }
    }

    private void OnDataChanged(IChangeable changeable)
    {
        MarkChangeDirty();
    }
}
