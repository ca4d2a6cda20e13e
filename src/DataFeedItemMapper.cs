/*
 * Picks the template that should build the interface for a given data feed item.
 * DataFeedItemMapper walks its Mappings list in order and returns the first usable match as a
 * DataFeedItemMap, which pairs the template with an optional type remapper. Callers then call
 * Instantiate on that map, which forwards both the template and the remapper to the template's own
 * Instantiate. For generic mappings, the remapper rewrites placeholder types into the item's
 * actual generic arguments.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Carries a template together with its type remapper; the remapper is null for plain matches and
/// is handed to the template unchanged.
/// </summary>
public readonly struct DataFeedItemMap(FeedItemInterface template, Func<Type, Type>? typeRemapper = null)
{
    public readonly FeedItemInterface template = template;
    public readonly Func<Type, Type>? typeRemapper = typeRemapper;

    public FeedItemInterface.InstanceResult Instantiate(Slot root, IDataFeedView view, DataFeedItem item, HashSet<FeedItemInterface>? walkedItems = null)
        => template.Instantiate(root, view, item, typeRemapper, walkedItems);
}

[Category(["Radiant UI/Data Feeds"])]
public partial class DataFeedItemMapper : Component, ICustomInspector
{
    /// <summary>
    /// One rule: items assignable to MatchingType are built from Template, and
    /// GenericReplacementTypes lists placeholder types whose position selects which of the item's
    /// generic arguments replaces them.
    /// </summary>
    public class ItemMapping : SyncObject
    {
        public readonly SyncType MatchingType;
        public readonly SyncTypeList GenericReplacementTypes;
        public readonly SyncRef<FeedItemInterface> Template;
    }
    
    public readonly SyncList<ItemMapping> Mappings;

    public DataFeedItemMap? FindMapping(DataFeedItem item)
    {
        Type itemType = item.GetType();
        Type? itemTypeDefinition = null;
        if (itemType.IsGenericType)
            itemTypeDefinition = itemType.GetGenericTypeDefinition();
        
        // The first matching entry wins, so list order sets priority; entries without a template
        // or matching type are skipped, and null is returned when none match.
        foreach (ItemMapping mapping in Mappings)
        {
            if (mapping.Template.Target == null)
                continue;
            
            if (mapping.MatchingType.Value == null)
                continue;

            if (mapping.MatchingType.Value.IsGenericTypeDefinition
                && itemTypeDefinition != null
                && mapping.MatchingType.Value.IsAssignableFrom(itemTypeDefinition))
            {
                var replacementTypes = mapping.GenericReplacementTypes;
                // A generic mapping with no replacement types is skipped entirely, including the
                // plain assignability check further down.
                if (replacementTypes.Count == 0)
                    continue;

                var itemGenericArgs = itemType.GetGenericArguments();
                
                // Declared as null before assignment so that the lambda can call itself for nested
                // generic arguments.
                Func<Type, Type>? processType = null;
                processType = (type) =>
                {
                    // if it's one of the replacement types, replace with type from item
                    int matchingIndex = replacementTypes.IndexOf(type);
                    if (matchingIndex >= 0)
                        return itemGenericArgs[matchingIndex];
                    
                    if (!type.IsGenericType)
                        return type; // no replacement
                    
                    // go down recursively
                    var typeDefinition = type.GetGenericTypeDefinition();
                    var genericArgs = type.GetGenericArguments();
                    bool somethingReplaced = false;
                    for (int i = 0; i < genericArgs.Length; i++)
                    {
                        var replaced = processType(genericArgs[i]);
                        if (replaced != genericArgs[i])
                        {
                            genericArgs[i] = replaced;
                            somethingReplaced = true;
                        }
                    }
                    
                    // none of the types replaced
                    if (!somethingReplaced)
                        return type;
                    
                    // create type with replacements
                    return typeDefinition.MakeGenericType(genericArgs);
                };
                
                return new DataFeedItemMap(mapping.Template.Target, processType);
            }

            // This is reached by non-generic mappings or when the generic test above fails; it
            // matches by plain assignability and uses no remapper.
            if (mapping.MatchingType.Value.IsAssignableFrom(itemType))
                return new DataFeedItemMap(mapping.Template.Target);
        }
        
        return null;
    }

    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        
        // Appends a button after the standard inspector; pressing it calls SetupTemplate.
        ui.Button("Setup Template", OnSetupTemplate);   
    }
    
    [SyncMethod(typeof(Delegate), null)]
    public void OnSetupTemplate(IButton button, ButtonEventData data)
    {
        SetupTemplate();
    }
    
}
