/*
 * Drives avatar blendshape weights from mouth and face tracking data, and can build its own set of
 * drivers by guessing what each blendshape does from its name. Each entry in ExpressionDrivers
 * pairs one AvatarExpression with one float field. On every common update, Eval reads that
 * expression from the mouth tracking source, the result is damped by the current voice volume,
 * mapped into the entry's Min..Max range and scaled by the strength multiplier. AutoAssign runs
 * the naming heuristics (DetermineExpression, DetermineTarget) over every skinned mesh under the
 * slot, resolves duplicates and overlapping composite shapes, and appends the drivers it keeps.
 * Equipping the avatar object links the tracking source, and dequipping unlinks it so all driven
 * fields fall back to 0.
 */
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine.CommonAvatar;

/// <summary>
/// Avatar face component that writes tracked expression values into blendshapes. It also plugs into
/// the avatar equip cycle (IAvatarObjectComponent) and adds an auto assign button to its inspector
/// (ICustomInspector).
/// </summary>
[Category(["Users/Common Avatar System/Face"])]
public class AvatarExpressionDriver : Component, IAvatarObjectComponent, ICustomInspector
{
    /// <summary>
    /// One synchronized mapping from a single expression to a single driven float field, together
    /// with its output range and how strongly voice volume damps it. OnCommonUpdate only evaluates
    /// entries whose Target link is valid, so an entry left without a target costs nothing and has
    /// no effect.
    /// </summary>
    public class ExpressionDriver : SyncObject
    {
        /// <summary>
        /// The driven float, usually a blendshape weight. While it is linked, this component owns
        /// the field's value and overwrites it on every update.
        /// </summary>
        public readonly FieldDrive<float> Target;

        /// <summary>
        /// Which tracked quantity Eval reads for this entry. Any expression with no case in Eval
        /// yields 0, which Lerp then maps to Min.
        /// </summary>
        public readonly Sync<AvatarExpression> Expression;

        /// <summary>
        /// Passed to Eval as its estimate flag, and from there to the Get… methods of the tracking
        /// source. It has no effect on expressions that Eval reads straight from properties, such
        /// as the tongue, jaw or lip axes.
        /// </summary>
        public readonly Sync<bool> EstimateIfNotTracked;

        /// <summary>
        /// Output value for an evaluated 0. The inspector limits it to 0..2, but AddExpression sets
        /// -1 in code for the horizontal jaw.
        /// </summary>
        [Range(0f, 2f, "0.00")]
        public readonly Sync<float> Min;

        /// <summary>
        /// Output value for an evaluated 1. When Max is below Min, the mapping is reversed.
        /// </summary>
        [Range(0f, 2f, "0.00")]
        public readonly Sync<float> Max;

        /// <summary>
        /// How much of the current VolumeSupressionWeight is taken off this expression. 0 ignores
        /// volume, and 1 with full volume scales the expression to 0 before it is mapped into
        /// Min..Max.
        /// </summary>
        [Range(0f, 1f, "0.00")]
        public readonly Sync<float> VolumeSupressionStrength;

        /// <summary>
        /// Defaults for a new entry: a plain 0..1 output, no volume damping, and estimation on.
        /// </summary>
        protected override void OnAwake()
        {
            base.OnAwake();
            Min.Value = 0f;
            Max.Value = 1f;
            VolumeSupressionStrength.Value = 0f;
            EstimateIfNotTracked.Value = true;
        }

        /// <summary>
        /// Resets this entry's damping to the built-in default for its current Expression. If
        /// Expression changes later, this has to be called again for the default to follow.
        /// </summary>
        public void SetDefaultSupressionStrength()
        {
            VolumeSupressionStrength.Value = DefaultSupressionWeight(Expression.Value);
        }
    }

    /// <summary>
    /// Working record used only within AutoAssign(SkinnedMeshRenderer). It holds one blendshape
    /// that matched an expression, the facial region guessed for it, and its split name parts, and
    /// it is used to choose among blendshapes that claim the same expression.
    /// </summary>
    public class ExpressionCandidate
    {
        /// <summary>
        /// Tie-break priority, set only when several blendshapes compete for one expression: 5 if
        /// the name parts contain "jaw", 4 for "lip", 3 for "mouth", and otherwise left at 0.
        /// </summary>
        public int score;

        public readonly AvatarExpression expression;

        /// <summary>
        /// Region from DetermineTarget. It is used to drop Unknown entries when a located one
        /// exists, to keep only one MouthJaw entry per expression, and to match composites against
        /// their parts.
        /// </summary>
        public readonly FaceTarget target;

        public readonly IField<float> field;

        /// <summary>
        /// Name parts from NameHeuristicsHelper.SplitName. Its Count is the first sort key, so a
        /// name with more parts wins over a shorter one.
        /// </summary>
        public readonly List<string> names;

        public ExpressionCandidate(AvatarExpression expression, FaceTarget target, IField<float> field, List<string> names)
        {
            this.expression = expression;
            this.target = target;
            this.field = field;
            this.names = names;
        }
    }

    /// <summary>
    /// Coarse facial region taken from blendshape name parts. Unknown means no region word was
    /// found.
    /// </summary>
    public enum FaceTarget
    {
        Unknown,
        MouthJaw,
        Nose,
        Eyes,
        Teeth
    }

    /// <summary>
    /// Name markers used by DetermineExpression as exact whole-name matches and by DetermineTarget
    /// as name-part matches. The two _EYES constants select the Eyes region, while the _MOUTH
    /// constants and JP_TONGUE_OUT select MouthJaw.
    /// </summary>
    public const string JP_SMILE_EYES = "笑い";

    public const string JP_ANGRY_EYES = "敵意";

    public const string JP_SMILE_MOUTH = "にっこり";

    public const string JP_SAD_MOUTH = "∧";

    public const string JP_ANGRY_MOUTH = "□";

    public const string JP_TONGUE_OUT = "ぺろっ";

    /// <summary>
    /// Tracking source that Eval reads from. OnEquip fills it and OnDequip clears it. While it is
    /// null, every linked target is held at 0.
    /// </summary>
    public readonly SyncRef<IMouthTrackingSourceComponent> DataSource;

    /// <summary>
    /// Global scale applied after the Min..Max mapping. It defaults to 1, and the inspector allows
    /// 0.1..2.
    /// </summary>
    [Range(0.1f, 2f, "0.00")]
    public readonly Sync<float> StrengthMultiplier;

    /// <summary>
    /// Volume level used for damping. If both sources are set, this one wins and SilenceSource is
    /// ignored.
    /// </summary>
    public readonly SyncRef<IField<float>> VolumeSource;

