/*
 * Defines the per-variable sample result with its sort order, and the basic sampling pass the
 * other helpers and drivers build on.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public readonly record struct SpatialVariableResult<T>(ISpatialVariable<T> variable, T value, float blendWeight) : IComparable<SpatialVariableResult<T>> {
    /// <summary>
    /// True for a default-constructed result, which has no variable.
    /// </summary>
    public bool IsEmpty => variable == null;
    
    public int CompareTo(SpatialVariableResult<T> other) {
        // Sort by priority in descending order
        var variableSort = -variable.Priority.CompareTo(other.variable.Priority);
        if (variableSort != 0) {
            return variableSort;
        }
        var blendSort = -blendWeight.CompareTo(other.blendWeight);
        if (blendSort != 0) {
            return blendSort;
        }
        // We really just need the most basic deterministic way that is the same between clients
        return variable.ReferenceID.CompareTo(other.variable.ReferenceID);
    }
}

public static class SpatialVariableHelper {
    public static void SampleSpatialVariables<T>(this World world, string name, in float3 point, List<SpatialVariableResult<T>> results) {
        var variables = Pool.BorrowList<ISpatialVariable<T>>();
        // Candidates come from the world by name and point; only those that actually contain the
        // point are sampled. Results are appended, not cleared, so the caller supplies an empty
        // list and returns it.
        world.SpatialVariables.GetVariables(name, point, variables);
        foreach (var variable in variables) {
            if (variable.ContainsPoint(point)) {
                T value = variable.Sample(point, out var blend);
                results.Add(new SpatialVariableResult<T>(variable, value, blend));
            }
        }
        Pool.Return(ref variables);
    }
}
