/*
 * Collects providers waiting on a material type's property ids, and notifies them once Initialize
 * has given each property its id by position.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class MaterialPropertyInitHandler
{
    public Type MaterialType { get; private set; }
    private List<MaterialProperty> properties;
    private List<IMaterialProviderBase> requesters = new List<IMaterialProviderBase>();

    private bool initialized;

    public MaterialPropertyInitHandler(Type materialType, List<MaterialProperty> properties)
    {
        MaterialType = materialType;
        this.properties = properties;
    }

    /// <summary>
    /// The flag check and the list are both guarded by the requesters lock, so a registration
    /// racing with Initialize is either queued before the drain or answered at once, never both.
    /// </summary>
    public void RegisterRequester(IMaterialProviderBase requester)
    {
        lock (requesters)
        {
            if (initialized)
            {
                requester.PropertyInitializationComplete();
            }
            else
            {
                requesters.Add(requester);
            }
        }
    }

    /// <summary>
    /// ids[i] goes to properties[i]; a count mismatch, such as 3 ids for 4 properties, throws
    /// before any property or requester is touched.
    /// </summary>
    public void Initialize(List<int> ids)
    {
        if (ids.Count != properties.Count)
        {
            throw new ArgumentException("Number if ID's doesn't match number of properties");
        }

        for (int i = 0; i < ids.Count; i++)
        {
            properties[i].Initialize(ids[i]);
        }

        // We are no longer waiting for any registrations, complete any
        lock (requesters)
        {
            initialized = true;
            foreach (var requester in requesters)
            {
                requester.PropertyInitializationComplete();
            }
            requesters.Clear();
        }
    }
}
