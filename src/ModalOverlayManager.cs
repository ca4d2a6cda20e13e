/*
 * Opens a modal overlay under a spawn slot, built by duplicating a template overlay or by calling
 * a constructor delegate, then sizes, configures and opens it and returns its content root for the
 * caller to fill. One optional delegate fires before the overlay is built and another after it is
 * open.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
    [Category("UIX/Interaction")]
    public class ModalOverlayManager : Component
    {
        public readonly SyncRef<ModalOverlay> Template;
        public readonly SyncDelegate<ModalOverlayConstructor> Constructor;

        public readonly SyncDelegate<Action<ModalOverlayManager>> ModalOverlayRequested;

        public readonly SyncDelegate<Action<ModalOverlayManager, ModalOverlay>> ModalOverlayGenerated;

        public readonly SyncRef<Slot> SpawnRoot;

        public RectTransform OpenModalOverlay(float2 size, LocaleString title, bool persistent = false, bool closeOnContextMenu = false, bool closeOnClick = true)
        {
            // Either source is enough; when both are set the template is used.
            if (Template.Target == null && Constructor.Target == null)
            {
                throw new InvalidOperationException("Template is not setup, cannot open modal overlay!");
            }
            ModalOverlayRequested.Target?.Invoke(this);
            Slot root = SpawnRoot.Target ?? base.Slot;
            // Existing children are renumbered 0 to n-1 so the new overlay, given order n, sorts
            // after them; with three children the overlay gets order 3.
            int orderOffset = 0;
            for (; orderOffset < root.ChildrenCount; orderOffset++)
            {
                root[orderOffset].OrderOffset = orderOffset;
            }
            Slot slot;
            ModalOverlay modalOverlay;
            if (Template.Target != null)
            {
                slot = Template.Target.Slot.Duplicate(root);
                modalOverlay = slot.GetComponent<ModalOverlay>();
            }
            else
            {
                slot = root.AddSlot("ModalOverlay");
                modalOverlay = Constructor.Target(slot);
            }
            slot.OrderOffset = orderOffset;
            slot.ActiveSelf = true;
            slot.PersistentSelf = persistent;
            modalOverlay.SizeRoot.Target?.SetProportionalRect(size);
            modalOverlay.CloseOnContextMenuAction.Value = closeOnContextMenu;
            modalOverlay.CloseOnClick.Value = closeOnClick;
            modalOverlay.Open();
            ModalOverlayGenerated.Target?.Invoke(this, modalOverlay);
            // The title is applied after the generated callback, so the title passed in replaces
            // any title that callback sets.
            LocaleHelper.SetLocalized(modalOverlay.ContainerTitle, title);
            return modalOverlay.ContentRoot.Target;
        }
    }
}
