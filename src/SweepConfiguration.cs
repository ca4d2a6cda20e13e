/*
 * Holds immutable settings for an iterative sweep, created only through Explicit or Ratio. asRatio
 * records which of the two factories made the value.
 */
using BepuPhysics.Collidables;

namespace FenrefenEngine;

public readonly struct SweepConfiguration
{
    public readonly float minimumProgression;

    public readonly float convergenceThreshold;

    public readonly int maximumIterationCount;

    public readonly bool asRatio;

    /// <summary>
    /// A default-constructed value has an iteration count of 0, so any count of zero or less
    /// reports as default.
    /// </summary>
    public bool IsDefault => maximumIterationCount <= 0;

    private SweepConfiguration(float minimumProgression, float convergenceThreshold, int maxIterationCount, bool asRatio)
    {
        this.minimumProgression = minimumProgression;
        this.convergenceThreshold = convergenceThreshold;
        maximumIterationCount = maxIterationCount;
        this.asRatio = asRatio;
    }

    /// <summary>
    /// Both factories use 25 iterations unless the caller passes another count.
    /// </summary>
    public static SweepConfiguration Explicit(float minimumProgressionT, float convergenceThresholdT, int maximumIterationCount = 25)
    {
        return new SweepConfiguration(minimumProgressionT, convergenceThresholdT, maximumIterationCount, asRatio: false);
    }

    /// <summary>
    /// Ratio sets asRatio, which marks the two values as ratios rather than t values.
    /// </summary>
    public static SweepConfiguration Ratio(float minimumProgressionRatio, float convergenceThresholdRatio, int maximumIterationCount = 25)
    {
        return new SweepConfiguration(minimumProgressionRatio, convergenceThresholdRatio, maximumIterationCount, asRatio: true);
    }
}
