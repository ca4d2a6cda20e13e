/*
 * Each update samples the named spatial variables at the slot's position, keeps one clone per
 * sampled component, and drives the reference list with those clones in sample order. Clones live
 * in cloneMap across updates, keyed by the original. A new original is cloned once, an original
 * sampled again reuses its clone, and one no longer sampled is cleaned up after the list is
 * written. Each clone's blend driver, when present, gets the current blend weight. Disposal
 * destroys every clone still held.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class CloningReferenceSpatialVariableCollector<T> : CloningReferenceSpatialVariableCollector where T : Component {
    public readonly DriveRef<ISyncRefList<T>> ReferenceList;

    /// <summary>
    /// Created on first use for local component clones and reused afterward; destroyed on dispose.
    /// </summary>
    private Slot? localComponentContainer;
    /// <summary>
    /// Keyed by the sampled original component and kept between updates, so an original is cloned
    /// only once while it stays in range.
    /// </summary>
    private Dictionary<T, CloneData> cloneMap = new();
    
    /// <summary>
    /// Only types that are not spatial variables qualify as T.
    /// </summary>
    public static bool IsValidGenericType => !typeof(ISpatialVariable).IsAssignableFrom(typeof(T));

    protected override void OnCommonUpdate() {
        base.OnCommonUpdate();
        
        if (!ReferenceList.IsLinkValid) {
            return;
        }
        // Clones go under CloneParent, or under this slot when that is unset.
        var cloneTarget = CloneParent.Target ?? Slot;
        
        var results = Pool.BorrowList<SpatialVariableResult<T>>();
        // toRemove starts as every original cloned so far; each one sampled again is taken out
        // below, and what is left at the end is cleaned up. Originals cloned in this update are
        // never in it, so they survive.
        var toRemove = Pool.BorrowHashSet<T>();
        foreach (var (original, _) in cloneMap) {
            toRemove.Add(original);
        }
        World.SampleSpatialVariables(VariableName, Slot.GlobalPosition, results);
        
        var referenceList = ReferenceList.Target;
        // Kept apart from i so the list index only advances for results that produce an entry.
        var written = 0;
        for (var i = 0; i < results.Count; i++) {
            var result = results[i];
            // A null sampled value adds no entry and takes no position in the list.
            if (result.value == null) {
                continue; // Don't add any references for a variable that's expected to have a value, but doesn't
            }
            // If the same original is sampled twice, the second hit lands in the else branch and
            // its one clone is written to two positions.
            if (!cloneMap.TryGetValue(result.value, out var cloneData)) {
                T clone;
                SpatialVariableBlendDriver? blend;
                switch (Mode.Value) {
                    // Duplicate just the target component, this may not be configured fine to work well for all scenarios, but should be good in most cases
                    case CloneMode.Component:
                        // Picks the blend driver on the original's slot whose driven field lies
                        // under the original component, so only that component's weight driver is
                        // copied with it.
                        var blendDriver = result.value.Slot.GetComponent<SpatialVariableBlendDriver>(
                            (SpatialVariableBlendDriver d) => d.BlendWeight.Target?.FindNearestParent<T>() == result.value,
                            false);
                        // With MakeClonesLocal, component clones gather in one local child slot
                        // named ClonedComponents under the clone target.
                        var target = MakeClonesLocal.Value 
                            ? (localComponentContainer ??= cloneTarget.AddLocalSlot("ClonedComponents", false)) 
                            : cloneTarget;
                        if (blendDriver == null) {
                            clone = target.DuplicateComponent(result.value, forcePersistent: false);
                            blend = null;
                        } else {
                            var componentsToDuplicate = Pool.BorrowList<Component>();
                            var duplicatedClones = Pool.BorrowList<Component>();
                            componentsToDuplicate.Add(result.value);
                            componentsToDuplicate.Add(blendDriver);
                            // Both are duplicated in one call, and the casts read the results at
                            // the positions the originals were added in: component first, driver
                            // second.
                            target.DuplicateComponents(componentsToDuplicate, false, duplicatedClones);
                            clone = (T)duplicatedClones[0];
                            blend = (SpatialVariableBlendDriver)duplicatedClones[1];
                            Pool.Return(ref componentsToDuplicate);
                            Pool.Return(ref duplicatedClones);
                        }
                        break;
                    // Duplicate the whole slot, this is the most well-supported mode, but a single of these may get duplicated into many clones if the source slot also requires other components from clones slots
                    case CloneMode.Slot:
                        // The filter leaves every spatial variable component out of the copied
                        // slot; the clone and its blend driver are then looked up on the copy.
                        var duplicatedSlot = result.value.Slot.Duplicate(cloneTarget, false, new DuplicationSettings {
                            ComponentFilter = c => c is not ISpatialVariable,
                        }, MakeClonesLocal);
                        clone = duplicatedSlot.GetComponent<T>();
                        blend = duplicatedSlot.GetComponent<SpatialVariableBlendDriver>();
                        break;
                    default: 
                        // An unrecognised mode skips this result: nothing is cloned or written for
                        // it.
                        continue;
                }
                
                // The mode is stored with the clone so Cleanup undoes it the same way even if Mode
                // changes later.
                cloneData = new CloneData(clone, Mode, blend);
                cloneMap.Add(result.value, cloneData);
            }
            else {
                // Still sampled, so this original is kept.
                toRemove.Remove(result.value);
            }
            // Applied every update, for new and reused clones alike, so each clone follows the
            // current weight.
            cloneData.SetBlend(result.blendWeight);
            // Positions are overwritten in place and the list only grows at its end, rather than
            // being cleared and rebuilt.
            if (referenceList.Count == written) {
                referenceList.Add(cloneData.clone);
            } else {
                referenceList[written] = cloneData.clone;
            }
            written++;
        }
        // Trims entries left over from a longer list in an earlier update.
        while (referenceList.Count > written) {
            referenceList.RemoveAt(referenceList.Count - 1);
        }
        Pool.Return(ref results);
        
        // Originals not sampled this update: their clones are destroyed and their map entries
        // dropped.
        foreach (var remove in toRemove) {
            cloneMap[remove].Cleanup();
            cloneMap.Remove(remove);
        }
        Pool.Return(ref toRemove);
    }
    
    /// <summary>
    /// Record per sampled original: the clone, the mode it was made with, and the copied blend
    /// driver, if any.
    /// </summary>
    private readonly struct CloneData {
        public readonly T clone;
        public readonly CloneMode mode;
        public readonly SpatialVariableBlendDriver? blendDriver;

        public CloneData(T clone, CloneMode mode, SpatialVariableBlendDriver? blendDriver) {
            this.clone = clone;
            this.mode = mode;
            this.blendDriver = blendDriver;
        }

        public void SetBlend(float blend) {
            // A missing or already removed driver makes this a no-op; slot mode may find none on
            // the copy.
            if (blendDriver == null || blendDriver.IsRemoved) {
                return;
            }
            blendDriver.SetBlend(blend);
        }
        
        public void Cleanup() {
            // Component mode destroys the copied component and its copied driver; slot mode
            // destroys the whole duplicated slot.
            switch (mode) {
                case CloneMode.Component:
                    clone.Destroy();
                    blendDriver?.Destroy();
                    break;
                case CloneMode.Slot:
                    clone.Slot.Destroy();
                    break;
                default:
                    throw new InvalidOperationException($"Invalid clone mode: {mode}");
            }
        }
    }

    protected override void OnDispose() {
        base.OnDispose();
        // The local container is destroyed first, then each remaining clone is cleaned up through
        // its stored mode.
        localComponentContainer?.Destroy();
        localComponentContainer = null;
        foreach (var (_, data) in cloneMap) {
            data.Cleanup();
        }
        cloneMap = null!;
    }
}
