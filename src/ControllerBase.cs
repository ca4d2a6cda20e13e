/*
 * Shared base for hand controllers. Deadzone settings are read from the engine's input config on
 * every access. Subclasses supply the device model, the action inputs, the intervals and the
 * bindings. The generic subclass adds ApplyState, which concrete controllers implement to push one
 * frame of device state into their inputs, passing values through FilterTrigger and FilterAxis on
 * the way.
 */
using Elements.Core;
using Renderite.Shared;
using System;

namespace FenrefenEngine;

public abstract class ControllerBase : TrackedObject, IStandardController, IInputDevice, IBatteryLevel, IBindableController, IDualBindingController, IBindingGenerator, IVibrationDevice
{
    /// <summary>
    /// Falls back to 0 (no deadzone) when the config or its Inputs section is absent. AxisDeadzone
    /// below does the same.
    /// </summary>
    public float TriggerDeadzone => Input.Engine.Config?.Inputs?.TriggerDeadzone ?? 0.0f;

    public float AxisDeadzone => Input.Engine.Config?.Inputs?.AxisDeadzone ?? 0.0f;

    [AnalogQuantization(-1f, 1f, (byte) 10, (byte) 240, 0, false)]
    public readonly Analog BatteryLevel;

    [AnalogQuantization(0.0f, 1f, (byte) 10, (byte) 240, -1, true)]
    public readonly Digital BatteryCharging;

    public Action<double> VibrationCallback;

    public Chirality Side { get; set; }

    Analog IBatteryLevel.BatteryLevel => this.BatteryLevel;
    Digital IBatteryLevel.BatteryCharging => this.BatteryCharging;

    public void Vibrate(double time)
    {
        // The global vibration setting gates every request. A null callback also makes this call a
        // no-op.
        if (!Input.ControllerVibrationEnabled) return;

        VibrationCallback?.Invoke(time);
    }

    public abstract string DeviceModel { get; }

    public abstract string LeftTutorialModel { get; }

    public abstract string RightTutorialModel { get; }

    public abstract Analog Strength { get; }

    public abstract Analog2D Axis { get; }

    public abstract Digital TouchingStrength { get; }

    public abstract Digital TouchingAxis { get; }

    public abstract Digital ActionPrimary { get; }

    public abstract Digital ActionMenu { get; }

    public abstract Digital ActionGrab { get; }

    public abstract Digital ActionSecondary { get; }

    public abstract void BindNodeActions(InputGroup group, IInputNode node, string name = null);

    public abstract void Bind(InputGroup group);

    public abstract double ShortInterval { get; }

    public abstract double MediumInterval { get; }

    public abstract double LongInterval { get; }

    protected float FilterTrigger(float trigger) => MathX.Deadzone(trigger, this.TriggerDeadzone);

    /// <summary>
    /// Applies a radial deadzone to the 2D axis, whereas FilterTrigger applies a scalar deadzone to
    /// a single value.
    /// </summary>
    protected float2 FilterAxis(in float2 axis) => MathX.RadialDeadzone(in axis, this.AxisDeadzone);
}

public abstract class ControllerBase<S> : ControllerBase where S : VR_ControllerState
{
	/// <summary>
	/// Receives one frame of device state; deltaTime is passed on to the analog inputs along with
	/// their new values.
	/// </summary>
	public abstract void ApplyState(S state, float deltaTime);
}