    /// <summary>
    /// Silence level, used as 1 minus its value only when VolumeSource is unset, so a silence of
    /// 0.8 gives a damping weight of 0.2.
    /// </summary>
    public readonly SyncRef<IField<float>> SilenceSource;

    /// <summary>
    /// Synchronized list of all drivers. AutoAssign appends to it and never removes or dedupes
    /// existing entries.
    /// </summary>
    public readonly SyncList<ExpressionDriver> ExpressionDrivers;

    /// <summary>
    /// Type version checked in OnLoading: data saved under version 0 gets migration steps, while
    /// data at version 1 loads as is.
    /// </summary>
    public override int Version => 1;

    /// <summary>
    /// Current voice loudness for damping, taken in order from VolumeSource, then from 1 minus
    /// SilenceSource, and 0 when neither is set so that nothing is damped. The value is passed
    /// through unclamped.
    /// </summary>
    public float VolumeSupressionWeight
    {
        get
        {
            if (VolumeSource.Target != null)
            {
                return VolumeSource.Target.Value;
            }

            if (SilenceSource.Target != null)
            {
                return 1f - SilenceSource.Target.Value;
            }

            return 0f;
        }
    }

    /// <summary>
    /// Built-in damping per expression: 0.5 for the grin, angry, lip raise and pout families, 0.75
    /// for JawOpen, and 0 for everything else. These mouth shapes are damped while the user is
    /// speaking.
    /// </summary>
    public static float DefaultSupressionWeight(AvatarExpression expression)
    {
        return expression switch
        {
            AvatarExpression.Grin => 0.5f,
            AvatarExpression.GrinLeft => 0.5f,
            AvatarExpression.GrinRight => 0.5f,
            AvatarExpression.Angry => 0.5f,
            AvatarExpression.LipRaiseUpperLeft => 0.5f,
            AvatarExpression.LipRaiseUpperRight => 0.5f,
            AvatarExpression.LipRaiseLowerLeft => 0.5f,
            AvatarExpression.LipRaiseLowerRight => 0.5f,
            AvatarExpression.LipRaiseUpper => 0.5f,
            AvatarExpression.LipRaiseLower => 0.5f,
            AvatarExpression.Pout => 0.5f,
            AvatarExpression.PoutLeft => 0.5f,
            AvatarExpression.PoutRight => 0.5f,
            AvatarExpression.JawOpen => 0.75f,
            _ => 0f,
        };
    }

