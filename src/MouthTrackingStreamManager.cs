/*
 * Publishes one user's mouth tracking as a set of networked value streams, and reads those streams
 * back for whatever drives the face. Setup runs first. It binds the user and creates a boolean
 * tracking-state stream. For each parameter group the user reports as supported, it also creates
 * one or more quantized float or float3 streams. On each common update, only the instance whose
 * bound user is the local user samples a tracking Mouth device and writes its values into the
 * streams that exist. The explicit IMouthTrackingSource members read the same streams, so a
 * consumer sees zero for any group that was never created.
 */
using System;
using System.Text;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using SkyFrost.Base;

namespace FenrefenEngine
{
    /// <summary>
    /// The component both produces and consumes the same streams. The local user's instance fills
    /// them from hardware, while any instance answers IMouthTrackingSource queries from whatever
    /// values its streams currently hold.
    /// </summary>
    [Category("Users")]
    [DefaultUpdateOrder(-10000)]
    public class MouthTrackingStreamManager : Component, IMouthTrackingSourceComponent, IMouthTrackingSource
    {
        /// <summary>
        /// The user whose streams this component owns. SetupStream reads streams from here rather
        /// than from an argument, so Setup assigns it before creating any stream.
        /// </summary>
        public readonly SyncRef<User> User;
        /// <summary>
        /// Stays null until Setup runs. OnCommonUpdate writes through it without a null check, so
        /// an update for the local user before Setup would fail on this reference.
        /// </summary>
        public readonly SyncRef<ValueStream<bool>> IsTracking;
        /// <summary>
        /// Each reference from here down stays null when its group was not reported as supported
        /// during Setup. That null is what IsParameterSupported and the interface getters test. Jaw
        /// and Tongue are float3 streams whose every axis spans -1..1.
        /// </summary>
        public readonly SyncRef<ValueStream<float3>> Jaw;
        public readonly SyncRef<ValueStream<float>> JawOpen;
        public readonly SyncRef<ValueStream<float3>> Tongue;
        public readonly SyncRef<ValueStream<float>> TongueRoll;
        public readonly SyncRef<ValueStream<float>> LipUpperLeftRaise;
        public readonly SyncRef<ValueStream<float>> LipUpperRightRaise;
        public readonly SyncRef<ValueStream<float>> LipLowerLeftaise;
        public readonly SyncRef<ValueStream<float>> LipLowerRightRaise;
        public readonly SyncRef<ValueStream<float>> LipUpperHorizontal;
        public readonly SyncRef<ValueStream<float>> LipLowerHorizontal;
        public readonly SyncRef<ValueStream<float>> MouthLeftSmileFrown;
        public readonly SyncRef<ValueStream<float>> MouthRightSmileFrown;
        public readonly SyncRef<ValueStream<float>> MouthLeftDimple;
        public readonly SyncRef<ValueStream<float>> MouthRightDimple;
        public readonly SyncRef<ValueStream<float>> MouthPoutLeft;
        public readonly SyncRef<ValueStream<float>> MouthPoutRight;
        public readonly SyncRef<ValueStream<float>> LipTopLeftOverturn;
        public readonly SyncRef<ValueStream<float>> LipTopRightOverturn;
        public readonly SyncRef<ValueStream<float>> LipBottomLeftOverturn;
        public readonly SyncRef<ValueStream<float>> LipBottomRightOverturn;
        public readonly SyncRef<ValueStream<float>> LipTopLeftOverUnder;
        public readonly SyncRef<ValueStream<float>> LipTopRightOverUnder;
        public readonly SyncRef<ValueStream<float>> LipBottomLeftOverUnder;
        public readonly SyncRef<ValueStream<float>> LipBottomRightOverUnder;
        public readonly SyncRef<ValueStream<float>> LipLeftStretchTighten;
        public readonly SyncRef<ValueStream<float>> LipRightStretchTighten;
        public readonly SyncRef<ValueStream<float>> LipsLeftPress;
        public readonly SyncRef<ValueStream<float>> LipsRightPress;
        public readonly SyncRef<ValueStream<float>> CheekLeftPuffSuck;
        public readonly SyncRef<ValueStream<float>> CheekRightPuffSuck;
        public readonly SyncRef<ValueStream<float>> CheekLeftRaise;
        public readonly SyncRef<ValueStream<float>> CheekRightRaise;
        public readonly SyncRef<ValueStream<float>> NoseWrinkleLeft;
        public readonly SyncRef<ValueStream<float>> NoseWrinkleRight;
        public readonly SyncRef<ValueStream<float>> ChinRaiseBottom;
        public readonly SyncRef<ValueStream<float>> ChinRaiseTop;

