/*
 * Builds a row of breadcrumb buttons under UI_Root from a list of path strings. For each element
 * it reuses or clones the breadcrumb template, putting a separator clone between elements, and
 * then destroys any active children left over. Inactive children, such as the templates made by
 * SetupTemplate, are skipped and kept. Each crumb's button calls SetDepth with that crumb's depth,
 * which trims the path list from the end so only that many segments remain.
 */
using FenrefenEngine.UIX;
using FenrefenEngine.Undo;

namespace FenrefenEngine;
[Category("Radiant UI/Navigation")]
public class BreadcrumbManager : Component, ICustomInspector, IWorker, IWorldElement
{
    public readonly RelayRef<SyncFieldList<string>> Path;

    public readonly SyncRef<Slot> UI_Root;

    public readonly SyncRef<BreadcrumbInterface> BreadcrumbTemplate;

    public readonly SyncRef<Slot> SeparatorTemplate;

    protected override void OnChanges()
    {
        Slot root;
        if ((root = UI_Root.Target) == null)
        {
            return;
        }
        if (BreadcrumbTemplate.Target == null)
        {
            return;
        }
        SyncFieldList<string> path = Path.Target;
        if (path == null)
        {
            return;
        }
        // index walks root's children and ends as the count in use. For path A, B, C with a
        // separator template, the children become crumb, separator, crumb, separator, crumb, and
        // index ends at 5.
        int index = 0;
        for (int i = 0; i < path.Count; i++)
        {
            if (i > 0 && SeparatorTemplate.Target != null)
            {
                GetOrCreateBreadcrumb(ref index, separator: true, out var _);
            }
            GetOrCreateBreadcrumb(ref index, separator: false, out var crumb);
            // Depth is one-based. The first segment gets depth 1, so clicking it through SetDepth
            // keeps exactly one element.
            crumb.Assign(path.GetElement(i), i + 1);
        }
        // Walks from the last child down to index, so removing a child cannot shift the ones still
        // to be checked. Only active children are destroyed.
        for (int childIndex = root.ChildrenCount - 1; childIndex >= index; childIndex--)
        {
            Slot slot = root[childIndex];
            if (slot.ActiveSelf)
            {
                slot.Destroy();
            }
        }

        // Scans forward from index for the next active child of the wanted kind, skipping inactive
        // children. If nothing reusable remains, it appends a template clone. It always leaves
        // index one past the slot it returns.
        void GetOrCreateBreadcrumb(ref int index, bool separator, out BreadcrumbInterface breadcrumb)
        {
            Slot slot = null;
            breadcrumb = null;
            while (index < root.ChildrenCount && slot == null)
            {
                Slot child = root[index];
                if (!child.ActiveSelf)
                {
                    index++;
                    continue;
                }
                breadcrumb = child.GetComponent<BreadcrumbInterface>();
                // A slot without a BreadcrumbInterface counts as a separator. A child whose kind
                // differs from the one wanted is destroyed instead of reused.
                if ((breadcrumb == null) != separator)
                {
                    child.Destroy();
                }
                else
                {
                    slot = child;
                }
            }
            if (slot == null)
            {
                if (separator)
                {
                    slot = SeparatorTemplate.Target.Duplicate(root);
                    slot.ActiveSelf = true;
                }
                else
                {
                    slot = BreadcrumbTemplate.Target.Slot.Duplicate(root);
                    slot.ActiveSelf = true;
                    // Only crumb clones are marked non-persistent; separator clones keep the
                    // template's setting.
                    slot.PersistentSelf = false;
                    breadcrumb = slot.GetComponent<BreadcrumbInterface>();
                }
            }
            // Setting OrderOffset to the running position keeps reused and new children sorted in
            // path order.
            slot.OrderOffset = index;
            index++;
        }
    }

    [SyncMethod(typeof(ButtonEventHandler<int>), new string[] { })]
    public void SetDepth(IButton button, ButtonEventData eventData, int depth)
    {
        SetDepth(depth);
    }

    [SyncMethod(typeof(System.Action<int>), new string[] { })]
    public void SetDepth(int depth)
    {
        if (Path.Target == null)
        {
            return;
        }
        // A path of 4 with depth 2 loses its last two elements. A depth at or above Count leaves
        // the list unchanged.
        while (Path.Target.Count > depth)
        {
            Path.Target.RemoveAt(Path.Target.Count - 1);
        }
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Setup Template", SetupTemplate);
    }

    [SyncMethod(typeof(System.Delegate), null)]
    private void SetupTemplate(IButton button, ButtonEventData eventData)
    {
        SetupTemplate();
    }

    public BreadcrumbInterface SetupTemplate()
    {
        // Lays out the manager's own slot horizontally, makes it UI_Root, and adds crumb and
        // separator templates beneath it.
        HorizontalLayout layout = Slot.AttachComponent<HorizontalLayout>();
        layout.ForceExpandWidth.Value = false;
        layout.HorizontalAlign.Value = LayoutHorizontalAlignment.Left;
        Slot slot = Slot.AddSlot("BreadcrumbTemplate");
        BreadcrumbInterface breadcrumb = slot.AttachComponent<BreadcrumbInterface>();
        Image image = slot.AttachComponent<Image>();
        Button button = slot.AttachComponent<Button>();
        slot.AttachComponent<HorizontalLayout>().ForceExpandWidth.Value = false;
        Text name_text = slot.AddSlot("Label").AttachComponent<Text>();
        image.Tint.Value = RadiantUI_Constants.BUTTON_COLOR;
        name_text.Color.Value = RadiantUI_Constants.TEXT_COLOR;
        breadcrumb.ItemName.Target = name_text.Content;
        // The button's argument is driven by the crumb's ItemDepth, so each clone calls SetDepth
        // with the depth that Assign gave it.
        button.SetupAction<int>(SetDepth, 0, 0f).Argument.DriveFrom(breadcrumb.ItemDepth);
        UI_Root.Target = Slot;
        BreadcrumbTemplate.Target = breadcrumb;
        Slot separator = Slot.AddSlot("SeparatorTemplate");
        Text separator_text = separator.AttachComponent<Text>();
        separator_text.Color.Value = RadiantUI_Constants.TEXT_COLOR;
        separator_text.Content.Value = "⮞";
        SeparatorTemplate.Target = separator;
        // Deactivating the templates makes OnChanges skip them when matching children, and its
        // cleanup loop leaves them in place.
        slot.ActiveSelf = false;
        separator.ActiveSelf = false;
        return breadcrumb;
    }
}
