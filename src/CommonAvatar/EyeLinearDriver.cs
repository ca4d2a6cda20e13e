/*
 * Holds the per-eye settings that turn face-tracking style inputs into values written to linked
 * float fields, and the shared shaping helpers for that work. Each Eye keeps drive links for gaze,
 * lid, pupil and brow targets, plus input and output ranges for each one. OnAwake gives those
 * ranges identity or pupil-size defaults when an eye object is created. ProcessLook scales and
 * curves a single gaze value, and UpdateTarget remaps one value from its input range onto its
 * output range and writes it to a drive target.
 */
using System;
using Elements.Core;
using SkyFrost.Base;


namespace FenrefenEngine.CommonAvatar;


[Category(["Users/Common Avatar System/Face"])]
public partial class EyeLinearDriver : Component
{
    /// <summary>
    /// Pairs a reference to a float field with a scale factor. Lists of these exist separately for
    /// left, right and combined closing.
    /// </summary>
    public class EyeCloseLimit : SyncObject
    {
        public readonly SyncRef<IField<float>> Source;
        public readonly Sync<float> Multiplier;

        /// <summary>
        /// Multiplier starts at 1, so a new limit uses its source value unscaled until someone
        /// changes it.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            Multiplier.Value = 1;
        }
    }

    /// <summary>
    /// Holds one eye's drive links and its min/max input and output ranges. Each expression reads
    /// with the matching four Min/Max fields when passed to UpdateTarget.
    /// </summary>
    public class Eye : SyncObject
    {
        public readonly Sync<EyeSide> Side;
        public readonly SyncRef<Slot> ProjectionPlanePoint;

        public readonly FieldDrive<float2> PositionOffset;

        public readonly FieldDrive<float> LookLeft;
        public readonly FieldDrive<float> LookUp;
        public readonly FieldDrive<float> LookRight;
        public readonly FieldDrive<float> LookDown;

        public readonly FieldDrive<float> OpenCloseTarget;
        public readonly FieldDrive<float> PupilSizeTarget;
        public readonly FieldDrive<float> WidenTarget;
        public readonly FieldDrive<float> SqueezeTarget;
        public readonly FieldDrive<float> FrownTarget;
        public readonly FieldDrive<float> InnerBrowRaiseTarget;
        public readonly FieldDrive<float> InnerBrowLowerTarget;
        public readonly FieldDrive<float> OuterBrowRaiseTarget;
        public readonly FieldDrive<float> OuterBrowLowerTarget;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputCloseness;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputCloseness;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> OpenState;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> ClosedState;

        [Range(1.5f, 10f, "0.00")]
        public readonly Sync<float> MinInputPupilSize;
        [Range(1.5f, 10f, "0.00")]
        public readonly Sync<float> MaxInputPupilSize;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputPupilSize;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputPupilSize;


        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputWiden;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputWiden;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputWiden;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputWiden;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputSqueeze;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputSqueeze;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputSqueeze;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputSqueeze;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputFrown;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputFrown;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputFrown;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputFrown;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputInnerBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputInnerBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputInnerBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputInnerBrowRaise;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputInnerBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputInnerBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputInnerBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputInnerBrowLower;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputOuterBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputOuterBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputOuterBrowRaise;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputOuterBrowRaise;

        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinInputOuterBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxInputOuterBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MinOutputOuterBrowLower;
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> MaxOutputOuterBrowLower;

        [Range(0f, 4f, "0.00")]
        public readonly Sync<float> LookMultiply;
        [Range(0.25f, 4f, "0.00")]
        public readonly Sync<float> LookPower;

        internal float2 _computedOffset;
        internal bool _processOffset;

        /// <summary>
        /// Most expressions default to 0..1 in and 0..1 out, so the mapping leaves in-range values
        /// unchanged. Pupil size instead maps inputs 2..8 onto 0..1.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            MinInputCloseness.Value = 0;
            MaxInputCloseness.Value = 1;
            OpenState.Value = 0;
            ClosedState.Value = 1;
            MinInputPupilSize.Value = 2;
            MaxInputPupilSize.Value = 8;
            MinOutputPupilSize.Value = 0;
            MaxOutputPupilSize.Value = 1;
            MinInputWiden.Value = 0;
            MaxInputWiden.Value = 1;
            MinOutputWiden.Value = 0;
            MaxOutputWiden.Value = 1;
            MinInputSqueeze.Value = 0;
            MaxInputSqueeze.Value = 1;
            MinOutputSqueeze.Value = 0;
            MaxOutputSqueeze.Value = 1;
            MinInputFrown.Value = 0;
            MaxInputFrown.Value = 1;
            MinOutputFrown.Value = 0;
            MaxOutputFrown.Value = 1;
            MinInputInnerBrowRaise.Value = 0;
            MaxInputInnerBrowRaise.Value = 1;
            MinOutputInnerBrowRaise.Value = 0;
            MaxOutputInnerBrowRaise.Value = 1;
            MinInputInnerBrowLower.Value = 0;
            MaxInputInnerBrowLower.Value = 1;
            MinOutputInnerBrowLower.Value = 0;
            MaxOutputInnerBrowLower.Value = 1;
            MinInputOuterBrowRaise.Value = 0;
            MaxInputOuterBrowRaise.Value = 1;
            MinOutputOuterBrowRaise.Value = 0;
            MaxOutputOuterBrowRaise.Value = 1;
            MinInputOuterBrowLower.Value = 0;
            MaxInputOuterBrowLower.Value = 1;
            MinOutputOuterBrowLower.Value = 0;
            MaxOutputOuterBrowLower.Value = 1;
            // A multiplier and power of 1 make ProcessLook return the input clamped to 0..1 and
            // nothing more.
            LookMultiply.Value = 1;
            LookPower.Value = 1;
        }

        /// <summary>
        /// Scales first, clamps to 0..1, then raises to LookPower. With LookMultiply 2 and
        /// LookPower 1, an input of 0.5 gives 1. With multiplier 1 and power 2, 0.5 gives 0.25.
        /// Negative inputs clamp to 0.
        /// </summary>
        public float ProcessLook(float value)
        {
            // Clamping before Pow keeps the base in 0..1, so a positive power also yields a result
            // in 0..1.
            return MathX.Pow(MathX.Clamp01(value * LookMultiply.Value), LookPower.Value);
        }
    }

    public enum ClampMode
    {
        Circle,
        Square
    }

    /// <summary>
    /// Gaze and closing values are read through this EyeManager reference.
    /// </summary>
    public readonly SyncRef<EyeManager> EyeManager;

    public readonly Sync<float2> ProjectionPlaneSize;
    public readonly Sync<float> ProjectionPointDistance;
    public readonly Sync<float2> PositionOffsetCenter;
    public readonly Sync<float2> PositionOffsetRange;

    public readonly Sync<float> MinimumTargetPointDistance;
    public readonly Sync<ClampMode> PositionClampMode;

    /// <summary>
    /// Three separate lists keep limits for each side apart from limits that apply to both eyes.
    /// </summary>
    public readonly SyncList<EyeCloseLimit> LeftCloseSubtractLimits;
    public readonly SyncList<EyeCloseLimit> RightCloseSubtractLimits;
    public readonly SyncList<EyeCloseLimit> CombinedCloseSubtractLimits;

    public readonly SyncList<Eye> Eyes;


    /// <summary>
    /// Maps value linearly from the minIn..maxIn range onto the minOut..maxOut range, clamping at
    /// both ends. It writes only to target's linked field. If minOut is greater than maxOut, the
    /// output runs the other way.
    /// </summary>
    private void UpdateTarget(FieldDrive<float> target, float value, float minIn, float maxIn, float minOut, float maxOut)
    {
        // An unlinked drive has no field to write, so the method returns before doing any math.
        if (!target.IsLinkValid)
        {
            return;
        }

        // Gives value's position within the input range. For a pupil size of 5 with the 2..8
        // defaults, this is (5 - 2) / 6 = 0.5.
        value = MathX.InverseLerp(minIn, maxIn, value);
        // Holds out-of-range inputs at the ends. A pupil size of 10 gives 1.33 above, which clamps
        // to 1, so the output equals maxOut.
        value = MathX.Clamp01(value);
        // Converts the 0..1 fraction back into the output range. With outputs of 0.2..0.6, a
        // fraction of 0.5 writes 0.4.
        target.Target.Value = MathX.Lerp(minOut, maxOut, value);
    }
}
