/*
 * Finds or creates one component registered in a world under a shared key, so callers using the
 * same key share a single instance.
 */
using System;

namespace FenrefenEngine;

public static class SharedComponents
{
    /// <summary>
    /// If the key holds a T and version is above the stored version, the key is re-requested at the
    /// new version and onCreate reruns; e.g. stored 1, asked 2. A non-T owner throws unless
    /// replaceExisting, which falls through to create a new T under getRoot's slot or RootSlot.
    /// </summary>
    public static T GetSharedComponentOrCreate<T>(this World world, string sharedKey, Action<T> onCreate, int version = 0, bool replaceExisting = false, bool updateExisting = false, Func<Slot> getRoot = null) where T : Component, new()
    {
        Component component = world.KeyOwner(sharedKey);
        if (component != null)
        {
            if (component is T existing)
            {
                if (version > 0 && world.KeyVersion(sharedKey) < version)
                {
                    updateExisting = true;
                    world.RequestKey(existing, sharedKey, version);
                }

                if (updateExisting)
                {
                    onCreate(existing);
                }

                return existing;
            }

            if (!replaceExisting)
            {
                throw new Exception("An incompatible component is stored under the key " + sharedKey + "\nExisting: " + component);
            }
        }

        Slot parentSlot = ((getRoot != null) ? getRoot() : null) ?? world.RootSlot;
        T created = parentSlot.AttachComponent<T>();
        onCreate(created);
        world.RequestKey(created, sharedKey, version);
        return created;
    }
}
