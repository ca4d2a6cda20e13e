using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Extension methods for working with UI overlay modals.
/// </summary>
public static class ModalOverlayExtensions
{
    /// <summary>
    /// Opens a modal using a container slot, see: <see cref="ModalOverlayManager.OpenModalOverlay(float2, LocaleString, bool, bool, bool)"/>
    /// </summary>
    /// <param name="hierarchy">Slot to search for the modal overlay manager in the hierarchy</param>
    /// <param name="size">The size of the modal</param>
    /// <param name="title">The name of the overlay on the title bar.</param>
    /// <param name="closeOnContextMenu">Will the modal close if the context menu is opened?</param>
    /// <param name="closeOnClick">Will the modal close if the user clicks outside the modal?</param>
    /// <returns>The (R)ectT(ransform) for the modal</returns>
    public static RectTransform OpenModalOverlay(this Slot hierarchy, float2 size, LocaleString title = default, bool closeOnContextMenu = false, bool closeOnClick = true)
    {
        ModalOverlayManager? modalOverlayManager = hierarchy.GetComponentInParents<ModalOverlayManager>();
        if (modalOverlayManager == null)
        {
            UniLog.Warning("ModalOverlayManager is null!\n" + hierarchy.ParentHierarchyToString());
            // Returns null when no ModalOverlayManager is found above the slot, so callers must
            // check the result before building into it.
            return null!;
        }
        return modalOverlayManager.OpenModalOverlay(size, title, closeOnContextMenu: closeOnContextMenu, closeOnClick: closeOnClick);
    }

    /// <summary>
    /// Closes the modal that this container lives in.
    /// </summary>
    /// <param name="hierarchy">Slot to search for the modal container in</param>
    public static void CloseModalOverlay(this Slot hierarchy)
    {
        // Does nothing when no UI container is found above the slot.
        hierarchy.GetComponentInParents<IUIContainer>()?.CloseContainer();
    }

    /// <summary>
    /// Sets the name of the modals title bar.
    /// </summary>
    /// <param name="hierarchy">Slot to search for the modal container in</param>
    /// <param name="title">Title to set</param>
    public static void SetContainerTitle(this Slot hierarchy, LocaleString title)
    {
        var container = hierarchy.GetComponentInParents<IUIContainer>();
        if (container == null)
        {
            return;
        }
        // The title is set only when a container exists and it has a title text. Otherwise nothing
        // changes.
        container.ContainerTitle?.SetLocalized(title);
    }

    /// <summary>
    /// Opens a modal dialog with a prompt, optionally calling your callback when they close the modal pressing the "OK" button
    /// </summary>
    /// <remarks>
    /// The "OK" button always closes the modal.
    /// </remarks>
    /// <param name="slot">Slot to search for the modal overlay manager in the hierarchy</param>
    /// <param name="title">Modal title</param>
    /// <param name="description">Modal description body</param>
    /// <param name="callback">Called when the "OK" button is pressed before closing the modal.</param>
    /// <returns>The (R)ect(T)ransform of the root of the modal used to fill out optional content.</returns>
    public static RectTransform OpenModalMessageDialog(this Slot slot, LocaleString title, LocaleString description, ButtonEventHandler callback = null)
    {
        RectTransform root = slot.OpenModalOverlay(new float2(0.5f, 0.4f));
        UIBuilder ui = new UIBuilder(root);
        RadiantUI_Constants.SetupDefaultStyle(ui);

        // Heights split 1 : 1.5 : 1, so the description gets 1.5/3.5 ≈ 43% of the modal and the
        // title and button rows get about 29% each.
        var slices = ui.SplitVertically(1f, 1.5f, 1f);
        foreach (var item in slices)
        {
            item.AddFixedPadding(8f);
        }

        ui.ForceNext = slices[0];
        // Lets the title auto-size up to 1.5 times the style's maximum text size.
        ui.Text(title).AutoSizeMax.Value *= 1.5f;
        ui.ForceNext = slices[1];
        ui.Text(description, alignment: Alignment.TopLeft);
        ui.ForceNext = slices[2];
        // The close handler is attached apart from callback, so the OK press closes the modal
        // whatever callback does.
        ui.Button("General.OK".AsLocaleKey(), callback).LocalPressed += (button, eventData) =>
        {
            // Closes from the modal's own root, not from the slot that opened it.
            root.Slot.CloseModalOverlay();
        };

        return root;
    }
}
