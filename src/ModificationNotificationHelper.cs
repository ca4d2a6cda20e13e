/*
 * Notifies the IModifiedEventReceiver components found through the component's slot and its
 * parents that this component was modified.
 */
using Elements.Core;
using System.Diagnostics.CodeAnalysis;

namespace FenrefenEngine;

public static class ModificationNotificationHelper
{
    public static void NotifyModified(this IComponent component)
    {
        component.Slot.ForeachComponentInParents<IModifiedEventReceiver>((r) => r.Modified(component));
    }
}
