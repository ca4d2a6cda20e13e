/*
 * Traces a projectile path by stepping a BallisticStepper from an initial position and velocity
 * under gravity and drag, and lays a strip or tube segment at each point reached.
 * PrepareAssetUpdateData resets the stepper and snapshots the settings. UpdateMeshData consumes
 * that state while stepping, so each update needs a fresh prepare first. The builder is kept
 * between updates unless the point count, the sidedness or the shape changes. Existing segments
 * are overwritten in place, and any left over from a longer earlier path are trimmed.
 */
using Elements.Assets;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Procedural Meshes")]
public class BallisticPathMesh : ProceduralMesh
{
    public readonly Sync<float3> InitialPosition;

    public readonly Sync<float3> InitialVelocity;

    public readonly Sync<float3> Gravity;

    public readonly Sync<float> Drag;

    public readonly Sync<StepMode> Mode;

    public readonly Sync<float> StepSize;

    public readonly Sync<float> TotalUnits;

    public readonly Sync<PathShape> Shape;

    public readonly Sync<float> Size;

    public readonly Sync<int> Points;

    public readonly Sync<bool> DualSided;

    public readonly Sync<float3> Up;

    public readonly Sync<float> DistanceSizeGrowth;

    public readonly Sync<float> MinGrownSize;

    public readonly Sync<float> MaxGrownSize;

    public readonly Sync<bool> UseLastSegment;

    public readonly Sync<float3> LastSegmentPosition;

    private StripBuilder stripBuilder;

    private TubeBuilder tubeBuilder;

    private float remainingUnits;

    private float stepSize;

    private bool useLastSegment;

    private float3 lastSegmentPosition;

    private float minStepSize;

    private StepMode mode;

    private PathShape shape;

    private bool dualSided;

    private float size;

    private float sizeGrowth;

    private float minSizeGrowth;

    private float maxSizeGrowth;

    private float3 up;

    private int points;

    /// <summary>
    /// The stepper is advanced in place during UpdateMeshData, and its position and velocity are
    /// reset in PrepareAssetUpdateData.
    /// </summary>
    private BallisticStepper stepper = new BallisticStepper();

    /// <summary>
    /// This equals the divisor used for the minimum step size in PrepareAssetUpdateData.
    /// </summary>
    public const int MAX_TOTAL_STEPS = 20000;

    public enum StepMode
    {
        Time,
        Distance
    }

    public enum PathShape
    {
        Stripe,
        Tube
    }

    protected override void OnAwake()
    {
        Gravity.Value = float3.Down;
        InitialVelocity.Value = float3.Forward;
        Drag.Value = 0.1f;
        Mode.Value = StepMode.Distance;
        StepSize.Value = 0.1f;
        TotalUnits.Value = 10f;
        Size.Value = 0.01f;
        Up.Value = float3.Up;
        MinGrownSize.Value = 0f;
        MaxGrownSize.Value = float.MaxValue;
    }

    protected override void ClearMeshData()
    {
        stripBuilder = null;
        tubeBuilder = null;
    }

    protected override void PrepareAssetUpdateData()
    {
        stepper.Position = InitialPosition;
        stepper.Velocity = InitialVelocity;
        stepper.Drag = Drag;
        stepper.Gravity = Gravity;
        remainingUnits = TotalUnits;
        stepSize = StepSize;
        useLastSegment = UseLastSegment;
        lastSegmentPosition = LastSegmentPosition;
        // The minimum step size caps the step count. With TotalUnits 10 it is 0.0005, so a
        // StepSize of 0.0001 is raised to 0.0005, which gives at most 20000 steps.
        minStepSize = remainingUnits / 20000f;
        stepSize = MathX.Max(minStepSize, stepSize);
        mode = Mode.Value;
        shape = Shape.Value;
        dualSided = DualSided.Value;
        size = Size;
        sizeGrowth = DistanceSizeGrowth;
        minSizeGrowth = MinGrownSize;
        maxSizeGrowth = MaxGrownSize;
        up = Up;
        // A stripe segment always has two edge points, and a tube ring needs at least three.
        if (shape == PathShape.Stripe)
            points = 2;
        else
            points = MathX.Max(3, Points.Value);
    }