        /// <summary>
        /// Binds the component to user and creates its streams. Period and phase go unchanged to
        /// every stream's SetUpdatePeriod, so all of this user's streams share one update schedule.
        /// Groups are tested independently: a user supporting only JawOpen and CheekRaise ends with
        /// four streams, namely IsTracking, JawOpen, CheekLeftRaise and CheekRightRaise, while
        /// every other reference stays null.
        /// </summary>
        public void Setup(User user, uint period, uint phase)
        {
            // Must come before any SetupStream call, because SetupStream fetches streams from
            // User.Target, not from the user argument.
            User.Target = user;
            // The tracking flag is created regardless of supported groups. Unlike the parameter
            // streams, it is quantized but gets no interpolation, no full-frame bit count and no
            // range.
            IsTracking.Target = user.GetStreamOrAdd<ValueStream<bool>>("Mouth.IsTracking", s =>
            {
                s.SetUpdatePeriod(period, phase);
                s.Encoding = ValueEncoding.Quantized;
            });
            // Each group block below creates all of its streams or none of them.
            // IsParameterSupported relies on this when it tests only one stream per group.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.JawPose))
            {
                // Jaw pose is signed on every axis, while the jaw-open amount in the next block is
                // one-sided, 0..1.
                Jaw.Target = SetupStream<float3>("Mouth.Jaw", -float3.One, float3.One, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.JawOpen))
            {
                JawOpen.Target = SetupStream<float>("Mouth.JawOpen", 0, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.TonguePose))
            {
                Tongue.Target = SetupStream<float3>("Mouth.Tongue", -float3.One, float3.One, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.TongueRoll))
            {
                TongueRoll.Target = SetupStream<float>("Mouth.TongueRoll", 0, 1, period, phase);
            }
            // The four raise streams use 0..1, so zero is their resting minimum.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipRaise))
            {
                LipUpperLeftRaise.Target = SetupStream<float>("Mouth.LipUpperLeftRaise", 0, 1, period, phase);
                LipUpperRightRaise.Target = SetupStream<float>("Mouth.LipUpperRightRaise", 0, 1, period, phase);
                LipLowerLeftaise.Target = SetupStream<float>("Mouth.LipLowerLeftaise", 0, 1, period, phase);
                LipLowerRightRaise.Target = SetupStream<float>("Mouth.LipLowerRightRaise", 0, 1, period, phase);
            }
            // Signed groups such as this one use -1..1. With the same 8 full-frame bits, they
            // spread twice the span of a 0..1 group over the same 256 codes.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipHorizontal))
            {
                LipUpperHorizontal.Target = SetupStream<float>("Mouth.LipUpperHorizontal", -1, 1, period, phase);
                LipLowerHorizontal.Target = SetupStream<float>("Mouth.LipLowerHorizontal", -1, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.SmileFrown))
            {
                MouthLeftSmileFrown.Target = SetupStream<float>("Mouth.MouthLeftSmileFrown", -1, 1, period, phase);
                MouthRightSmileFrown.Target = SetupStream<float>("Mouth.MouthRightSmileFrown", -1, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.MouthDimple))
            {
                MouthLeftDimple.Target = SetupStream<float>("Mouth.MouthLeftDimple", 0, 1, period, phase);
                MouthRightDimple.Target = SetupStream<float>("Mouth.MouthRightDimple", 0, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.MouthPout))
            {
                MouthPoutLeft.Target = SetupStream<float>("Mouth.MouthPoutLeft", 0, 1, period, phase);
                MouthPoutRight.Target = SetupStream<float>("Mouth.MouthPoutRight", 0, 1, period, phase);
            }
            // Overturn is one-sided 0..1, while the over-under block that follows is signed -1..1.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipOverturn))
            {
                LipTopLeftOverturn.Target = SetupStream<float>("Mouth.LipTopLeftOverturn", 0, 1, period, phase);
                LipTopRightOverturn.Target = SetupStream<float>("Mouth.LipTopRightOverturn", 0, 1, period, phase);
                LipBottomLeftOverturn.Target = SetupStream<float>("Mouth.LipBottomLeftOverturn", 0, 1, period, phase);
                LipBottomRightOverturn.Target = SetupStream<float>("Mouth.LipBottomRightOverturn", 0, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipOverUnder))
            {
                LipTopLeftOverUnder.Target = SetupStream<float>("Mouth.LipTopLeftOverUnder", -1, 1, period, phase);
                LipTopRightOverUnder.Target = SetupStream<float>("Mouth.LipTopRightOverUnder", -1, 1, period, phase);
                LipBottomLeftOverUnder.Target = SetupStream<float>("Mouth.LipBottomLeftOverUnder", -1, 1, period, phase);
                LipBottomRightOverUnder.Target = SetupStream<float>("Mouth.LipBottomRightOverUnder", -1, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipsPress))
            {
                LipsLeftPress.Target = SetupStream<float>("Mouth.LipsLeftPress", 0, 1, period, phase);
                LipsRightPress.Target = SetupStream<float>("Mouth.LipsRightPress", 0, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.LipStretchTighten))
            {
                LipLeftStretchTighten.Target = SetupStream<float>("Mouth.LipLeftStretchTighten", -1, 1, period, phase);
                LipRightStretchTighten.Target = SetupStream<float>("Mouth.LipRightStretchTighten", -1, 1, period, phase);
            }
            // Puff and suck share one signed stream per side, with -1..1 covering both directions.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.CheekPuffSuck))
            {
                CheekLeftPuffSuck.Target = SetupStream<float>("Mouth.CheekLeftPuffSuck", -1, 1, period, phase);
                CheekRightPuffSuck.Target = SetupStream<float>("Mouth.CheekRightPuffSuck", -1, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.CheekRaise))
            {
                CheekLeftRaise.Target = SetupStream<float>("Mouth.CheekLeftRaise", 0, 1, period, phase);
                CheekRightRaise.Target = SetupStream<float>("Mouth.CheekRightRaise", 0, 1, period, phase);
            }
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.NoseWrinkle))
            {
                NoseWrinkleLeft.Target = SetupStream<float>("Mouth.NoseWrinkleLeft", 0, 1, period, phase);
                NoseWrinkleRight.Target = SetupStream<float>("Mouth.NoseWrinkleRight", 0, 1, period, phase);
            }
            // Chin raise is the last group. Its two streams are assigned together like the others,
            // and ChinRaiseBottom is the one IsParameterSupported checks.
            if (user.SupportsMouthTrackingParameter(MouthParameterGroup.ChinRaise))
            {
                ChinRaiseBottom.Target = SetupStream<float>("Mouth.ChinRaiseBottom", 0, 1, period, phase);
                ChinRaiseTop.Target = SetupStream<float>("Mouth.ChinRaiseTop", 0, 1, period, phase);
            }
        }

        /// <summary>
        /// Creates or fetches a ValueStream&lt;T&gt; under name on the bound user, configuring it
        /// through the callback handed to GetStreamOrAdd. The callback applies the shared schedule,
        /// turns on interpolation, picks quantized encoding and sets 8 full-frame bits between
        /// minValue and maxValue. In every call here, T is float or float3 with bounds of matching
        /// type, such as -float3.One to float3.One.
        /// </summary>
        private ValueStream<T> SetupStream<T>(string name, T minValue, T maxValue, uint period, uint phase)
        {
            // Reads User.Target, so calling this before User is assigned would dereference null.
            // Setup avoids that by setting User first.
            return User.Target.GetStreamOrAdd<ValueStream<T>>(name, s =>
            {
                s.SetUpdatePeriod(period, phase);
                s.SetInterpolation();
                s.Encoding = ValueEncoding.Quantized;
                // 8 bits give 256 codes between FullFrameMin and FullFrameMax.
                s.FullFrameBits = 8;
                s.FullFrameMin = minValue;
                s.FullFrameMax = maxValue;
            });
        }

        /// <summary>
        /// Runs on every instance but returns at once unless the bound user is the local user. As a
        /// result, only the owning client writes into these streams, and every other instance
        /// leaves their values untouched.
        /// </summary>
        protected override void OnCommonUpdate()
        {
            if (User.Target != LocalUser)
            {
                return;
            }
            // Asks for a Mouth device matching the predicate mouth.IsTracking. A device whose
            // IsTracking is false does not match, so it leads to the same branch as having no
            // device.
            Mouth? device = InputInterface.GetDevice<Mouth>((Mouth mouth) => mouth.IsTracking);
            if (device != null)
            {
                // The flag is set before any parameter is written, and stays true for as long as a
                // tracking device is found.
                IsTracking.Target.Value = true;
                // Each group is written only if Setup created its streams, as checked through
                // IsParameterSupported. Values the device reports for a group the user did not
                // announce are never copied.
                if (IsParameterSupported(MouthParameterGroup.JawPose))
                {
                    Jaw.Target.Value = device.Jaw;
                }
                if (IsParameterSupported(MouthParameterGroup.JawOpen))
                {
                    JawOpen.Target.Value = device.JawOpen;
                }
                if (IsParameterSupported(MouthParameterGroup.TonguePose))
                {
                    Tongue.Target.Value = device.Tongue;
                }
                if (IsParameterSupported(MouthParameterGroup.TongueRoll))
                {
                    TongueRoll.Target.Value = device.TongueRoll;
                }
                // All four raise values are copied under the single check, which is sound because
                // Setup assigns the four references in one block.
                if (IsParameterSupported(MouthParameterGroup.LipRaise))
                {
                    LipUpperLeftRaise.Target.Value = device.LipUpperLeftRaise;
                    LipUpperRightRaise.Target.Value = device.LipUpperRightRaise;
                    LipLowerLeftaise.Target.Value = device.LipLowerLeftRaise;
                    LipLowerRightRaise.Target.Value = device.LipLowerRightRaise;
                }
                if (IsParameterSupported(MouthParameterGroup.LipHorizontal))
                {
                    LipUpperHorizontal.Target.Value = device.LipUpperHorizontal;
                    LipLowerHorizontal.Target.Value = device.LipLowerHorizontal;
                }
                if (IsParameterSupported(MouthParameterGroup.SmileFrown))
                {
                    MouthLeftSmileFrown.Target.Value = device.MouthLeftSmileFrown;
                    MouthRightSmileFrown.Target.Value = device.MouthRightSmileFrown;
                }
                if (IsParameterSupported(MouthParameterGroup.MouthDimple))
                {
                    MouthLeftDimple.Target.Value = device.MouthLeftDimple;
                    MouthRightDimple.Target.Value = device.MouthRightDimple;
                }
                if (IsParameterSupported(MouthParameterGroup.MouthPout))
                {
                    MouthPoutLeft.Target.Value = device.MouthPoutLeft;
                    MouthPoutRight.Target.Value = device.MouthPoutRight;
                }
                if (IsParameterSupported(MouthParameterGroup.LipOverturn))
                {
                    LipTopLeftOverturn.Target.Value = device.LipTopLeftOverturn;
                    LipTopRightOverturn.Target.Value = device.LipTopRightOverturn;
                    LipBottomLeftOverturn.Target.Value = device.LipBottomLeftOverturn;
                    LipBottomRightOverturn.Target.Value = device.LipBottomRightOverturn;
                }
                if (IsParameterSupported(MouthParameterGroup.LipOverUnder))
                {
                    LipTopLeftOverUnder.Target.Value = device.LipTopLeftOverUnder;
                    LipTopRightOverUnder.Target.Value = device.LipTopRightOverUnder;
                    LipBottomLeftOverUnder.Target.Value = device.LipBottomLeftOverUnder;
                    LipBottomRightOverUnder.Target.Value = device.LipBottomRightOverUnder;
                }
                if (IsParameterSupported(MouthParameterGroup.LipStretchTighten))
                {
                    LipLeftStretchTighten.Target.Value = device.LipLeftStretchTighten;
                    LipRightStretchTighten.Target.Value = device.LipRightStretchTighten;
                }
                if (IsParameterSupported(MouthParameterGroup.LipsPress))
                {
                    LipsLeftPress.Target.Value = device.LipsLeftPress;
                    LipsRightPress.Target.Value = device.LipsRightPress;
                }
                if (IsParameterSupported(MouthParameterGroup.CheekPuffSuck))
                {
                    CheekLeftPuffSuck.Target.Value = device.CheekLeftPuffSuck;
                    CheekRightPuffSuck.Target.Value = device.CheekRightPuffSuck;
                }
                if (IsParameterSupported(MouthParameterGroup.CheekRaise))
                {
                    CheekLeftRaise.Target.Value = device.CheekLeftRaise;
                    CheekRightRaise.Target.Value = device.CheekRightRaise;
                }
                if (IsParameterSupported(MouthParameterGroup.NoseWrinkle))
                {
                    NoseWrinkleLeft.Target.Value = device.NoseWrinkleLeft;
                    NoseWrinkleRight.Target.Value = device.NoseWrinkleRight;
                }
                if (IsParameterSupported(MouthParameterGroup.ChinRaise))
                {
                    ChinRaiseBottom.Target.Value = device.ChinRaiseBottom;
                    ChinRaiseTop.Target.Value = device.ChinRaiseTop;
                }
            }
            else
            {
                // With no tracking device, only the flag changes. The parameter streams keep their
                // last written values, so readers should consult the flag rather than expect the
                // values to fall to zero.
                IsTracking.Target.Value = false;
            }
        }

        /// <summary>
        /// Reports whether Setup created a group's streams by testing one representative reference
        /// per group, such as the left, upper or bottom field. The answer stays right only while
        /// Setup assigns each group's streams together. The result depends only on the references,
        /// not on whether a device is currently tracking.
        /// </summary>
        public bool IsParameterSupported(MouthParameterGroup parameter)
        {
            switch (parameter)
            {
            case MouthParameterGroup.JawPose:
                return Jaw.Target != null;
            case MouthParameterGroup.JawOpen:
                return JawOpen.Target != null;
            case MouthParameterGroup.TonguePose:
                return Tongue.Target != null;
            case MouthParameterGroup.TongueRoll:
                return TongueRoll.Target != null;
            case MouthParameterGroup.LipRaise:
                // One reference stands for all four raise streams.
                return LipUpperLeftRaise.Target != null;
            case MouthParameterGroup.LipHorizontal:
                return LipUpperHorizontal.Target != null;
            case MouthParameterGroup.SmileFrown:
                return MouthLeftSmileFrown.Target != null;
            case MouthParameterGroup.MouthDimple:
                return MouthLeftDimple.Target != null;
            case MouthParameterGroup.MouthPout:
                return MouthPoutLeft.Target != null;
            case MouthParameterGroup.LipOverturn:
                return LipTopLeftOverturn.Target != null;
            case MouthParameterGroup.LipOverUnder:
                return LipTopLeftOverUnder.Target != null;
            case MouthParameterGroup.LipStretchTighten:
                // Stretch and tighten share one signed stream per side. Only the left one is
                // tested here.
                return LipLeftStretchTighten.Target != null;
            case MouthParameterGroup.LipsPress:
                return LipsLeftPress.Target != null;
            case MouthParameterGroup.CheekPuffSuck:
                return CheekLeftPuffSuck.Target != null;
            case MouthParameterGroup.CheekRaise:
                return CheekLeftRaise.Target != null;
            case MouthParameterGroup.ChinRaise:
                // ChinRaise and NoseWrinkle appear here in the reverse of their Setup order. Case
                // order has no effect on the result.
                return ChinRaiseBottom.Target != null;
            case MouthParameterGroup.NoseWrinkle:
                return NoseWrinkleLeft.Target != null;
            // Any value outside the seventeen groups listed above ends here and throws
            // ArgumentException naming that value. Callers such as OnCommonUpdate pass only listed
            // groups.
            default:
                throw new ArgumentException("Invalid parameter: " + parameter.ToString());
            }
        }

        /// <summary>
        /// These explicit interface members return each stream's current value. When a group was
        /// never set up, its reference is null and the getter returns zero, or float3.Zero for the
        /// two vector streams. On a remote instance, these getters are the only way consumers reach
        /// the values, since OnCommonUpdate writes nothing there.
        /// </summary>
        float3 IMouthTrackingSource.Jaw => Jaw.Target?.Value ?? float3.Zero;
        /// <summary>
        /// A missing JawOpen stream reads as 0, the closed end of its 0..1 range.
        /// </summary>
        float IMouthTrackingSource.JawOpen => JawOpen.Target?.Value ?? 0;
        float3 IMouthTrackingSource.Tongue => Tongue.Target?.Value ?? float3.Zero;
        float IMouthTrackingSource.TongueRoll => TongueRoll.Target?.Value ?? 0;
        float IMouthTrackingSource.LipUpperLeftRaise => LipUpperLeftRaise.Target?.Value ?? 0;
        float IMouthTrackingSource.LipUpperRightRaise => LipUpperRightRaise.Target?.Value ?? 0;
        /// <summary>
        /// The interface member LipLowerLeftRaise is served from the field LipLowerLeftaise, which
        /// is the same reference Setup assigned and OnCommonUpdate writes.
        /// </summary>
        float IMouthTrackingSource.LipLowerLeftRaise => LipLowerLeftaise.Target?.Value ?? 0;
        float IMouthTrackingSource.LipLowerRightRaise => LipLowerRightRaise.Target?.Value ?? 0;
        /// <summary>
        /// For signed -1..1 streams like this one, the zero fallback is the midpoint of the range,
        /// not its low end. A missing stream therefore looks neutral, not fully negative.
        /// </summary>
        float IMouthTrackingSource.LipUpperHorizontal => LipUpperHorizontal.Target?.Value ?? 0;
        float IMouthTrackingSource.LipLowerHorizontal => LipLowerHorizontal.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthLeftSmileFrown => MouthLeftSmileFrown.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthRightSmileFrown => MouthRightSmileFrown.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthLeftDimple => MouthLeftDimple.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthRightDimple => MouthRightDimple.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthPoutLeft => MouthPoutLeft.Target?.Value ?? 0;
        float IMouthTrackingSource.MouthPoutRight => MouthPoutRight.Target?.Value ?? 0;
        /// <summary>
        /// Overturn streams fall back to 0, the low end of their 0..1 range.
        /// </summary>
        float IMouthTrackingSource.LipTopLeftOverturn => LipTopLeftOverturn.Target?.Value ?? 0;
        float IMouthTrackingSource.LipTopRightOverturn => LipTopRightOverturn.Target?.Value ?? 0;
        float IMouthTrackingSource.LipBottomLeftOverturn => LipBottomLeftOverturn.Target?.Value ?? 0;
        float IMouthTrackingSource.LipBottomRightOverturn => LipBottomRightOverturn.Target?.Value ?? 0;
        /// <summary>
        /// Over-under streams are signed, so their zero fallback sits at the middle of -1..1.
        /// </summary>
        float IMouthTrackingSource.LipTopLeftOverUnder => LipTopLeftOverUnder.Target?.Value ?? 0;
        float IMouthTrackingSource.LipTopRightOverUnder => LipTopRightOverUnder.Target?.Value ?? 0;
        float IMouthTrackingSource.LipBottomLeftOverUnder => LipBottomLeftOverUnder.Target?.Value ?? 0;
        float IMouthTrackingSource.LipBottomRightOverUnder => LipBottomRightOverUnder.Target?.Value ?? 0;
        /// <summary>
        /// A missing stretch-tighten stream reads as 0, halfway between the two directions.
        /// </summary>
        float IMouthTrackingSource.LipLeftStretchTighten => LipLeftStretchTighten.Target?.Value ?? 0;
        float IMouthTrackingSource.LipRightStretchTighten => LipRightStretchTighten.Target?.Value ?? 0;
        float IMouthTrackingSource.LipsLeftPress => LipsLeftPress.Target?.Value ?? 0;
        float IMouthTrackingSource.LipsRightPress => LipsRightPress.Target?.Value ?? 0;
        /// <summary>
        /// Puff-suck falls back to 0, the midpoint between its puff and suck extremes.
        /// </summary>
        float IMouthTrackingSource.CheekLeftPuffSuck => CheekLeftPuffSuck.Target?.Value ?? 0;
        float IMouthTrackingSource.CheekRightPuffSuck => CheekRightPuffSuck.Target?.Value ?? 0;
        /// <summary>
        /// Cheek raise is one-sided, so 0 is both its fallback and its rest value.
        /// </summary>
        float IMouthTrackingSource.CheekLeftRaise => CheekLeftRaise.Target?.Value ?? 0;
        float IMouthTrackingSource.CheekRightRaise => CheekRightRaise.Target?.Value ?? 0;
        /// <summary>
        /// Nose wrinkle streams are 0..1, and a missing stream reads as no wrinkle.
        /// </summary>
        float IMouthTrackingSource.NoseWrinkleLeft => NoseWrinkleLeft.Target?.Value ?? 0;
        float IMouthTrackingSource.NoseWrinkleRight => NoseWrinkleRight.Target?.Value ?? 0;
        /// <summary>
        /// Chin raise falls back to 0. Setup creates both chin streams together, so either both
        /// getters read live stream values or both return the fallback.
        /// </summary>
        float IMouthTrackingSource.ChinRaiseBottom => ChinRaiseBottom.Target?.Value ?? 0;
        float IMouthTrackingSource.ChinRaiseTop => ChinRaiseTop.Target?.Value ?? 0;
    }
}