    private float Eval(IMouthTrackingSource mouth, AvatarExpression expression, bool estimate = true)
    {
        float x;

        switch (expression)
        {
            case AvatarExpression.SmileLeft:
                return mouth.GetSmileLeft(estimate);
            case AvatarExpression.SmileRight:
                return mouth.GetSmileRight(estimate);
            case AvatarExpression.Smile:
                // Two-sided smile is the mean of both sides, for example a left of 0.8 and a right
                // of 0.2 give 0.5. The other paired cases below follow the same pattern.
                x = mouth.GetSmileLeft(estimate);
                float smileRight = mouth.GetSmileRight(estimate);
                return MathX.Average(ref x, ref smileRight);
            case AvatarExpression.SmirkLeft:
                return mouth.GetSmirkLeft(estimate);
            case AvatarExpression.SmirkRight:
                return mouth.GetSmirkRight(estimate);
            case AvatarExpression.FrownLeft:
                return mouth.GetFrownLeft(estimate);
            case AvatarExpression.FrownRight:
                return mouth.GetFrownRight(estimate);
            case AvatarExpression.Frown:
                x = mouth.GetFrownLeft(estimate);
                float frownRight = mouth.GetFrownRight(estimate);
                return MathX.Average(ref x, ref frownRight);
            case AvatarExpression.MouthDimpleLeft:
                return mouth.GetMouthDimpleLeft(estimate);
            case AvatarExpression.MouthDimpleRight:
                return mouth.GetMouthDimpleRight(estimate);
            case AvatarExpression.MouthDimple:
                x = mouth.GetMouthDimpleLeft(estimate);
                float mouthDimpleRight = mouth.GetMouthDimpleRight(estimate);
                return MathX.Average(ref x, ref mouthDimpleRight);
            case AvatarExpression.TongueOut:
                // The tongue vector's z is its out amount, and TongueRaise and TongueExtend below
                // split that range in two.
                return mouth.Tongue.z;
            case AvatarExpression.TongueRaise:
                // Uses the first half of tongue z: a z of 0.25 gives 0.5, and any z of 0.5 or more
                // gives 1. TongueExtend uses the second half, so a z of 0.75 gives 0.5 there.
                return MathX.Clamp01(MathX.InverseLerp(0f, 0.5f, mouth.Tongue.z));
            case AvatarExpression.TongueExtend:
                return MathX.Clamp01(MathX.InverseLerp(0.5f, 1f, mouth.Tongue.z));
            case AvatarExpression.TongueLeft:
                // Negative x means left: an x of -0.6 gives TongueLeft 0.6 and TongueRight 0.
                return MathX.Max(-mouth.Tongue.x, 0f);
            case AvatarExpression.TongueRight:
                return MathX.Max(mouth.Tongue.x, 0f);
            case AvatarExpression.TongueUp:
                return MathX.Max(mouth.Tongue.y, 0f);
            case AvatarExpression.TongueDown:
                return MathX.Max(-mouth.Tongue.y, 0f);
            case AvatarExpression.TongueRoll:
                return mouth.TongueRoll;
            case AvatarExpression.TongueHorizontal:
                // Maps x from -1..1 to 0..1, so a centred tongue gives 0.5 and an x of -0.4 gives
                // 0.3.
                return mouth.Tongue.x * 0.5f + 0.5f;
            case AvatarExpression.TongueVertical:
                return mouth.Tongue.y * 0.5f + 0.5f;
            case AvatarExpression.TongueUpLeft:
                // Diagonal tongue directions are the product of their two one-sided axes, for
                // example up 0.5 and left 0.6 give 0.3. Either axis at 0 gives 0.
                return Eval(mouth, AvatarExpression.TongueUp) * Eval(mouth, AvatarExpression.TongueLeft);
            case AvatarExpression.TongueUpRight:
                return Eval(mouth, AvatarExpression.TongueUp) * Eval(mouth, AvatarExpression.TongueRight);
            case AvatarExpression.TongueDownLeft:
                return Eval(mouth, AvatarExpression.TongueDown) * Eval(mouth, AvatarExpression.TongueLeft);
            case AvatarExpression.TongueDownRight:
                return Eval(mouth, AvatarExpression.TongueDown) * Eval(mouth, AvatarExpression.TongueRight);
            case AvatarExpression.SmileClosedLeft:
                return mouth.GetSmileClosedLeft(estimate);
            case AvatarExpression.SmileClosedRight:
                return mouth.GetSmileClosedRight(estimate);
            case AvatarExpression.SmileClosed:
                x = mouth.GetSmileClosedLeft(estimate);
                float smileClosedRight = mouth.GetSmileClosedRight(estimate);
                return MathX.Average(ref x, ref smileClosedRight);
            case AvatarExpression.GrinLeft:
                return mouth.GetGrinLeft(estimate);
            case AvatarExpression.GrinRight:
                return mouth.GetGrinRight(estimate);
            case AvatarExpression.Grin:
                x = mouth.GetGrinLeft(estimate);
                float grinRight = mouth.GetGrinRight(estimate);
                return MathX.Average(ref x, ref grinRight);
            case AvatarExpression.Angry:
                return mouth.GetAngry(estimate);
            case AvatarExpression.CheekPuffLeft:
                // CheekLeftPuffSuck is signed: positive values are puff and negative values are
                // suck, and the suck cases below negate it before clamping.
                return MathX.Max(mouth.CheekLeftPuffSuck, 0f);
            case AvatarExpression.CheekPuffRight:
                return MathX.Max(mouth.CheekRightPuffSuck, 0f);
            case AvatarExpression.CheekPuff:
                // Averages the already clamped sides, so a puff of 0.6 on one side with a suck on
                // the other gives 0.3 rather than cancelling out.
                return (Eval(mouth, AvatarExpression.CheekPuffLeft) + Eval(mouth, AvatarExpression.CheekPuffRight)) * 0.5f;
            case AvatarExpression.CheekSuckLeft:
                return MathX.Max(0f - mouth.CheekLeftPuffSuck, 0f);
            case AvatarExpression.CheekSuckRight:
                return MathX.Max(0f - mouth.CheekRightPuffSuck, 0f);
            case AvatarExpression.CheekSuck:
                return (Eval(mouth, AvatarExpression.CheekSuckLeft) + Eval(mouth, AvatarExpression.CheekSuckRight)) * 0.5f;
            case AvatarExpression.CheekRaiseLeft:
                return mouth.GetCheekRaiseLeft(estimate);
            case AvatarExpression.CheekRaiseRight:
                return mouth.GetCheekRaiseRight(estimate);
            case AvatarExpression.CheekRaise:
                {
                    x = mouth.GetCheekRaiseLeft(estimate);
                    float cheekRaiseRight = mouth.GetCheekRaiseRight(estimate);
                    return MathX.Average(ref x, ref cheekRaiseRight);
                }
            case AvatarExpression.LipRaiseUpperLeft:
                return mouth.LipUpperLeftRaise;
            case AvatarExpression.LipRaiseUpperRight:
                return mouth.LipUpperRightRaise;
            case AvatarExpression.LipRaiseLowerLeft:
                return mouth.LipLowerLeftRaise;
            case AvatarExpression.LipRaiseLowerRight:
                return mouth.LipLowerRightRaise;
            case AvatarExpression.LipRaiseUpper:
                // Upper lip raise is averaged directly, with no clamping, unlike the signed lip
                // axes further down.
                return (mouth.LipUpperLeftRaise + mouth.LipUpperRightRaise) * 0.5f;
            case AvatarExpression.LipRaiseLower:
                return (mouth.LipLowerLeftRaise + mouth.LipLowerRightRaise) * 0.5f;
            case AvatarExpression.LipMoveLeftUpper:
                return MathX.Max(0f, 0f - mouth.LipUpperHorizontal);
            case AvatarExpression.LipMoveRightUpper:
                return MathX.Max(0f, mouth.LipUpperHorizontal);
            case AvatarExpression.LipMoveLeftLower:
                return MathX.Max(0f, 0f - mouth.LipLowerHorizontal);
            case AvatarExpression.LipMoveRightLower:
                return MathX.Max(0f, mouth.LipLowerHorizontal);
            case AvatarExpression.LipMoveHorizontalUpper:
                return mouth.LipUpperHorizontal * 0.5f + 0.5f;
            case AvatarExpression.LipMoveHorizontalLower:
                return mouth.LipLowerHorizontal * 0.5f + 0.5f;
            case AvatarExpression.LipTopLeftOverturn:
                return mouth.LipTopLeftOverturn;
            case AvatarExpression.LipTopRightOverturn:
                return mouth.LipTopRightOverturn;
            case AvatarExpression.LipTopOverturn:
                x = mouth.LipTopLeftOverturn;
                float lipTopRightOverturn = mouth.LipTopRightOverturn;
                return MathX.Average(ref x, ref lipTopRightOverturn);
            case AvatarExpression.LipBottomLeftOverturn:
                return mouth.LipBottomLeftOverturn;
            case AvatarExpression.LipBottomRightOverturn:
                return mouth.LipBottomRightOverturn;
            case AvatarExpression.LipBottomOverturn:
                x = mouth.LipBottomLeftOverturn;
                float lipBottomRightOverturn = mouth.LipBottomRightOverturn;
                return MathX.Average(ref x, ref lipBottomRightOverturn);
            case AvatarExpression.LipOverlayUpper:
                {
                    // OverUnder is signed and is averaged before the clamp, so a left of 0.6 with
                    // a right of -0.2 gives an overlay of 0.2 and an underlay of 0. The one-sided
                    // cases clamp each side on its own.
                    float floor = 0f;
                    x = mouth.LipTopLeftOverUnder;
                    float lipTopRightOverUnder = mouth.LipTopRightOverUnder;
                    return MathX.Max(floor, MathX.Average(ref x, ref lipTopRightOverUnder));
                }
            case AvatarExpression.LipOverlayUpperLeft:
                return MathX.Max(0f, mouth.LipTopLeftOverUnder);
            case AvatarExpression.LipOverlayUpperRight:
                return MathX.Max(0f, mouth.LipTopRightOverUnder);
            case AvatarExpression.LipUnderlayUpper:
                {
                    float floor = 0f;
                    x = mouth.LipTopLeftOverUnder;
                    float lipTopRightOverUnder = mouth.LipTopRightOverUnder;
                    // Underlay is the same average negated and clamped. The stretch and tighten
                    // cases below split LipLeft/RightStretchTighten in the same way.
                    return MathX.Max(floor, 0f - MathX.Average(ref x, ref lipTopRightOverUnder));
                }
            case AvatarExpression.LipUnderlayUpperLeft:
                return MathX.Max(0f, 0f - mouth.LipTopLeftOverUnder);
            case AvatarExpression.LipUnderlayUpperRight:
                return MathX.Max(0f, 0f - mouth.LipTopRightOverUnder);
            case AvatarExpression.LipOverlayLower:
                {
                    float floor = 0f;
                    x = mouth.LipBottomLeftOverUnder;
                    float lipBottomRightOverUnder = mouth.LipBottomRightOverUnder;
                    return MathX.Max(floor, MathX.Average(ref x, ref lipBottomRightOverUnder));
                }
            case AvatarExpression.LipOverlayLowerLeft:
                return MathX.Max(0f, mouth.LipBottomLeftOverUnder);
            case AvatarExpression.LipOverlayLowerRight:
                return MathX.Max(0f, mouth.LipBottomRightOverUnder);
            case AvatarExpression.LipUnderlayLower:
                {
                    float floor = 0f;
                    x = mouth.LipBottomLeftOverUnder;
                    float lipBottomRightOverUnder = mouth.LipBottomRightOverUnder;
                    return MathX.Max(floor, 0f - MathX.Average(ref x, ref lipBottomRightOverUnder));
                }
            case AvatarExpression.LipUnderlayLowerLeft:
                return MathX.Max(0f, 0f - mouth.LipBottomLeftOverUnder);
            case AvatarExpression.LipUnderlayLowerRight:
                return MathX.Max(0f, 0f - mouth.LipBottomRightOverUnder);
            case AvatarExpression.LipStretch:
                {
                    float floor = 0f;
                    x = mouth.LipLeftStretchTighten;
                    float lipRightStretchTighten = mouth.LipRightStretchTighten;
                    return MathX.Max(floor, MathX.Average(ref x, ref lipRightStretchTighten));
                }
            case AvatarExpression.LipStretchLeft:
                return MathX.Max(0f, mouth.LipLeftStretchTighten);
            case AvatarExpression.LipStretchRight:
                return MathX.Max(0f, mouth.LipRightStretchTighten);
            case AvatarExpression.LipTighten:
                {
                    float floor = 0f;
                    x = mouth.LipLeftStretchTighten;
                    float lipRightStretchTighten = mouth.LipRightStretchTighten;
                    return MathX.Max(floor, 0f - MathX.Average(ref x, ref lipRightStretchTighten));
                }
            case AvatarExpression.LipTightenLeft:
                return MathX.Max(0f, 0f - mouth.LipLeftStretchTighten);
            case AvatarExpression.LipTightenRight:
                return MathX.Max(0f, 0f - mouth.LipRightStretchTighten);
            case AvatarExpression.LipsPressLeft:
                return mouth.LipsLeftPress;
            case AvatarExpression.LipsPressRight:
                return mouth.LipsRightPress;
            case AvatarExpression.LipsPress:
                {
                    x = mouth.LipsLeftPress;
                    float lipsRightPress = mouth.LipsRightPress;
                    return MathX.Average(ref x, ref lipsRightPress);
                }
            case AvatarExpression.JawLeft:
                // Jaw.x is signed: negative values give JawLeft and positive values give JawRight.
                // JawHorizontal maps it to 0..1, and AddExpression pairs that case with Min -1.
                return MathX.Max(0f, 0f - mouth.Jaw.x);
            case AvatarExpression.JawRight:
                return MathX.Max(0f, mouth.Jaw.x);
            case AvatarExpression.JawHorizontal:
                return mouth.Jaw.x * 0.5f + 0.5f;
            case AvatarExpression.JawForward:
                // JawForward uses positive Jaw.z, while JawDown uses negative Jaw.y, so a Jaw.y of
                // -0.3 gives 0.3.
                return MathX.Max(0f, mouth.Jaw.z);
            case AvatarExpression.JawDown:
                return Math.Max(0f, 0f - mouth.Jaw.y);
            case AvatarExpression.JawOpen:
                return mouth.JawOpen;
            case AvatarExpression.PoutLeft:
                return mouth.MouthPoutLeft;
            case AvatarExpression.PoutRight:
                return mouth.MouthPoutRight;
            case AvatarExpression.Pout:
                {
                    x = mouth.MouthPoutLeft;
                    float mouthPoutRight = mouth.MouthPoutRight;
                    return MathX.Average(ref x, ref mouthPoutRight);
                }
            case AvatarExpression.NoseWrinkleLeft:
                return mouth.GetNoseWrinkleLeft(estimate);
            case AvatarExpression.NoseWrinkleRight:
                return mouth.GetNoseWrinkleRight(estimate);
            case AvatarExpression.NoseWrinkle:
                {
                    x = mouth.GetNoseWrinkleLeft(estimate);
                    float noseWrinkleRight = mouth.GetNoseWrinkleRight(estimate);
                    return MathX.Average(ref x, ref noseWrinkleRight);
                }
            case AvatarExpression.ChinRaiseBottom:
                return mouth.ChinRaiseBottom;
            case AvatarExpression.ChinRaiseTop:
                return mouth.ChinRaiseTop;
            case AvatarExpression.ChinRaise:
                {
                    x = mouth.ChinRaiseBottom;
                    float chinRaiseTop = mouth.ChinRaiseTop;
                    return MathX.Average(ref x, ref chinRaiseTop);
                }
            default:
                // Covers every expression that has no case above, so those drivers output Min.
                return 0f;
        }
    }