    /// <summary>
    /// The callers ask for indices in increasing order from zero, so when the index equals the
    /// segment count, the appended segment lands at that index.
    /// </summary>
    private Segment GetOrAddSegment(int index)
    {
        if (shape == PathShape.Stripe)
            return stripBuilder.SegmentCount > index ? stripBuilder[index] : stripBuilder.AddSegment();
        return tubeBuilder.SegmentCount > index ? tubeBuilder[index] : tubeBuilder.AddSegment();
    }

    private void RemoveLastPathSegment()
    {
        if (shape == PathShape.Stripe)
            stripBuilder.RemoveLastSegment();
        else
            tubeBuilder.RemoveLastSegment();
    }

    protected override void UpdateMeshData(MeshX meshx)
    {
        // Only one builder is non-null at a time, so this picks whichever one exists.
        SegmentedBuilder activeBuilder = (SegmentedBuilder)tubeBuilder ?? stripBuilder;
        // The builder is rebuilt when none exists, when the point count or sidedness differs, or
        // when the shape switched between stripe and tube.
        if (activeBuilder == null || activeBuilder.Points != points || activeBuilder.DualSided != dualSided || (shape == PathShape.Stripe && activeBuilder is TubeBuilder) || (shape == PathShape.Tube && activeBuilder is StripBuilder))
        {
            activeBuilder?.Remove();
            stripBuilder = null;
            tubeBuilder = null;
            if (shape == PathShape.Stripe)
                activeBuilder = stripBuilder = new StripBuilder(meshx, points, SegmentedBuilder.Ends.None, dualSided: dualSided);
            else
                activeBuilder = tubeBuilder = new TubeBuilder(meshx, points, SegmentedBuilder.Ends.Cap, shading: SegmentedBuilder.Shading.Flat, suppressAborted: false);
            activeBuilder.AutoGenerateUV = true;
            activeBuilder.AutoOrientSegments = true;
        }
        activeBuilder.Up = up;
        int segments = 0;
        // A segment is written at the current position before the remaining units are checked, so
        // the path has one more segment than steps. With TotalUnits 10 and StepSize 0.1 there are
        // 100 steps and 101 segments.
        while (true)
        {
            Segment segment = GetOrAddSegment(segments++);
            segment.Position = stepper.Position;
            if (shape == PathShape.Stripe)
                ((StripSegment)segment).Width = size;
            else
                ((TubeSegment)segment).Radius = size;
            if (remainingUnits <= 0f)
                break;
            // The final step is shortened to what remains. For example, with 0.05 left and a step
            // of 0.1, the step is 0.05.
            float step = MathX.Min(stepSize, remainingUnits);
            remainingUnits -= step;
            if (mode == StepMode.Distance)
            {
                stepper.StepDistance(step);
                // Growth applies only when positive. It is scaled by the step length here, and by
                // the actual displacement in time mode, and is clamped to the min and max sizes.
                // The new size shows from the next segment on.
                if (sizeGrowth > 0f)
                {
                    size += step * sizeGrowth;
                    size = MathX.Clamp(size, minSizeGrowth, maxSizeGrowth);
                }
            }
            else
            {
                float3 displacement = stepper.StepTime(step);
                if (sizeGrowth > 0f)
                {
                    size += displacement.Magnitude * sizeGrowth;
                    size = MathX.Clamp(size, minSizeGrowth, maxSizeGrowth);
                }
            }
        }
        // An optional extra segment is placed at a fixed position and takes the final grown size.
        if (useLastSegment)
        {
            Segment lastSegment = GetOrAddSegment(segments++);
            lastSegment.Position = lastSegmentPosition;
            if (shape == PathShape.Stripe)
                ((StripSegment)lastSegment).Width = size;
            else
                ((TubeSegment)lastSegment).Radius = size;
        }
        // Segments beyond this run's count are left over from an earlier, longer path and are
        // removed from the end.
        while (activeBuilder.SegmentCount > segments)
            RemoveLastPathSegment();
        activeBuilder.Update();
    }
}
