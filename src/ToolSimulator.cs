using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// <para>Simulates a tool's operation via state replication and sync member values exposed in the inspector.
/// This lets you interact with tools as though you were actually holding them, setting the <see cref="Primary"/> and <see cref="Secondary"/>
/// to true/false on, and stimulating the <see cref="Strength"/> and <see cref="Axis"/> values, letting you simulate the use of a tool.
/// Useful for debugging but be careful to toggle things back if you don't want them running.</para>
///
/// <para>Can respect the <see cref="SimulatingUser"/> for scoping the simulation to a specific user.</para>
/// </summary>
[Category(new string[] { "Utility" })]
[OldTypeName("FenrefenEngine.TooltipSimulator")]
public class ToolSimulator : Component
{
    [OldName("Tooltip")]
    public readonly SyncRef<ITool> Tool;

    public readonly SyncRef<User> SimulatingUser;
    public readonly Sync<bool> Primary;
    public readonly Sync<bool> Secondary;
    public readonly Sync<float> Strength;
    public readonly Sync<float2> Axis;


    private ITool _lastTool;

    private Digital _primary = new Digital();
    private Digital _secondary = new Digital();

    /// <summary>
    /// Whether any <see cref="ToolSimulator"/> is currently simulating
    /// </summary>
    public static bool IsSimulating;

    protected override void OnCommonUpdate()
    {
        // Without a chosen user only the authority simulates; with one only that user does, so the
        // tool is driven exactly once.
        if (SimulatingUser.Target == null ? !World.IsAuthority : !SimulatingUser.Target.IsLocalUser)
        {
            return;
        }
        try
        {
            // The static flag is true only while this method runs and is reset in the finally
            // block even if a callback throws.
            IsSimulating = true;
            // if tool changes, we want to stop the primary and secondary so new tool doesn't start with them enabled
            if (Tool.Target != _lastTool)
            {
                if (_lastTool != null)
                {
                    try
                    {
                        World.UpdateManager.NestCurrentlyUpdating(_lastTool);
                        // Held buttons are released on the old tool so it is not left mid-press.
                        if (_primary.Held)
                        {
                            _lastTool.OnPrimaryRelease();
                        }
                        if (_secondary.Held)
                        {
                            _lastTool.OnSecondaryRelease();
                        }
                    }
                    finally
                    {
                        World.UpdateManager.PopCurrentlyUpdating(_lastTool);
                    }
                }
                _lastTool = Tool.Target;

                // Button state is cleared, so a button still set true gives the new tool a fresh
                // press.
                _primary.UpdateState(false);
                _secondary.UpdateState(false);
            }

            if (_lastTool != null)
            {
                try
                {
                    World.UpdateManager.NestCurrentlyUpdating(_lastTool);
                    _primary.UpdateState(Primary.Value);
                    _secondary.UpdateState(Secondary.Value);

                    // Digital reports press on the first true frame, hold afterwards and release
                    // on the first false frame; only one callback fires per button per frame.
                    if (_primary.Pressed)
                    {
                        _lastTool.OnPrimaryPress();
                    }
                    else if (_primary.Held)
                    {
                        _lastTool.OnPrimaryHold();
                    }
                    else if (_primary.Released)
                    {
                        _lastTool.OnPrimaryRelease();
                    }

                    if (_secondary.Pressed)
                    {
                        _lastTool.OnSecondaryPress();
                    }
                    else if (_secondary.Held)
                    {
                        _lastTool.OnSecondaryHold();
                    }
                    else if (_secondary.Released)
                    {
                        _lastTool.OnSecondaryRelease();
                    }

                    // Update runs every frame after the button callbacks, with the raw Strength
                    // and Axis values.
                    _lastTool.Update(Strength, Axis, _primary, _secondary);
                }
                finally
                {
                    World.UpdateManager.PopCurrentlyUpdating(_lastTool);
                }
            }
        }
        finally
        {
            IsSimulating = false;
        }
    }
}
