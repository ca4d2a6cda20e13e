/*
 * Adds or removes an element of a synchronized list while recording a matching undo point in the
 * list's world, or records such a point for a change made elsewhere.
 */
using Elements.Core;

namespace FenrefenEngine.Undo;

public static class AddListElementExtensions
{
    public static T AddUndoable<T>(this SyncList<T> list, LocaleString description = default) where T : class, ISyncMember, new()
    {
        var element = list.Add();

        list.CreateListElementAddedUndoPoint(element, description);

        return element;
    }

    /// <summary>
    /// The undo point is created while the element is still in the list, and only then is the
    /// element removed; no description is passed.
    /// </summary>
    public static void RemoveUndoable<T>(this SyncList<T> list, T element) where T : class, ISyncMember, new()
    {
        list.CreateListElementRemovedUndoPoint(element);

        list.Remove(element);
    }

    public static AddRemoveListElement<T> CreateListElementAddedUndoPoint<T>(this SyncList<T> list, T element, LocaleString description = default) where T : class, ISyncMember, new()
    {
        return list.World.Do<AddRemoveListElement<T>>(a => a.ElementAdded(list, element, description));
    }

    public static AddRemoveListElement<T> CreateListElementRemovedUndoPoint<T>(this SyncList<T> list, T element, LocaleString description = default) where T : class, ISyncMember, new()
    {
        return list.World.Do<AddRemoveListElement<T>>(a => a.ElementRemoved(list, element, description));
    }
}
