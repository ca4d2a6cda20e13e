/*
 * Aims particles at a point. The target point and up vector are given in PointSpace, or in the
 * binding system's target space when PointSpace is unset. Both are converted into that target
 * space. The module asks for continuous updates because the converted values change whenever
 * either space moves.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine.PhotonDust;

public class OrientAtPoint : ParticleSystemModule<global::PhotonDust.OrientAtPoint>
{
    public readonly RootSpace PointSpace;
    public readonly Sync<float3> TargetPoint;
    public readonly Sync<float3> Up;

    public override bool RequiresContinuousUpdates => true;

    protected override void OnAwake()
    {
        base.OnAwake();
        Up.Value = float3.Up;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.OrientAtPoint> manager)
    {
        var targetSpace = manager.BindingManager.BindingSystem.TargetSpace;
        // With no PointSpace, the conversion runs from the target space into itself and leaves the
        // values unchanged.
        var refSpace = PointSpace.Space ?? targetSpace;
        manager.NativeModule.TargetPoint = refSpace.LocalPointToSpace(TargetPoint.Value, targetSpace);
        manager.NativeModule.Up = refSpace.LocalDirectionToSpace(Up.Value, targetSpace);
    }
}
