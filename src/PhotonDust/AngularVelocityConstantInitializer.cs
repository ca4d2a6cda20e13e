/*
 * Gives the native module one angular velocity, edited in degrees and stored in radians.
 */
using System;
using Elements.Core;
using PhotonDust;

namespace FenrefenEngine.PhotonDust;

public class AngularVelocityConstantInitializer : ConstantValueInitializer<global::PhotonDust.AngularVelocityConstantInitializer, float>
{
    protected override void OnAwake()
    {
        base.OnAwake();
        // Default is 90 degrees.
        Value.Value = 90f;
    }

    public override void UpdateParameters(ParticleModuleBindingManager<global::PhotonDust.AngularVelocityConstantInitializer> manager)
    {
        // Multiplying by π/180 turns 90 into about 1.5708.
        manager.NativeModule.Value = (float)Value * ((float)Math.PI / 180f);
    }
}
