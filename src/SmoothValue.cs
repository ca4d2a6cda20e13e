/*
 * Eases a driven field of an engine primitive type toward TargetValue, using the type's Coder
 * SmoothLerp at Time.Delta times Speed, with Speed defaulting to 10. With WriteBack on, writes to
 * the driven field become the new target. The intermediate state is seeded from the target when
 * the drive links, and it is discarded whenever the link is invalid.
 */
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class SmoothValue<T> : Component
{
    /// <summary>
    /// Only types whose Coder supports SmoothLerp can be used.
    /// </summary>
    public static bool IsValidGenericType => Coder<T>.SupportsSmoothLerp;

    public readonly Sync<T> TargetValue;
    public readonly Sync<float> Speed;
    public readonly Sync<bool> WriteBack;
    public readonly FieldDrive<T> Value;

    private bool _intermediateInitialized;
    private T _intermediate;

    protected override void OnAwake()
    {
        base.OnAwake();

        Speed.Value = 10f;
        TargetValue.Value = Coder<T>.Default;
        Value.SetupValueSetHook((field, value) =>
        {
            if (WriteBack.Value)
            {
                TargetValue.Value = value;
            }
        });
    }

    protected override void OnCommonUpdate()
    {
        if (Value.IsLinkValid)
        {
            if (!_intermediateInitialized)
            {
                // Seeding from the target gives the interpolation a known starting point after
                // each relink.
                _intermediate = TargetValue.Value;
                _intermediateInitialized = true;
            }

            Value.Target.Value = Coder<T>.SmoothLerp(Value.Target.Value, TargetValue.Value, ref _intermediate,
                Time.Delta * Speed.Value);
        }
        else
        {
            // Clearing the flag makes the next valid link reseed the intermediate state.
            _intermediateInitialized = false;
        }
    }
}
