using System;
using FenrefenEngine.Undo;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.ProtoFlux;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

/// <summary>
/// A base emitter from which particles are emitted from a conic shape.
/// </summary>
[OldTypeName("FenrefenEngine.ConeEmitter")]
[OldTypeName("FenrefenEngine.LegacyConeEmitter")]
public class ConeEmitter : TransformableEmitter<global::PhotonDust.ConeEmitter>
{
    /// <summary>
    /// Base radius of the cone shape
    /// </summary>
    public readonly Sync<float> BaseRadius;

    /// <summary>
    /// Height of the cone shape
    /// </summary>
    public readonly Sync<float> Height;

    /// <summary>
    /// If true, particles will be emitted from the outside shell of the cone, rather than the bulk
    /// </summary>
    public readonly Sync<bool> EmitFromShell;

    /// <summary>
    /// Mode for determining the direction for new particles
    /// </summary>
    public readonly Sync<ConeEmitterDirection> DirectionMode;

    /// <summary>
    /// Weight of the randomness in direction
    /// </summary>
    [OldName("RandomDirection")]
    [Range(0f, 1f, "0.00")]
    public readonly Sync<float> RandomDirectionWeight;

    /// <summary>
    /// The forced reference direction
    /// </summary>
    [OldName("ForcedDirection")]
    public readonly Sync<float3> Direction;

    /// <summary>
    /// Mode for computing the particle direction relative to some space
    /// </summary>
    public readonly Sync<global::PhotonDust.DirectionTransformMode> DirectionTransformMode;

    /// <summary>
    /// Reference point used for the direction computation, can affect both point and vector transformation modes
    /// </summary>
    [OldName("DirectionReferencePoint")]
    public readonly Sync<float3> RelativeDirectionReferencePoint;

    /// <summary>
    /// Transformation applied to the particle directions after determining relative to reference space
    /// </summary>
    public readonly Sync<float3x3> DirectionPostTransform;

    /// <summary>
    /// Current serialization version for this emitter
    /// </summary>
    public override int Version => 2;

    /// <inheritdoc />
    protected override void OnAwake()
    {
        base.OnAwake();
        // Defaults for a new cone: radius 0.5 and height 1, emitting toward float3.Down in local
        // space, with an identity post transform.
        BaseRadius.Value = 0.5f;
        Height.Value = 1.0f;
        RelativeDirectionReferencePoint.Value = new float3(0, 1, 0);
        DirectionMode.Value = ConeEmitterDirection.LocalDirection;
        Direction.Value = float3.Down;
        DirectionTransformMode.Value = global::PhotonDust.DirectionTransformMode.NoTransform;
        DirectionPostTransform.Value = float3x3.Identity;
    }

    /// <inheritdoc />
    public override void UpdateParameters(global::PhotonDust.ConeEmitter emitter, Slot targetSpace)
    {
        // The base sets the shared transform parameters before the cone-specific ones.
        base.UpdateParameters(emitter, targetSpace);
        emitter.BaseRadius = BaseRadius;
        emitter.Height = Height;
        emitter.EmitFromShell = EmitFromShell;
        emitter.DirectionMode = DirectionMode;
        emitter.RandomDirectionWeight = RandomDirectionWeight;
        emitter.Direction = Direction;
        emitter.DirectionTransformMode = DirectionTransformMode;
        emitter.RelativeDirectionReferencePoint = RelativeDirectionReferencePoint;
        emitter.DirectionPostTransform = DirectionPostTransform.Value;
    }

    /// <inheritdoc />
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);

        // Scenes from the legacy loader store a bool "ForceDirection" instead of DirectionMode;
        // LegacyDirectionConverter turns it into the enum.
        if (control.CustomLoadData is LegacyPhotonDustLoader)
        {
            // Implementation for 2025.1.25.1
            control.LoadConvert<bool, ConeEmitterDirection, LegacyDirectionConverter>(DirectionMode, "ForceDirection", node);
            // Runs after every field has loaded, so the loaded data can't overwrite the forced
            // transform mode. Legacy scenes only ever use particle space point mode.
            control.OnLoaded(this, () =>
            {
                // Only values that could be set in 2025.1.25.1 are:
                // - RandomDirection
                // - LocalDirection
                // With added possibility to rotate before, so I'm forcing particle space.
                DirectionTransformMode.Value = global::PhotonDust.DirectionTransformMode.ParticleSpacePoint;
            }, 0);
        }
        else
        {
            // Only data saved at version 0 is adjusted. The fix runs after loading so it sees the
            // loaded mode values.
            if (control.GetTypeVersion(GetType()) < 1)
            {
                // Version 0 got a lot of things scrambled
                control.OnLoaded(this, () =>
                {
                    // Random directions are left exactly as loaded.
                    if (DirectionMode.Value == ConeEmitterDirection.RandomDirection)
                        return;

                    // An explicitly chosen transform mode is kept; only the untransformed default
                    // is changed.
                    if (DirectionTransformMode.Value == global::PhotonDust.DirectionTransformMode.NoTransform)
                    {
                        DirectionTransformMode.Value = global::PhotonDust.DirectionTransformMode.ParticleSpaceVector;
                    }
                }, 0);
            }
        }
    }

    [Category("Hidden")]
    public class LegacyDirectionConverter : FieldConverter<bool, ConeEmitterDirection>
    {
        protected override ConeEmitterDirection Convert(bool value)
        {
            // true maps to LocalDirection and false to RandomDirection.
            return value ? ConeEmitterDirection.LocalDirection : ConeEmitterDirection.RandomDirection;
        }
    }
}
