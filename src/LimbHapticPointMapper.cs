/*
 * Base for limb mappers over a bone chain: stores side and axes, defaults the axes to up and
 * forward, and rebuilds the mapping when they or subclass parameters change. Subclasses supply the
 * radius profile and axis estimation.
 */
#nullable disable

using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public abstract partial class LimbHapticPointMapper<T> : BoneChainHapticPointMapper where T : HapticPointPosition, ILimbHapticPosition
{
    protected abstract bool ParametrizationChanged { get; }

    /// <summary>
    /// Subclasses reset their own parameters' WasChanged flags here, as LegHapticPointMapper does.
    /// </summary>
    protected abstract void ClearParametrizationChange();

    public readonly Sync<Chirality> Side;

    public readonly Sync<float3> UpAxis;

    public readonly Sync<float3> ForwardAxis;

    protected override void OnAwake()
    {
        base.OnAwake();
        UpAxis.Value = float3.Up;
        ForwardAxis.Value = float3.Forward;
    }

    protected override void OnChanges()
    {
        base.OnChanges();

        // Any change to the side, the axes, the chain's range or subclass-specific parameters
        // forces a full remap.
        if (Side.WasChanged || UpAxis.WasChanged || ForwardAxis.WasChanged || ParameterizationChanged || ParametrizationChanged)
        {
            RebuildMapping();
        }
    }

    /// <summary>
    /// LegHapticPointMapper treats 0 as the upper leg, 0.5 as the knee and 1 as the ankle.
    /// </summary>
    protected abstract float Radius(float positionAlong);

    public abstract void EstimateAxes();
}