    /// <summary>
    /// Sets the default strength to 1. Drivers set their own defaults in ExpressionDriver.OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        StrengthMultiplier.Value = 1f;
    }

    /// <summary>
    /// Runs the per-frame drive for every linked entry: evaluate, damp by volume, map into
    /// Min..Max, then scale by strength. For example, JawOpen 0.6 with volume 0.4 and damping 0.75
    /// gives 0.6 × (1 − 0.3) = 0.42; with Min 0 and Max 1 that stays 0.42, and a strength of 1.5
    /// writes 0.63.
    /// </summary>
    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        // Without a source, every linked field is written a raw 0 rather than its Min, so a
        // JawHorizontal driver with Min -1 rests at 0 in this state.
        if (DataSource.Target == null)
        {
            foreach (ExpressionDriver expressionDriver in ExpressionDrivers)
            {
                if (expressionDriver.Target.IsLinkValid)
                {
                    expressionDriver.Target.Target.Value = 0f;
                }
            }
            return;
        }
        IMouthTrackingSourceComponent target = DataSource.Target;
        // Weight and multiplier are read once per update, so every driver in this pass uses the
        // same values.
        float volumeSupressionWeight = VolumeSupressionWeight;
        float strengthMultiplierValue = StrengthMultiplier.Value;
        if (base.Engine.IsAprilFools)
        {
            // Only when the engine reports IsAprilFools is the strength further scaled by the
            // active MysterySettings Expressiveness, with 1 used when no such setting is active.
            strengthMultiplierValue *= Settings.GetActiveSetting<MysterySettings>()?.Expressiveness.Value ?? 1f;
        }
        foreach (ExpressionDriver expressionDriver in ExpressionDrivers)
        {
            if (expressionDriver.Target.IsLinkValid)
            {
                // Each entry uses its own estimate flag, so two drivers on the same expression can
                // read different values.
                float expressionValue = Eval(target, expressionDriver.Expression.Value, expressionDriver.EstimateIfNotTracked.Value);
                // A damping product above 1, for example from a volume source that exceeds 1,
                // makes the factor negative and flips the sign of the expression.
                expressionValue *= 1f - volumeSupressionWeight * expressionDriver.VolumeSupressionStrength.Value;
                // Lerp maps the 0..1 result into Min..Max. A Min of -1 (set for the horizontal
                // jaw driver) makes 0 map to -1 and 0.5 map to 0. Values outside 0..1 from
                // the source extrapolate past the range.
                expressionValue = MathX.Lerp(expressionDriver.Min, expressionDriver.Max, expressionValue);
                // The multiplier is applied after the Min..Max mapping, so it scales Min as well;
                // with Min -1 and strength 2 the output can reach -2.
                expressionDriver.Target.Target.Value = expressionValue * strengthMultiplierValue;
            }
        }
    }

    /// <summary>
    /// Clearing the source makes the next update zero every linked target.
    /// </summary>
    public void OnDequip(AvatarObjectSlot slot)
    {
        DataSource.Target = null;
    }

    /// <summary>
    /// Finds the mouth source through the active user root's registered AvatarMouthTrackingInfo. If
    /// there is no user root or no registered component, the source becomes null and drivers are
    /// zeroed as in OnDequip.
    /// </summary>
    public void OnEquip(AvatarObjectSlot slot)
    {
        DataSource.Target = slot.Slot.ActiveUserRoot?.GetRegisteredComponent<AvatarMouthTrackingInfo>()?.MouthDataSource.Target;
    }

    public void OnPreEquip(AvatarObjectSlot slot)
    {
    }

    /// <summary>
    /// Builds drivers for every skinned mesh under this slot, then links a volume source and resets
    /// damping. Each mesh is resolved on its own, so competing blendshapes on different meshes can
    /// each get a driver for the same expression.
    /// </summary>
    public void AutoAssign()
    {
        foreach (SkinnedMeshRenderer skinnedMesh in Slot.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            AutoAssign(skinnedMesh);
        }
        SetupVolumeSupression();
        // Resets damping on every driver in the list, including entries that existed before this
        // call, which overwrites any values set by hand.
        SetDefaultVolumeSupressionWeights();
    }

    /// <summary>
    /// Links a volume source only when neither source is set yet. It searches the whole avatar from
    /// the object root, and it prefers a VisemeAnalyzer's Silence over a VolumeMeter's Volume. If
    /// neither is found, both sources stay empty and the damping weight stays 0.
    /// </summary>
    public void SetupVolumeSupression()
    {
        if (SilenceSource.Target != null || VolumeSource.Target != null)
        {
            return;
        }
        Slot objectRoot = Slot.GetObjectRoot();
        VisemeAnalyzer visemeAnalyzer = objectRoot.GetComponentInChildren<VisemeAnalyzer>();
        if (visemeAnalyzer != null)
        {
            SilenceSource.Target = visemeAnalyzer.Silence;
            return;
        }
        VolumeMeter volumeMeter = objectRoot.GetComponentInChildren<VolumeMeter>();
        if (volumeMeter != null)
        {
            VolumeSource.Target = volumeMeter.Volume;
        }
    }

    /// <summary>
    /// Applies DefaultSupressionWeight to each driver based on its current Expression.
    /// </summary>
    public void SetDefaultVolumeSupressionWeights()
    {
        foreach (ExpressionDriver expressionDriver in ExpressionDrivers)
        {
            expressionDriver.SetDefaultSupressionStrength();
        }
    }

    /// <summary>
    /// Matches one mesh's blendshapes to expressions and adds a driver for each one kept. Selection
    /// runs in three stages: name heuristics per blendshape, a choice within each expression's
    /// group, and then removal across groups of dual-sided and composite shapes that separate
    /// shapes already cover.
    /// </summary>
    public void AutoAssign(SkinnedMeshRenderer skin)
    {
        List<ExpressionCandidate> list = new List<ExpressionCandidate>();
        for (int i = 0; i < skin.MeshBlendshapeCount; i++)
        {
            Sync<float> element = skin.BlendShapeWeights.GetElement(i);
            // Driven weights are skipped, so blendshapes already claimed by a driver (including
            // ones from an earlier AutoAssign) are not assigned a second time.
            if (element.IsDriven)
            {
                continue;
            }

            string blendshapeName = skin.BlendShapeName(i);
            List<string> nameParts = NameHeuristicsHelper.SplitName(blendshapeName);
            Chirality? chirality = NameHeuristicsHelper.NameToBoneChirality(blendshapeName, nameParts);
            // Both the full name and its split parts feed the heuristics, and a null result means
            // this blendshape is ignored. Every name and its result are logged, including misses.
            AvatarExpression? avatarExpression = DetermineExpression(nameParts, blendshapeName, chirality);
            UniLog.Log("Name: " + blendshapeName + ", Expression: " + avatarExpression);
            if (avatarExpression.HasValue)
            {
                list.Add(new ExpressionCandidate(avatarExpression.Value, DetermineTarget(nameParts), element, nameParts));
            }
        }
        // Groups candidates by expression so that duplicates can be resolved per expression. The
        // flat list is then cleared and rebuilt from the groups that survive.
        DictionaryList<AvatarExpression, ExpressionCandidate> candidatesByExpression = new DictionaryList<AvatarExpression, ExpressionCandidate>();
        foreach (ExpressionCandidate item in list)
        {
            candidatesByExpression.Add(item.expression, item);
        }
        list.Clear();
        foreach (KeyValuePair<AvatarExpression, List<ExpressionCandidate>> candidates in candidatesByExpression)
        {
            // A single candidate is kept unchanged, with its score left at 0.
            if (candidates.Value.Count == 1)
            {
                continue;
            }

            // An unlocated candidate is dropped only when a located one exists for the same
            // expression. If all of them are Unknown, they all stay.
            if (candidates.Value.Any((ExpressionCandidate c) => c.target == FaceTarget.Unknown) && candidates.Value.Any((ExpressionCandidate c) => c.target != FaceTarget.Unknown))
            {
                candidates.Value.RemoveAll((ExpressionCandidate c) => c.target == FaceTarget.Unknown);
            }
            foreach (ExpressionCandidate candidate in candidates.Value)
            {
                if (candidate.names.Contains("jaw"))
                {
                    candidate.score = 5;
                }
                else if (candidate.names.Contains("lip"))
                {
                    candidate.score = 4;
                }
                else if (candidate.names.Contains("mouth"))
                {
                    candidate.score = 3;
                }
            }
            // Orders the group by more name parts first, then by higher score. For example,
            // "mouth_smile_wide" (3 parts) comes before "jaw_smile" (2 parts, score 5), which
            // comes before "lip_smile" (2 parts, score 4).
            candidates.Value.Sort(delegate (ExpressionCandidate a, ExpressionCandidate b)
            {
                int countOrder = -a.names.Count.CompareTo(b.names.Count);
                if (countOrder != 0)
                {
                    return countOrder;
                }
                return -a.score.CompareTo(b.score);
            });
            // Keeps only the best sorted MouthJaw candidate. Candidates for other regions, such as
            // Eyes or Nose, remain alongside it, so one expression can still drive several
            // blendshapes.
            ExpressionCandidate firstMouthJaw = candidates.Value.FirstOrDefault((ExpressionCandidate c) => c.target == FaceTarget.MouthJaw);
            if (firstMouthJaw != null)
            {
                candidates.Value.RemoveAll((ExpressionCandidate c) => c.target == FaceTarget.MouthJaw && c != firstMouthJaw);
            }
        }
        // The flat list is rebuilt in group order, and the cross-expression removals below work on
        // it.
        foreach (KeyValuePair<AvatarExpression, List<ExpressionCandidate>> candidates in candidatesByExpression)
        {
            foreach (ExpressionCandidate candidate in candidates.Value)
            {
                list.Add(candidate);
            }
        }
        // When separate left and right shapes exist, the two-sided shape is dropped so that the
        // same motion is not applied twice.
        RemoveDualSided(list, AvatarExpression.SmileLeft, AvatarExpression.SmileRight, AvatarExpression.Smile);
        RemoveDualSided(list, AvatarExpression.FrownLeft, AvatarExpression.FrownRight, AvatarExpression.Frown);
        RemoveDualSided(list, AvatarExpression.GrinLeft, AvatarExpression.GrinRight, AvatarExpression.Grin);
        RemoveDualSided(list, AvatarExpression.CheekPuffLeft, AvatarExpression.CheekPuffRight, AvatarExpression.CheekPuff);
        RemoveDualSided(list, AvatarExpression.CheekSuckLeft, AvatarExpression.CheekSuckRight, AvatarExpression.CheekSuck);
        // Drops composite shapes that are already covered by their parts, for example a GrinLeft
        // in MouthJaw when LipRaiseUpperLeft in MouthJaw exists. The Grin dual-sided removal runs
        // before these lines, so it sees the grin candidates before any composite removal.
        RemoveComposites(list, AvatarExpression.SmirkLeft, AvatarExpression.SmileLeft, AvatarExpression.SmileRight);
        RemoveComposites(list, AvatarExpression.SmirkRight, AvatarExpression.SmileLeft, AvatarExpression.SmileRight);
        RemoveComposites(list, AvatarExpression.GrinLeft, AvatarExpression.LipRaiseUpperLeft);
        RemoveComposites(list, AvatarExpression.GrinRight, AvatarExpression.LipRaiseUpperRight);
        RemoveComposites(list, AvatarExpression.Grin, AvatarExpression.LipRaiseUpperLeft, AvatarExpression.LipRaiseUpperRight);
        RemoveComposites(list, AvatarExpression.Angry, AvatarExpression.LipRaiseUpperLeft, AvatarExpression.LipRaiseUpperRight, AvatarExpression.LipRaiseLowerLeft, AvatarExpression.LipRaiseLowerRight);
        // Every surviving candidate becomes a new driver, appended after any existing ones.
        foreach (ExpressionCandidate candidate in list)
        {
            AddExpression(candidate.expression, candidate.field);
        }
    }

    /// <summary>
    /// Removes the dual expression only when both the left and right expressions are present; one
    /// side alone leaves it in place.
    /// </summary>
    private static void RemoveDualSided(List<ExpressionCandidate> candidates, AvatarExpression left, AvatarExpression right, AvatarExpression dual)
    {
        if (candidates.Any((ExpressionCandidate e) => e.expression == left) && candidates.Any((ExpressionCandidate e) => e.expression == right))
        {
            candidates.RemoveAll((ExpressionCandidate e) => e.expression == dual);
        }
    }

    /// <summary>
    /// For each part expression, collects the regions of the candidates that have that part, then
    /// removes composite candidates in any of those regions or with an Unknown region. If no part
    /// is present, nothing is removed.
    /// </summary>
    private static void RemoveComposites(List<ExpressionCandidate> candidates, AvatarExpression composite, params AvatarExpression[] parts)
    {
        HashSet<FaceTarget> partTargets = new HashSet<FaceTarget>();
        foreach (AvatarExpression part in parts)
        {
            foreach (ExpressionCandidate candidate in candidates)
            {
                if (candidate.expression == part)
                {
                    partTargets.Add(candidate.target);
                }
            }

            foreach (FaceTarget partTarget in partTargets)
            {
                candidates.RemoveAll((ExpressionCandidate c) => c.expression == composite && (c.target == FaceTarget.Unknown || c.target == partTarget));
            }
            
            // The region set is rebuilt for each part, so a composite is removed only by matching
            // a part that is actually found.
            partTargets.Clear();
        }
    }

    /// <summary>
    /// The first matching rule wins, in the order of the checks below. For example, parts
    /// containing both "nose" and "mouth" give Nose, and parts containing both "eye" and "teeth"
    /// give Eyes.
    /// </summary>
    private static FaceTarget DetermineTarget(List<string> names)
    {
        if (names.Contains(JP_SMILE_EYES) || names.Contains(JP_ANGRY_EYES))
        {
            return FaceTarget.Eyes;
        }
        if (names.Contains(JP_SMILE_MOUTH) || names.Contains(JP_SAD_MOUTH) || names.Contains(JP_ANGRY_MOUTH) || names.Contains(JP_TONGUE_OUT))
        {
            return FaceTarget.MouthJaw;
        }
        if (names.Contains("nose"))
        {
            return FaceTarget.Nose;
        }
        if (names.Contains("eye") || names.Contains("eyes"))
        {
            return FaceTarget.Eyes;
        }
        if (names.Contains("teeth"))
        {
            return FaceTarget.Teeth;
        }
        // "tongue" counts as MouthJaw here, which also makes tongue shapes subject to the
        // one-per-expression MouthJaw rule in AutoAssign.
        if (names.Contains("mouth") || names.Contains("jaw") || names.Contains("tongue"))
        {
            return FaceTarget.MouthJaw;
        }
        return FaceTarget.Unknown;
    }

    /// <summary>
    /// Maps a blendshape name to an expression, or to null if nothing fits, by trying rules in a
    /// fixed order: an exact enum name, the marker constants, then keyword families. Many branches
    /// return as soon as a keyword matches, so the order decides conflicts; for example, "blep" or
    /// "angry" wins over any other word in the name.
    /// </summary>
    public static AvatarExpression? DetermineExpression(List<string> names, string name, Chirality? chirality)
    {
        // Checked first, so a blendshape named exactly like an enum value (ignoring case) maps to
        // that value. This includes values that no other rule returns, such as JawHorizontal.
        foreach (AvatarExpression item in Enum.GetValues(typeof(AvatarExpression)).Cast<AvatarExpression>())
        {
            if (name.Equals(item.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                return item;
            }
        }

        // From here on, the raw-name checks (Contains, ==) are lowercase. Checks on name parts use
        // the list as given.
        name = name.ToLower();
        if (name == JP_SMILE_EYES || name == JP_SMILE_MOUTH)
        {
            return AvatarExpression.Smile;
        }
        if (name == JP_ANGRY_EYES || name == JP_ANGRY_MOUTH)
        {
            return AvatarExpression.Angry;
        }
        if (name == JP_SAD_MOUTH)
        {
            return AvatarExpression.Frown;
        }
        if (name == JP_TONGUE_OUT)
        {
            return AvatarExpression.TongueOut;
        }
        // Marks names from a specific naming scheme: inside the smile branch, it disables the
        // closed-smile mapping and makes open-smile names return null.
        bool m0Expressions = name.Contains("m0") && names.Contains("expressions");
        if (names.Contains("blep"))
        {
            return AvatarExpression.TongueOut;
        }
        if (names.Contains("angry") || names.Contains("growl"))
        {
            return AvatarExpression.Angry;
        }
        if (names.Contains("cheek"))
        {
            if (names.Contains("puff"))
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.CheekPuffLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.CheekPuffRight;
                }
                return AvatarExpression.CheekPuff;
            }
            if (names.Contains("suck"))
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.CheekSuckLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.CheekSuckRight;
                }
                return AvatarExpression.CheekSuck;
            }
            if (names.Contains("raise"))
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.CheekRaiseLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.CheekRaiseRight;
                }
                return AvatarExpression.CheekRaise;
            }
        }
        if (names.Contains("blow"))
        {
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.CheekPuffLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.CheekPuffRight;
            }
            return AvatarExpression.CheekPuff;
        }
        // Side words in the parts take priority over chirality. A jaw name that matches none of
        // these checks continues to the later mouth/jaw rules, so "jaw down" reaches JawDown
        // there.
        if (names.Contains("jaw"))
        {
            if (names.Contains("left"))
            {
                return AvatarExpression.JawLeft;
            }
            if (names.Contains("right"))
            {
                return AvatarExpression.JawRight;
            }
            if (names.Contains("forward") || names.Contains("front"))
            {
                return AvatarExpression.JawForward;
            }
            if (names.Contains("open"))
            {
                return AvatarExpression.JawOpen;
            }
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.JawLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.JawRight;
            }
        }
        // Once "tongue" is present, some tongue expression is always returned, with TongueOut as
        // the fallback.
        if (names.Contains("tongue"))
        {
            // These match substrings of the lowercased full name, so they work even when the step
            // number is joined to the word.
            if (name.Contains("longstep1"))
            {
                return AvatarExpression.TongueRaise;
            }
            if (name.Contains("longstep2"))
            {
                return AvatarExpression.TongueExtend;
            }
            if (names.Contains("up"))
            {
                if (names.Contains("left"))
                {
                    return AvatarExpression.TongueUpLeft;
                }
                if (names.Contains("right"))
                {
                    return AvatarExpression.TongueUpRight;
                }
                return AvatarExpression.TongueUp;
            }
            if (names.Contains("down"))
            {
                if (names.Contains("left"))
                {
                    return AvatarExpression.TongueDownLeft;
                }
                if (names.Contains("right"))
                {
                    return AvatarExpression.TongueDownRight;
                }
                return AvatarExpression.TongueDown;
            }
            if (names.Contains("left"))
            {
                return AvatarExpression.TongueLeft;
            }
            if (names.Contains("right"))
            {
                return AvatarExpression.TongueRight;
            }
            if (names.Contains("roll"))
            {
                return AvatarExpression.TongueRoll;
            }
            return AvatarExpression.TongueOut;
        }
        if (names.Contains("pout") || names.Contains("pucker") || names.Contains("kiss"))
        {
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.PoutLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.PoutRight;
            }
            return AvatarExpression.Pout;
        }
        if (names.Contains("nose") && (names.Contains("snarl") || names.Contains("wrinkle") || names.Contains("sneer")))
        {
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.NoseWrinkleLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.NoseWrinkleRight;
            }
            return AvatarExpression.NoseWrinkle;
        }
        if (names.Contains("grin"))
        {
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.GrinLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.GrinRight;
            }
            return AvatarExpression.Grin;
        }
        // Smile names divide into three kinds: closed (SmileClosed*), open (mapped to Grin*), or
        // plain smile, each split by chirality.
        if (names.Contains("smile") || names.Contains("happy"))
        {
            // With the m0Expressions flag set, closed names skip this branch and fall through to
            // the open check and then to plain smile.
            if ((names.Contains("close") || names.Contains("closed")) && !m0Expressions)
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.SmileClosedLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.SmileClosedRight;
                }
                return AvatarExpression.SmileClosed;
            }
            // An open smile in the m0Expressions scheme returns null, so that blendshape gets no
            // driver at all.
            if (names.Contains("open"))
            {
                if (m0Expressions)
                {
                    return null;
                }
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.GrinLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.GrinRight;
                }
                return AvatarExpression.Grin;
            }
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.SmileLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.SmileRight;
            }
            return AvatarExpression.Smile;
        }
        if (names.Contains("frown") || names.Contains("sad"))
        {
            if (chirality == Chirality.Left)
            {
                return AvatarExpression.FrownLeft;
            }
            if (chirality == Chirality.Right)
            {
                return AvatarExpression.FrownRight;
            }
            return AvatarExpression.Frown;
        }
        // Matches a substring of the raw name, so it applies regardless of how the name was split
        // into parts.
        if (name.Contains("mpb"))
        {
            if (names.Contains("down"))
            {
                return AvatarExpression.LipUnderlayLower;
            }
            if (names.Contains("up"))
            {
                return AvatarExpression.LipUnderlayUpper;
            }
        }
        // Within the mouth/lip family, "open" and "ape" come first, then overturn, overlay and
        // underlay by upper or lower. If upper or lower cannot be decided, control falls through
        // to the chirality-based lip rules below.
        if (names.Contains("mouth") || names.Contains("lip") || names.Contains("lips"))
        {
            if (names.Contains("open"))
            {
                return AvatarExpression.JawOpen;
            }
            if (names.Contains("ape"))
            {
                return AvatarExpression.JawDown;
            }
            if (names.Contains("overturn"))
            {
                if (IsUpper(names, name))
                {
                    if (chirality == Chirality.Left)
                    {
                        return AvatarExpression.LipTopLeftOverturn;
                    }
                    if (chirality == Chirality.Right)
                    {
                        return AvatarExpression.LipTopRightOverturn;
                    }
                    return AvatarExpression.LipTopOverturn;
                }
                if (IsLower(names, name))
                {
                    if (chirality == Chirality.Left)
                    {
                        return AvatarExpression.LipBottomLeftOverturn;
                    }
                    if (chirality == Chirality.Right)
                    {
                        return AvatarExpression.LipBottomRightOverturn;
                    }
                    return AvatarExpression.LipBottomOverturn;
                }
            }
            else if (names.Contains("overlay") || names.Contains("shrug"))
            {
                if (IsUpper(names, name))
                {
                    return AvatarExpression.LipOverlayUpper;
                }
                if (IsLower(names, name))
                {
                    return AvatarExpression.LipOverlayLower;
                }
            }
            else if (names.Contains("inside") || names.Contains("under") || names.Contains("roll"))
            {
                if (IsUpper(names, name))
                {
                    return AvatarExpression.LipUnderlayUpper;
                }
                if (IsLower(names, name))
                {
                    return AvatarExpression.LipUnderlayLower;
                }
            }
            else
            {
                // Inside this else, upper and lower are tested on their own; "upleft" and
                // "upright" are matched within the raw name before the plain left and right parts.
                if (names.Contains("narrow"))
                {
                    return AvatarExpression.Pout;
                }
                if (IsUpper(names, name))
                {
                    if (name.Contains("upleft"))
                    {
                        return AvatarExpression.LipRaiseUpperLeft;
                    }
                    if (name.Contains("upright"))
                    {
                        return AvatarExpression.LipRaiseUpperRight;
                    }
                    if (names.Contains("left"))
                    {
                        return AvatarExpression.LipMoveLeftUpper;
                    }
                    if (names.Contains("right"))
                    {
                        return AvatarExpression.LipMoveRightUpper;
                    }
                }
                else if (IsLower(names, name))
                {
                    if (name.Contains("downleft"))
                    {
                        return AvatarExpression.LipRaiseLowerLeft;
                    }
                    if (name.Contains("downright"))
                    {
                        return AvatarExpression.LipRaiseLowerRight;
                    }
                    if (names.Contains("left"))
                    {
                        return AvatarExpression.LipMoveLeftLower;
                    }
                    if (names.Contains("right"))
                    {
                        return AvatarExpression.LipMoveRightLower;
                    }
                }
            }
        }
        // This is reached only when no earlier rule returned. A lip "down" or "up" maps to a lower
        // or upper lip raise only with a known chirality.
        if (names.Contains("lip") || names.Contains("lips"))
        {
            if (names.Contains("down"))
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.LipRaiseLowerLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.LipRaiseLowerRight;
                }
            }
            if (names.Contains("up"))
            {
                if (chirality == Chirality.Left)
                {
                    return AvatarExpression.LipRaiseUpperLeft;
                }
                if (chirality == Chirality.Right)
                {
                    return AvatarExpression.LipRaiseUpperRight;
                }
            }
        }
        if (names.Contains("mouth") || names.Contains("jaw"))
        {
            if (names.Contains("down"))
            {
                return AvatarExpression.JawDown;
            }
            // Only two-part names qualify, for example "mouth" plus "left". Longer names with a
            // side word return null.
            if (names.Contains("left") && names.Count == 2)
            {
                return AvatarExpression.LipMoveLeftUpper;
            }
            if (names.Contains("right") && names.Count == 2)
            {
                return AvatarExpression.LipMoveRightUpper;
            }
        }
        // No rule matched, so AutoAssign skips this blendshape.
        return null;
    }

    /// <summary>
    /// True when the parts contain "upper" or "top". The name argument is not read.
    /// </summary>
    private static bool IsUpper(List<string> names, string name)
    {
        if (!names.Contains("upper"))
        {
            return names.Contains("top");
        }

        return true;
    }

    /// <summary>
    /// True when the parts contain "lower" or "bottom". The name argument is not read.
    /// </summary>
    private static bool IsLower(List<string> names, string name)
    {
        if (!names.Contains("lower"))
        {
            return names.Contains("bottom");
        }

        return true;
    }

    private void AddExpression(AvatarExpression expression, IField<float> field)
    {
        // Always appends a new entry, whose defaults come from ExpressionDriver.OnAwake; it does
        // not check whether the field or expression is already driven by another entry.
        ExpressionDriver expressionDriver = ExpressionDrivers.Add();
        expressionDriver.Target.Target = field;
        expressionDriver.Expression.Value = expression;
        // The horizontal jaw driver gets Min -1, so a centred jaw (0.5) drives the blendshape to 0
        // and the two sides drive it to -1 and 1.
        if (expression == AvatarExpression.JawHorizontal)
        {
            expressionDriver.Min.Value = -1f;
        }
    }

    /// <summary>
    /// Shows the standard inspector, followed by a button that runs AutoAssign.
    /// </summary>
    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Inspector.AvatarExpression.AutoAssign".AsLocaleKey(), AutoAssign);
    }

    /// <summary>
    /// Button handler for the inspector. It ignores the button and its event data.
    /// </summary>
    [SyncMethod(typeof(Delegate), null)]
    private void AutoAssign(IButton button, ButtonEventData eventData)
    {
        AutoAssign();
    }

    /// <summary>
    /// Migration for data stored at type version 0: after the load finishes, a volume source is
    /// linked and damping defaults are applied to every loaded driver. Data at any other version
    /// keeps its saved values.
    /// </summary>
    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        base.OnLoading(node, control);
        if (control.GetTypeVersion(GetType()) != 0)
        {
            return;
        }
        // Deferred with control.OnLoaded so that it runs after the load has finished rather than
        // partway through it.
        control.OnLoaded(this, delegate
        {
            SetupVolumeSupression();
            SetDefaultVolumeSupressionWeights();
        }, 0);
    }
}
