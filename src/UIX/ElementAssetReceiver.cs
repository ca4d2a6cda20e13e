/*
 * Two grab-receiving UI components look through the slot hierarchy of each dropped item for a
 * reference source whose referenced value fits a target field, then write the first match into
 * that field. AssetReceiver matches providers of asset type A, and ReferenceReceiver matches any
 * world element of type T. Both refuse the drop when the target field is unset. They also refuse
 * it when the field is a DirectAccessOnly conflicting sync element and the local user is not
 * directly interacting. Depending on the Undoable flag, each either records the write for undo or
 * assigns it directly.
 */
using System.Collections.Generic;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.Undo;

namespace FenrefenEngine.UIX
{
    [OldTypeName("FenrefenEngine.AssetReceiver", null)]
    [GenericTypes(GenericTypesAttribute.Group.Assets)]
    [Category(new string[]
    {
        "UIX/Interaction"
    })]
    public class AssetReceiver<A> : Component, IUIGrabReceiver where A : class, IAsset
    {
        // Target asset reference field; when it is null, TryReceive returns false without touching
        // the items.
        public readonly SyncRef<AssetRef<A>> Reference;

        // When true, the write goes through UndoableSet so it can be undone; otherwise Target is
        // assigned directly.
        public readonly Sync<bool> Undoable;

        public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
        {
            var assetRef = Reference.Target;
            if (assetRef == null)
                return false;
            var conflictingSyncElement = assetRef as ConflictingSyncElement;
            
            // This check runs before any item is inspected, so a restricted field rejects the
            // whole drop.
            if ((conflictingSyncElement != null && conflictingSyncElement.DirectAccessOnly && !assetRef.World.LocalUser.IsDirectlyInteracting())) 
                return false;
            
            foreach (var grabbable in items)
            {
                // Searches the item's slot and its children. The first source whose reference is
                // an IAssetProvider<A> wins and the method returns at once, so later sources and
                // items are never looked at.
                foreach (var referenceSource in grabbable.Slot.GetComponentsInChildren<IReferenceSource>(null, false, false))
                {
                    var assetProvider = referenceSource.UntypedReference as IAssetProvider<A>;
                    if (assetProvider != null)
                    {
                        if (Undoable.Value)
                            assetRef.UndoableSet(assetProvider, true);
                        else
                            assetRef.Target = assetProvider;
                        return true;
                    }
                }
            }
            // Reached only when no dropped item carries a matching source; the field keeps its old
            // target.
            return false;
        }
    }

    [OldTypeName("FenrefenEngine.ReferenceReceiver", null)]
    [Category(new string[]
    {
        "UIX/Interaction"
    })]
    public class ReferenceReceiver<T> : Component, IUIGrabReceiver where T : class, IWorldElement
    {
        public readonly SyncRef<SyncRef<T>> Reference;

        public readonly Sync<bool> Undoable;

        public bool TryReceive(IEnumerable<IGrabbable> items, Component grabber, Canvas.InteractionData eventData, in float3 globalPoint)
        {
            var reference = Reference.Target;
            if (reference == null)
                return false;
            var conflictingSyncElement = reference as ConflictingSyncElement;
            
            if ((conflictingSyncElement != null) && conflictingSyncElement.DirectAccessOnly && !reference.World.LocalUser.IsDirectlyInteracting())
                return false;
            
            foreach (var grabbable in items)
            {
                foreach (var referenceSource in grabbable.Slot.GetComponentsInChildren<IReferenceSource>(null, false, false))
                {
                    // The cast yields null for references to elements that are not a T, so those
                    // sources are skipped.
                    var value = referenceSource.UntypedReference as T;
                    if (value != null)
                    {
                        if (Undoable.Value)
                            reference.UndoableSet(value, true);
                        else
                            reference.Target = value;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
