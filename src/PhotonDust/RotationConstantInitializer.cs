/*
 * Sets one rotation angle on the native module, edited in degrees and stored in radians.
 */
using System;
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class RotationConstantInitializer : ConstantValueInitializer<global::PhotonDust.RotationConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        Value.Value = 0f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.RotationConstantInitializer> manager)
    {
        // Multiplying by π/180 turns 180 into about 3.1416, and the default 0 stays 0.
        manager.NativeModule.Value = (float)Value * ((float)Math.PI / 180f);
    }
}
