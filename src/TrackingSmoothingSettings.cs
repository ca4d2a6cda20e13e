using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Controls the amount of smoothing the tracking data receives, used for making avatar look like they
/// are moving much smoother.
///
/// Lower values (1) mean more smoothing, while higher values (100) have less smoothing.
///
/// Keep in mind that the smoothing will introduce deviation between the performer's actual movement and what others see.
/// </summary>
[SettingCategory("Devices")]
[Category("Hidden")]
public class TrackingSmoothingSettings : SettingComponent<TrackingSmoothingSettings>
{
    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> HandPositionSmoothing;

    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> HandRotationSmoothing;

    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> FeetPositionSmoothing;

    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> FeetRotationSmoothing;

    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> HipsPositionSmoothing;

    [SettingProperty]
    [Range(1f, 100f, "0.00")]
    public readonly Sync<float?> HipsRotationSmoothing;

    /// <summary>
    /// Returns the hand, feet or hips position value, or null for nodes without a setting. Null is
    /// also the default for every position value, so callers must handle null either way.
    /// </summary>
    public float? GetPositionSmoothing(BodyNode node)
    {
        // Matches on the GetLeftSide result, so only left-side nodes and Hips are listed here; any
        // other node gets null.
        switch (node.GetLeftSide())
        {
            case BodyNode.LeftHand:
            case BodyNode.LeftController:
                return HandPositionSmoothing.Value;
            case BodyNode.LeftFoot:
                return FeetPositionSmoothing.Value;
            case BodyNode.Hips:
                return HipsPositionSmoothing.Value;
            default:
                return null;
        }
    }

    public float? GetRotationSmoothing(BodyNode node)
    {
        switch (node.GetLeftSide())
        {
            case BodyNode.LeftHand:
            case BodyNode.LeftController:
                return HandRotationSmoothing.Value;
            case BodyNode.LeftFoot:
                return FeetRotationSmoothing.Value;
            case BodyNode.Hips:
                return HipsRotationSmoothing.Value;
            default:
                return null;
        }
    }

    protected override void OnAwake()
    {
        base.OnAwake();

        this.ResetToDefault();
    }

    /// <summary>
    /// Only foot and hip rotation get a value of 20 by default; the rest stay null. On the 1 to 100
    /// range, 1 smooths most and 100 least.
    /// </summary>
    public override void ResetToDefault()
    {
        this.HandPositionSmoothing.Value = null;
        this.HandRotationSmoothing.Value = null;
        this.FeetPositionSmoothing.Value = null;
        this.FeetRotationSmoothing.Value = 20.0f;
        this.HipsPositionSmoothing.Value = null;
        this.HipsRotationSmoothing.Value = 20.0f;
    }
}
