/*
 * Reduces the results of one sampling pass to a single value: a boolean combination, the highest
 * priority, min and max, or one of several numeric blends, plus a partial derivative built from
 * numeric samples. Each method borrows a pooled results list and returns it in a finally block, so
 * early returns and thrown exceptions both give it back. Except for min/max, an empty sample
 * returns the supplied default or base value unchanged.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

public static class ValueSpatialVariableHelper {
    /// <summary>
    /// Any and All ignore defaultValue once a result exists; XOR starts from it, so default true
    /// with one true result gives false.
    /// </summary>
    public static bool SampleBooleanSpatialVariable(this World world, string name, in float3 point, BooleanSpatialVariableMode mode, bool defaultValue) {
        var results = Pool.BorrowList<SpatialVariableResult<bool>>();
        world.SampleSpatialVariables(name, point, results);
        try {
            if (results.Count == 0) {
                return defaultValue;
            }
            switch (mode) {
                case BooleanSpatialVariableMode.Any:
                    foreach (var result in results) {
                        if (result.value) {
                            return true;
                        }
                    }
                    return false;
                case BooleanSpatialVariableMode.All:
                    foreach (var result in results) {
                        if (!result.value) {
                            return false;
                        }
                    }
                    return true;
                case BooleanSpatialVariableMode.XOR:
                    foreach (var result in results) {
                        defaultValue ^= result.value;
                    }
                    return defaultValue;
                default:
                    throw new ArgumentException("Invalid mode");
            }
        }
        finally {
            Pool.Return(ref results);
        }
    }
    
    public static T SampleHighestPrioritySpatialVariable<T>(this World world, string name, in float3 point, T defaultValue) {
        var results = Pool.BorrowList<SpatialVariableResult<T>>();
        world.SampleSpatialVariables(name, point, results);
        try {
            if (results.Count == 0) {
                return defaultValue;
            }
            // Starts empty so the first result is taken; after that a result replaces max when max
            // would sort after it.
            var max = new SpatialVariableResult<T>();
            foreach (var result in results) {
                // Example: max at priority 1, result at priority 3: max.CompareTo gives 1 > 0, so
                // the priority-3 result wins. Ties go to the higher blend weight, then the lower
                // ReferenceID, so every client picks the same one.
                if (max.IsEmpty || max.CompareTo(result) > 0) {
                    max = result;
                }
            }
            return max.value;
        }
        finally {
            Pool.Return(ref results);
        }
    }
    
    public static bool SampleMinMaxValueSpatialVariable<T>(this World world, string name, in float3 point, out T min, out T max) {
        var results = Pool.BorrowList<SpatialVariableResult<T>>();
        try {
            world.SampleSpatialVariables(name, point, results);
            // Seeded with the opposite extremes so the first value sets both; with no results the
            // out values stay at these extremes and false is returned.
            min = Coder<T>.MaxValue;
            max = Coder<T>.MinValue;
            foreach (var result in results) {
                min = Coder<T>.Min(result.value, min);
                max = Coder<T>.Max(result.value, max);
            }

            return results.Count > 0;
        }
        finally {
            Pool.Return(ref results);
        }
    }
    
    public static T SampleNumericValueSpatialVariable<T>(this World world, string name, in float3 point, ValueSpatialVariableMode mode, T baseValue) {
        var results = Pool.BorrowList<SpatialVariableResult<T>>();
        world.SampleSpatialVariables(name, point, results);
        try {
            if (results.Count == 0) {
                return baseValue;
            }
            switch (mode) {
                case ValueSpatialVariableMode.HighestPriority:
                    // Sorting uses CompareTo, so index 0 holds the highest priority.
                    results.Sort();
                    return results[0].value;
                case ValueSpatialVariableMode.PrioritySortedBlend:
                    results.Sort();
                    var priorityBlended = baseValue;
                    // Walks from lowest priority to highest, so higher priorities are lerped in
                    // last and win over earlier ones. Example: base 0, sorted [10 at weight 0.5, 4
                    // at weight 1]: lerp(0, 4, 1) = 4, then lerp(4, 10, 0.5) = 7.
                    for (var i = results.Count - 1; i >= 0; i--) {
                        priorityBlended = Coder<T>.Lerp(priorityBlended, results[i].value, results[i].blendWeight);
                    }
                    return priorityBlended;
                case ValueSpatialVariableMode.Additive:
                    var added = baseValue;
                    foreach (var result in results) {
                        // Weights are clamped to 0..1; example: base 1 plus value 2 at weight 1.5
                        // gives 1 + 2 = 3.
                        added = Coder<T>.Add(added, Coder<T>.Scale(result.value, result.blendWeight.Clamp01()));
                    }
                    return added;
                case ValueSpatialVariableMode.WeightedAverage:
                    var weight = 0f;
                    // Weights are summed unclamped here.
                    var weighted = default(T)!;
                    foreach (var result in results) {
                        weighted = Coder<T>.Add(weighted, Coder<T>.Scale(result.value, result.blendWeight));
                        weight += result.blendWeight;
                    }
                    // Below a total weight of 1 the result lerps from baseValue toward the
                    // weighted sum by that total; from 1 up the sum is divided by the total, e.g.
                    // 10 and 20 at weight 1 each give 30 / 2 = 15.
                    if (weight < 1f) {
                        return Coder<T>.Lerp(baseValue, weighted, weight);
                    }
                    return Coder<T>.Scale(weighted, 1f / weight);
                case ValueSpatialVariableMode.Multiplicative:
                    var multiplied = baseValue;
                    foreach (var result in results) {
                        // Each result moves the running value toward its product with the result's
                        // value by the clamped weight; example: 2 with value 3 at weight 0.5 gives
                        // lerp(2, 6, 0.5) = 4.
                        multiplied = Coder<T>.Lerp(multiplied, Coder<T>.Mul(multiplied, result.value), result.blendWeight.Clamp01());
                    }
                    return multiplied;
                default:
                    throw new ArgumentException("Invalid mode");
            }
        }
        finally {
            Pool.Return(ref results);
        }
    }

    /// <summary>
    /// The rate of change of the sampled value along each of the three axes at the point, per unit
    /// of the axis vector: central differences over samplingDistance to each side.
    /// </summary>
    public static (T x, T y, T z) SampleSpatialVariablePartialDerivative<T>(this World world, string name, in float3 point, in float3 right, in float3 up, in float3 forward, float samplingDistance, ValueSpatialVariableMode mode, T baseValue) {
        return (Difference(world, name, point, right, samplingDistance, mode, baseValue),
            Difference(world, name, point, up, samplingDistance, mode, baseValue),
            Difference(world, name, point, forward, samplingDistance, mode, baseValue));
    }

    private static T Difference<T>(World world, string name, in float3 point, in float3 axis, float distance, ValueSpatialVariableMode mode, T baseValue) {
        // Central difference: numeric samples at distance on either side of point along axis,
        // their difference scaled by 0.5 / distance. Example: a value rising 3 per unit along
        // axis, distance 0.001: 0.003 - (-0.003) = 0.006, times 500 gives 3.
        var ahead = world.SampleNumericValueSpatialVariable(name, point + axis * distance, mode, baseValue);
        var behind = world.SampleNumericValueSpatialVariable(name, point - axis * distance, mode, baseValue);
        return Coder<T>.Scale(Coder<T>.Sub(ahead, behind), 0.5 / distance);
    }
}
