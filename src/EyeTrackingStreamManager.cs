/*
 * Publishes a user's eye-tracking state as named per-user value streams and reads it back through
 * the IEyeDataSource getters. Setup binds the manager to a user. It then gets or creates two
 * shared streams, and through EyeStreams.Setup for each side one stream per eye feature, all with
 * the caller's period and phase. On each common update, the instance whose User is the local user
 * samples an active Eyes device and copies its values into those streams. On any instance, the
 * getters return whatever the streams currently hold, so Setup must run before they are used.
 */
using System;
using Elements.Core;
using Elements.Assets;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine
{
    [DefaultUpdateOrder(-10000)]
    [Category(new string[] { "Users" })]
    public class EyeTrackingStreamManager : UserRootComponent, IEyeDataSourceComponent, IEyeDataSource, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
    {
        // Holds the stream references for one eye; the manager keeps one instance for Left and one
        // for Right, and their stream names differ only in the side segment, e.g.
        // Eye.Left.Openness versus Eye.Right.Openness.
        public class EyeStreams : SyncObject
        {
            public SyncRef<ValueStream<bool>> IsTracking;

            public SyncRef<ValueStream<float3>> Position;

            public SyncRef<ValueStream<float3>> Direction;

            public SyncRef<ValueStream<float>> Openness;

            public SyncRef<ValueStream<float>> Widen;

            public SyncRef<ValueStream<float>> Squeeze;

            public SyncRef<ValueStream<float>> Frown;

            public SyncRef<ValueStream<float>> InnerBrowVertical;

            public SyncRef<ValueStream<float>> OuterBrowVertical;

            public SyncRef<ValueStream<float>> PupilDiameter;

            /// <summary>
            /// Copies one eye sample into the streams. A null eye only sets IsTracking to false,
            /// and every other stream keeps its last value, so readers should check IsTracking
            /// first. Every target except PupilDiameter is dereferenced without a check, so Setup
            /// must have run.
            /// </summary>
            public void UpdateFromEye(Eye eye)
            {
                if (eye == null)
                {
                    IsTracking.Target.Value = false;
                    return;
                }

                IsTracking.Target.Value = eye.IsTracking;
                Position.Target.Value = eye.Position;
                Direction.Target.Value = eye.Direction;
                Openness.Target.Value = eye.Openness;
                Widen.Target.Value = eye.Widen;
                Squeeze.Target.Value = eye.Squeeze;
                Frown.Target.Value = eye.Frown;
                InnerBrowVertical.Target.Value = eye.InnerBrowVertical;
                OuterBrowVertical.Target.Value = eye.OuterBrowVertical;

                // PupilDiameter has a target only when Setup ran with supportsPupilSize; when the
                // target exists but the sample has no diameter, the previous value is kept rather
                // than cleared.
                if (PupilDiameter.Target != null)
                {
                    if (!eye.PupilDiameter.HasValue)
                    {
                        return;
                    }

                    PupilDiameter.Target.Value = eye.PupilDiameter.Value;
                }
            }

            /// <summary>
            /// Gets or adds each stream on the user under a name built from the side, such as
            /// Eye.Right.Direction, with a delegate that sets its update period, phase,
            /// interpolation and quantized encoding. FullFrameBits with FullFrameMin and
            /// FullFrameMax set the encoded range; for example, 8 bits give 256 codes across 0..1
            /// for Openness, and 6 bits give 64 codes for Widen, Squeeze and Frown.
            /// </summary>
            public void Setup(User user, uint period, uint phase, EyeSide side, bool supportsPupilSize)
            {
                IsTracking.Target = user.GetStreamOrAdd<ValueStream<bool>>($"Eye.{side}.IsTracking", delegate (ValueStream<bool> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    // A boolean, so it gets quantized encoding but no interpolation, bit count or
                    // range.
                    s.Encoding = ValueEncoding.Quantized;
                });
                Position.Target = user.GetStreamOrAdd<ValueStream<float3>>($"Eye.{side}.Position",  delegate (ValueStream<float3> s)
                {
                    // Position gets four times the period with the same phase, e.g. period 2
                    // becomes 8, so it is set to update a quarter as often as the other eye
                    // streams.
                    s.SetUpdatePeriod(period * 4, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    // 12 bits over -1..1 give 4096 codes, a step of about 2/4095, roughly 0.00049.
                    s.FullFrameBits = 12;
                    s.FullFrameMin = new float3(-1f, -1f, -1f);
                    s.FullFrameMax = new float3(1f, 1f, 1f);
                });
                Direction.Target = user.GetStreamOrAdd<ValueStream<float3>>($"Eye.{side}.Direction", delegate (ValueStream<float3> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 12;
                    s.FullFrameMin = new float3(-1f, -1f, -1f);
                    s.FullFrameMax = new float3(1f, 1f, 1f);
                });
                Openness.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.Openness", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 8;
                    s.FullFrameMin = 0f;
                    s.FullFrameMax = 1f;
                });
                Widen.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.Widen", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 6;
                    s.FullFrameMin = 0f;
                    s.FullFrameMax = 1f;
                });
                Squeeze.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.Squeeze", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 6;
                    s.FullFrameMin = 0f;
                    s.FullFrameMax = 1f;
                });
                Frown.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.Frown", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 6;
                    s.FullFrameMin = 0f;
                    s.FullFrameMax = 1f;
                });
                InnerBrowVertical.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.InnerBrowVertical", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    // The brow streams span -1..1, unlike the 0..1 eyelid streams; 7 bits give 128
                    // codes there, a step of about 0.016.
                    s.FullFrameBits = 7;
                    s.FullFrameMin = -1f;
                    s.FullFrameMax = 1f;
                });
                OuterBrowVertical.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.OuterBrowVertical", delegate (ValueStream<float> s)
                {
                    s.SetUpdatePeriod(period, phase);
                    s.SetInterpolation();
                    s.Encoding = ValueEncoding.Quantized;
                    s.FullFrameBits = 7;
                    s.FullFrameMin = -1f;
                    s.FullFrameMax = 1f;
                });

                // Without pupil support the PupilDiameter reference stays unset, and both
                // UpdateFromEye and GetPupilDiameter check for that.
                if (supportsPupilSize)
                {
                    PupilDiameter.Target = user.GetStreamOrAdd<ValueStream<float>>($"Eye.{side}.PupilDiameter", delegate (ValueStream<float> s)
                    {
                        s.SetUpdatePeriod(period, phase);
                        s.SetInterpolation();
                        s.Encoding = ValueEncoding.Quantized;
                        // 10 bits over 0..0.012 give 1024 codes, a step of about 0.0000117.
                        s.FullFrameBits = 10;
                        s.FullFrameMin = 0f;
                        s.FullFrameMax = 0.012f;
                    });
                }
            }
            /// <summary>
            /// GetSyncMember exposes these same ten fields by fixed index, so a new field has to be
            /// added in both places.
            /// </summary>
            protected override void InitializeSyncMembers()
            {
                base.InitializeSyncMembers();
                IsTracking = new SyncRef<ValueStream<bool>>();
                Position = new SyncRef<ValueStream<float3>>();
                Direction = new SyncRef<ValueStream<float3>>();
                Openness = new SyncRef<ValueStream<float>>();
                Widen = new SyncRef<ValueStream<float>>();
                Squeeze = new SyncRef<ValueStream<float>>();
                Frown = new SyncRef<ValueStream<float>>();
                InnerBrowVertical = new SyncRef<ValueStream<float>>();
                OuterBrowVertical = new SyncRef<ValueStream<float>>();
                PupilDiameter = new SyncRef<ValueStream<float>>();
            }

            /// <summary>
            /// Maps indices 0 to 9 to the members in declaration order; any other index throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public override ISyncMember GetSyncMember(int index) => index switch
            {
                0 => IsTracking,
                1 => Position,
                2 => Direction,
                3 => Openness,
                4 => Widen,
                5 => Squeeze,
                6 => Frown,
                7 => InnerBrowVertical,
                8 => OuterBrowVertical,
                9 => PupilDiameter,
                _ => throw new ArgumentOutOfRangeException()
            };

            public static EyeStreams __New()
            {
                return new EyeStreams();
            }
        }
        // The user whose streams this manager writes; set in Setup and compared with LocalUser on
        // every update.
        public SyncRef<User> User;

        // The two streams shared by both eyes, obtained in Setup without any quantization
        // settings.
        public SyncRef<ValueStream<float>> ConvergenceDistance;

        public SyncRef<ValueStream<bool>> IsEyeTrackingActive;

        public EyeStreams LeftEyeStreams;

        public EyeStreams RightEyeStreams;

        // Selects one eye's streams; any value other than Left or Right throws, and every per-side
        // getter goes through here.
        public EyeStreams this[EyeSide side] => side switch
        {
            EyeSide.Left => LeftEyeStreams,
            EyeSide.Right => RightEyeStreams,
            _ => throw new Exception("Invalid Eye Side: " + side),
        };

        // Binds the manager to a user and gets or creates its streams. IsEyeTrackingActive gets
        // only the period and phase, while ConvergenceDistance also gets interpolation. Both eyes
        // are then set up with the same timing values and pupil flag.
        public void Setup(User user, uint period, uint phase, bool supportsPupilSize)
        {
            User.Target = user;
            IsEyeTrackingActive.Target = user.GetStreamOrAdd<ValueStream<bool>>("Eye.IsEyeTrackingActive", delegate (ValueStream<bool> s)
            {
                s.SetUpdatePeriod(period, phase);
            });
            ConvergenceDistance.Target = user.GetStreamOrAdd<ValueStream<float>>("Eye.ConvergenceDistance", delegate (ValueStream<float> s)
            {
                s.SetUpdatePeriod(period, phase);
                s.SetInterpolation();
            });
            LeftEyeStreams.Setup(user, period, phase, EyeSide.Left, supportsPupilSize);
            RightEyeStreams.Setup(user, period, phase, EyeSide.Right, supportsPupilSize);
        }

        // Only the manager whose User is the local user samples the hardware; on other instances
        // this returns at once and leaves the streams as they are.
        protected override void OnCommonUpdate()
        {
            if (User.Target != LocalUser)
            {
                return;
            }

            // Picks an Eyes device whose tracking is active. If none qualifies, device is null:
            // the active flag becomes false, the convergence distance keeps its last value, and
            // both eyes take the null path in UpdateFromEye, setting their IsTracking to false.
            Eyes device = InputInterface.GetDevice<Eyes>((Eyes eyes) => eyes.IsEyeTrackingActive);
            IsEyeTrackingActive.Target.Value = device?.IsEyeTrackingActive ?? false;
            if (device != null)
            {
                ConvergenceDistance.Target.Value = device.ConvergenceDistance;
            }

            LeftEyeStreams.UpdateFromEye(device?.LeftEye);
            RightEyeStreams.UpdateFromEye(device?.RightEye);
        }
        // These interface members and the getters below read stream values directly, so they throw
        // NullReferenceException if Setup has not assigned the targets.
        bool IEyeDataSource.IsEyeTrackingActive => IsEyeTrackingActive.Target.Value;

        float IEyeDataSource.ConvergenceDistance => ConvergenceDistance.Target.Value;

        public bool GetIsTracking(EyeSide side)
        {
            return this[side].IsTracking.Target.Value;
        }

        public float3 GetDirection(EyeSide side)
        {
            return this[side].Direction.Target.Value;
        }

        public float3 GetPosition(EyeSide side)
        {
            return this[side].Position.Target.Value;
        }

        public float GetOpenness(EyeSide side)
        {
            return this[side].Openness.Target.Value;
        }

        public float GetWiden(EyeSide side)
        {
            return this[side].Widen.Target.Value;
        }

        public float GetFrown(EyeSide side)
        {
            return this[side].Frown.Target.Value;
        }

        public float GetSqueeze(EyeSide side)
        {
            return this[side].Squeeze.Target.Value;
        }

        public float GetInnerBrowVertical(EyeSide side)
        {
            return this[side].InnerBrowVertical.Target.Value;
        }

        public float GetOuterBrowVertical(EyeSide side)
        {
            return this[side].OuterBrowVertical.Target.Value;
        }

        // Returns null when the stream was never created because pupil size was not supported.
        public float? GetPupilDiameter(EyeSide side)
        {
            return this[side].PupilDiameter.Target?.Value;
        }

        // Creates the references and both EyeStreams objects; GetSyncMember exposes them at
        // indices 3 to 7, after the three base members.
        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            User = new SyncRef<User>();
            ConvergenceDistance = new SyncRef<ValueStream<float>>();
            IsEyeTrackingActive = new SyncRef<ValueStream<bool>>();
            LeftEyeStreams = new EyeStreams();
            RightEyeStreams = new EyeStreams();
        }

        // Indices 0 to 2 are base members and the rest follow declaration order; any other index
        // throws.
        public override ISyncMember GetSyncMember(int index) => index switch
        {
            0 => persistent,
            1 => updateOrder,
            2 => EnabledField,
            3 => User,
            4 => ConvergenceDistance,
            5 => IsEyeTrackingActive,
            6 => LeftEyeStreams,
            7 => RightEyeStreams,
            _ => throw new ArgumentOutOfRangeException()
        };

        // Static factory returning a new instance; Setup still has to be called to bind the
        // streams.
        public static EyeTrackingStreamManager __New()
        {
            return new EyeTrackingStreamManager();
        }
    }
}
