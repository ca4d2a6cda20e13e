/*
 * Holds one value that is synced as a stream: the owner writes Value, and frames carrying it are
 * encoded from the current value and decoded on other users. When interpolation is on, non-owners
 * queue each received frame, with its stream time in ValueStreamBase and its value in ValueStream,
 * then Update moves a playback time toward the newest frame and blends the two oldest remaining
 * frames. Update drops older entries from both lists together, so index i of one list always
 * matches index i of the other. DefaultValue supplies the value until the owner first writes it
 * or, on other users, until the first frame arrives.
 */
using Elements.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenrefenEngine
{
    public class ValueStream<T> : ValueStreamBase<T>, IValue<T>, IValue
    {
        public T Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this.CheckOwnership(true);
                // Once set, later DefaultValue changes stop replacing the owner's value.
                this._writtenFirstValue = true;
                this._value = value;
            }
        }

        public readonly Sync<T> DefaultValue;

        public System.Type ValueType
        {
            get { return typeof(T); }
        }

        public event Action<IChangeable> Changed;

        protected T _value;

        protected override void OnInit()
        {
            base.OnInit();

            this.FullFrameBits = 10;
            this.DeltaFrameBits = 8;

            this._value = Coder<T>.Default;

            // DefaultValue is seeded before the handler is attached, so this seeding does not pass
            // through DefaultValue_Changed.
            DefaultValue.Value = _value;
            DefaultValue.Changed += DefaultValue_Changed;
        }

        /// <summary>
        /// The default takes effect for the owner only before the first Value write, and for other
        /// users only until HasValidData becomes true after the first decoded frame.
        /// </summary>
        private void DefaultValue_Changed(IChangeable obj)
        {
            if (IsOwnedByLocalUser)
            {
                if (!_writtenFirstValue)
                {
                    _value = DefaultValue.Value;
                }
            }
            else if (!HasValidData)
            {
                _value = DefaultValue.Value;
            }
        }

        public override void Update()
        {
            base.Update();
            // Changed fires on every Update, whether or not the value moved.
            this.Changed?.Invoke(this);
        }

        /// <summary>
        /// Values of queued interpolation frames, created on the first interpolated decode and kept
        /// index-aligned with the base class's time points.
        /// </summary>
        private List<T> dataPoints;
        private bool _writtenFirstValue;

        protected override void FlushFrames()
        {
            // Keeps only the newest frame, matching Flush's trimming of the time points.
            if(dataPoints != null && dataPoints.Count > 1)
                dataPoints.RemoveRange(0, dataPoints.Count - 1);
        }

        /// <summary>
        /// Update calls this only while two or more points remain; Flush calls it with 0 when only
        /// one is left, so zero or less means "show the oldest point as is".
        /// </summary>
        protected override void SetPoint(float lerp)
        {
            if (lerp <= 0)
            {
                this._value = dataPoints[0];
                return;
            }

            this._value = Interpolate(dataPoints[0], dataPoints[1], lerp);
        }

        /// <summary>
        /// Null until the first interpolated frame arrives; used in the error log in Update.
        /// </summary>
        protected override int? FrameCount
        {
            get { return dataPoints?.Count; }
        }

        protected override void RemoveFrames(int count)
        {
            dataPoints.RemoveRange(0, count);
        }

        /// <summary>
        /// Only full and quantized encodings write anything; quantized packs the value into
        /// FullFrameBits bits between FullFrameMin and FullFrameMax.
        /// </summary>
        protected override void EncodeFrame(BitBinaryWriterX writer)
        {
            switch (this.Encoding)
            {
                case ValueEncoding.Full:
                    Coder<T>.Encode(this._value, writer);
                    break;
                case ValueEncoding.Quantized:
                    Coder<T>.EncodeQuantized(this._value, this.FullFrameMin, this.FullFrameMax, this.FullFrameBits, writer);
                    break;
            }
        }

        /// <summary>
        /// The frame is always read, even when it will be discarded, so the reader still advances
        /// past its bits.
        /// </summary>
        protected override void DecodeFrame(BitBinaryReaderX reader, StreamMessage message, bool discard)
        {
            T value;
            switch (this.Encoding)
            {
                case ValueEncoding.Full:
                    value = Coder<T>.Decode(reader);
                    break;
                case ValueEncoding.Quantized:
                    value = Coder<T>.DecodeQuantized(this.FullFrameMin, this.FullFrameMax, this.FullFrameBits, reader);
                    break;
                default:
                    value = default;
                    break;
            }

            if (discard)
                return;

            // Interpolated frames are queued for Update; otherwise the value is applied at once.
            if (this.IsInterpolated)
            {
                if (dataPoints == null)
                    dataPoints = new List<T>();

                dataPoints.Add(value);
                return;
            }

            _value = value;
        }

        /// <summary>
        /// Fixed index order of the synced members, 0 to 14, with DefaultValue last.
        /// </summary>
        public override ISyncMember GetSyncMember(int index)
        {
            switch (index)
            {
                case 0: return this._active;
                case 1: return this._group; ;
                case 2: return this._name;
                case 3: return this._period;
                case 4: return this._phase;
                case 5: return this.IsInterpolated;
                case 6: return this.InterpolationOffset;
                case 7: return this._encoding;
                case 8: return this._fullFrameBits;
                case 9: return this._deltaFrameBits;
                case 10: return this._fullFrameMin;
                case 11: return this._fullFrameMax;
                case 12: return this._deltaFrameMin;
                case 13: return this._deltaFrameMax;
                case 14: return DefaultValue;
                default: throw new System.ArgumentOutOfRangeException();
            }
        }
    }

    public abstract class ValueStreamBase<T> : ImplicitStream
    {
        protected readonly Sync<bool> IsInterpolated;
        protected readonly Sync<float> InterpolationOffset;
        protected readonly Sync<ValueEncoding> _encoding;

        protected readonly Sync<byte> _fullFrameBits;
        protected readonly Sync<byte> _deltaFrameBits;

        protected readonly Sync<T> _fullFrameMin;
        protected readonly Sync<T> _fullFrameMax;

        protected readonly Sync<T> _deltaFrameMin;
        protected readonly Sync<T> _deltaFrameMax;

        private bool _recievedFirstData = false;

        /// <summary>
        /// Stream times of queued frames in non-decreasing order, because Decode drops any frame
        /// older than the newest one.
        /// </summary>
        private List<double> timePoints;
        /// <summary>
        /// Playback time is trailingTime blended toward leadingTime by timeTransition.
        /// </summary>
        private float timeTransition;
        private double trailingTime;
        private double leadingTime;
        private bool _flush;

        protected override void OnInit()
        {
            base.OnInit();

            this.FullFrameBits = 10;
            this.DeltaFrameBits = 8;
        }

        /// <summary>
        /// Skips the pending blend: drops all but the newest time point and frame and shows that
        /// frame at once.
        /// </summary>
        public void Flush()
        {
            if (timePoints != null && timePoints.Count > 1)
            {
                timePoints.RemoveRange(0, timePoints.Count - 1);
                FlushFrames();
                SetPoint(0);
            }
        }

        public void SetInterpolation()
        {
            this.IsInterpolated.Value = true;
            // Playback then aims to stay 0.05 seconds behind the newest received time.
            this.InterpolationOffset.Value = 0.05f;
        }

        public ValueEncoding Encoding
        {
            get
            {
                return (ValueEncoding)this._encoding;
            }
            set
            {
                // String streams can only use full encoding, so any encoding setter call for them
                // throws.
                if (typeof(T) == typeof(string))
                    throw new Exception($"Type {typeof(T)} supports only full encoding!");
                this._encoding.Value = value;
            }
        }

        public byte FullFrameBits
        {
            get
            {
                return (byte)this._fullFrameBits;
            }
            set
            {
                if (value == 0)
                    throw new ArgumentOutOfRangeException("FullFrameBits");
                this._fullFrameBits.Value = value;
            }
        }

        public byte DeltaFrameBits
        {
            get
            {
                return (byte)this._deltaFrameBits;
            }
            set
            {
                if (value == 0)
                    throw new ArgumentOutOfRangeException("FullFrameBits");
                this._deltaFrameBits.Value = value;
            }
        }

        public T FullFrameMin
        {
            get
            {
                return (T)this._fullFrameMin;
            }
            set
            {
                this._fullFrameMin.Value = value;
            }
        }

        public T FullFrameMax
        {
            get
            {
                return (T)this._fullFrameMax;
            }
            set
            {
                this._fullFrameMax.Value = value;
            }
        }

        public T DeltaFrameMin
        {
            get
            {
                return (T)this._deltaFrameMin;
            }
            set
            {
                this._deltaFrameMin.Value = value;
            }
        }

        public T DeltaFrameMax
        {
            get
            {
                return (T)this._deltaFrameMax;
            }
            set
            {
                this._deltaFrameMax.Value = value;
            }
        }

        public override bool HasValidData => _recievedFirstData || IsOwnedByLocalUser;

        /// <summary>
        /// With timeTransition at 1 this equals leadingTime; at 0 it equals trailingTime.
        /// </summary>
        private double CurrentTime => MathX.LerpUnclamped(trailingTime, leadingTime, timeTransition);

        protected abstract int? FrameCount { get; }

        public override void Update()
        {
            var initialCount = timePoints?.Count;
            var initialFrames = FrameCount;

            try
            {
                // Only non-owners interpolate; the owner's value is whatever it last wrote.
                if (this.IsInterpolated && !this.IsOwnedByLocalUser)
                { 
                    if (timePoints == null || timePoints.Count == 0)
                        return;
                if (this.timePoints.Count == 1)
                {
                    this.SetPoint(0);
                    return;
                }

                // Both ends move forward by the frame time and are clamped to the newest stream
                // time, so playback never runs past the received data.
                this.trailingTime += this.World.Time.Delta;
                this.leadingTime += this.World.Time.Delta;

                double maxTime = timePoints[timePoints.Count - 1];
                this.trailingTime = MathX.Min(this.trailingTime, maxTime);
                this.leadingTime = MathX.Min(this.leadingTime, maxTime);

                // The step is frame delta over InterpolationOffset, for example 0.01 / 0.05 = 0.2
                // per update.
                this.timeTransition = MathX.Progress01(this.timeTransition, this.World.Time.Delta / this.InterpolationOffset);

                double time = this.CurrentTime;

                // Finds the newest time point at or before the playback time; for times [1.0, 1.1,
                // 1.2] and time 1.15 that gives index 1.
                int index = -1;
                for (int i = timePoints.Count - 1; i >= 0; i--)
                {
                    if (time >= timePoints[i])
                    {
                        index = i;
                        break;
                    }
                }

                if (index > 0)
                {
                    // Capped at Count - 2 so two points always remain to blend: in the example
                    // above one point is removed, and at time 1.25 index 2 is still capped to
                    // removing one.
                    int removeCount = MathX.Min(index, timePoints.Count - 2);
                    if (removeCount > 0)
                    {
                        timePoints.RemoveRange(0, removeCount);
                        RemoveFrames(removeCount);
                    }
                }

                float lerp = (float)MathX.InverseLerp(timePoints[0], timePoints[1], time);
                SetPoint(lerp);
            }
            }
	        catch (Exception e)
	        {
		        // Errors are logged, not rethrown, with list counts from before and after the
		        // update to show where the two lists diverged.
		        UniLog.Error($"Exception updating Value Stream {this}\nTimePoints: {timePoints?.Count}, Initial: {initialCount}, Frames: {FrameCount}, Initial: {initialFrames}\n{e}");
	        }
        }

        protected abstract void EncodeFrame(BitBinaryWriterX writer);

        public override void Encode(BitBinaryWriterX writer)
        {
       	    EncodeFrame(writer);
        }

        protected abstract void DecodeFrame(BitBinaryReaderX reader, StreamMessage message, bool discard);

        public override void Decode(BitBinaryReaderX reader, StreamMessage message)
        {
            if (IsInterpolated)
            {
                double time = message.StreamTime;
                if (timePoints == null)
                    timePoints = new List<double>();

                // A frame older than the newest queued one is still read, but with discard, so it
                // is not queued.
                if (timePoints.Count > 0 && time < timePoints[timePoints.Count - 1])
                {
                    DecodeFrame(reader, message, true);
                    return;
                }

                timePoints.Add(time);
                if (timePoints.Count > 1)
                {
                    // A new segment starts from the current playback position and aims at the new
                    // time minus the offset, never earlier than that position; for example, time
                    // 2.0 with offset 0.05 aims at 1.95.
                    trailingTime = CurrentTime;
                    timeTransition = 0;
                    leadingTime = MathX.Max(trailingTime, time - InterpolationOffset.Value);
                }
                else
                {
                    // The first point has nothing to blend from, so playback snaps to it.
                    trailingTime = leadingTime = time;
                    timeTransition = 1;
                }
            }

            DecodeFrame(reader, message, false);

            // Set for interpolated and direct frames alike, which makes HasValidData true and
            // stops defaults from overriding received values.
            _recievedFirstData = true;
        }

        protected void ClearTimePoints()
        {
            // Clears only the time points; subclass frames are left for the subclass to clear.
            timePoints?.Clear();
        }

        protected abstract void SetPoint(float lerp);

        protected virtual T Interpolate(T a, T b, float lerp)
        {
            return Coder<T>.Lerp(a, b, lerp);
        }

        protected abstract void RemoveFrames(int count);
        protected abstract void FlushFrames();
    }
    public class LinkTarget<T> : LinkTarget;

    public class LinkTarget : EmptySyncElement
    {
        /// <summary>
        /// Null when there is no active link or its parent is not a Component.
        /// </summary>
        public Component LinkedComponent => ActiveLink?.Parent as Component;
	}
}
