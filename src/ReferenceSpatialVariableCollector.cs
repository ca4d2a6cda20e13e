/*
 * Drives a reference list with every value sampled from the named variables at the slot's
 * position, in sampling order, nulls included.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[Category("Data/Spatial/Samplers")]
public class ReferenceSpatialVariableCollector<T> : Component where T : class, IWorldElement {
	public readonly DriveRef<ISyncRefList<T>> ReferenceList;
	public readonly Sync<string?> VariableName;
	public readonly SyncRef<T> DefaultTarget;

	protected override void OnCommonUpdate() {
		base.OnCommonUpdate();

		if (!ReferenceList.IsLinkValid) {
			return;
		}
		
		var results = Pool.BorrowList<SpatialVariableResult<T>>();
		World.SampleSpatialVariables(VariableName, Slot.GlobalPosition, results);
		
		var referenceList = ReferenceList.Target;
		// Positions are overwritten in place and the list grows only at its end; the loop below
		// drops entries beyond the result count, so an empty sample empties the list.
		for (var i = 0; i < results.Count; i++) {
			if (referenceList.Count == i) {
				referenceList.Add(results[i].value);
			} else {
				referenceList[i] = results[i].value;
			}
		}
		while (referenceList.Count > results.Count) {
			referenceList.RemoveAt(referenceList.Count - 1);
		}
		Pool.Return(ref results);
	}
}
