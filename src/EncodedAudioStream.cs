using Elements.Core;
using System;
using System.ComponentModel;
using System.IO;
using Elements.Assets;

namespace FenrefenEngine
{
    /// <summary>
    /// Streams a lossy encoded audio data, such as OPUS.
    /// </summary>
    public abstract class EncodedAudioStream<S> :  AudioStream<S> where S : unmanaged, IAudioSample<S>
    {
        /// <summary>
        /// The volume for the level meter system to consider a valid sound, without this, all frames of silence will be sent as the samples are encoded.
        /// </summary>
        public readonly Sync<float> MinimumVolume;

        // frame management
        private CircularBufferReadState<S> encodeReadState;
        private CircularBufferWriteState<S> encodeWriteState;
        
        /// <summary>
        /// The index of the last decoded packet, -1 if no packets have been decoded yet
        /// </summary>
        private int decodedPacketIndex = -1; 

        private float[] sampleBuffer;
        private bool lastWrite;
        private int remainingSamples; 
        /// <summary>
        /// The sender writes this counter as the sequence number. It starts at 0, while the
        /// receiver's decodedPacketIndex starts at -1.
        /// </summary>
        private int encodedPacketIndex;
        private int lostPackets;

        /// <summary>
        /// Sample rate of the encoded (packetized) stream.
        /// </summary>
        public abstract int EncodedSampleRate { get; }
        /// <summary>
        /// Frame size in samples.
        /// </summary>
        public abstract int FrameSize { get; }
        /// <summary>
        /// Number of samples per frame, for codecs with dynamic frame size.
        /// </summary>
        public virtual int MaxFrameSize => int.MaxValue;

        /// <summary>
        /// The total amount of packets send (including lost ones). Sort of acts as a sequence number. 0 if no packets have been sent yet.
        /// </summary>
        public int TotalPacketCount => decodedPacketIndex + 1;
        /// <summary>
        /// The total amount of missed packets / gaps in the stream.
        /// </summary>
        public int LostPacketCount => lostPackets;
        /// <summary>
        /// The ratio of missed packets to the total amount of packets. -1 if no packets have been sent yet.
        /// </summary>
        public float PacketLossRatio => decodedPacketIndex < 0 ? -1 : (float)lostPackets / (decodedPacketIndex + 1);
        /// <summary>
        /// Decoded (buffer) to encoded rate ratio.
        /// </summary>
        public float DecodedToEncodedRatio => OutputSampleRate / EncodedSampleRate;
        /// <summary>
        /// Encoded to decoded (buffer) rate ratio.
        /// </summary>
        public float EncodedToDecodedRatio => EncodedSampleRate / OutputSampleRate;
        /// <summary>
        /// Forces the mute state for the incoming local audio useful for some impl testing.
        /// </summary>
        public bool LocalForceMute { get; set; }
        /// <summary>
        /// Samples available for encoding in frame size (encoded rate size) of: <see cref="DecodedToEncodedRatio"/>.
        /// </summary>
        public int SamplesAvailableForEncode => MathX.FloorToInt(audioBuffer.AvailableSamples(encodeReadState.lastGlobalPosition) * DecodedToEncodedRatio);
        /// <summary>
        /// Remaining samples until next socket frame size is achieved.
        /// </summary>
        public int RemainingSamplesUntilNextFrame => FrameSize == 0 ? 0 : FrameSize - (SamplesAvailableForEncode % FrameSize);
        /// <summary>
        /// Checks if the frame size (in encoded rate ratios) has been achieved.
        /// </summary>
        public bool ReadyToEncode => SamplesAvailableForEncode >= FrameSize;
        /// <inheritdoc />
        public override bool IsExplicitUpdatePoint(ulong timePoint) => false;
        
        /// <inheritdoc />
        protected override void OnWrite<T>(ReadOnlySpan<T> samples)
        {
            // Encoding is scheduled only once a whole frame is buffered; smaller writes accumulate
            // until a later one crosses FrameSize.
            if (ReadyToEncode)
                TriggerAsyncEncode();
        }

        /// <inheritdoc />
        protected override bool InternalAsyncEncode(BitBinaryWriterX writer)
        {
            // critical section, ensuring we don't clear up the buffers on read while still reading it
            int sampleCount;
            // Only the copy out of the shared audio buffer is locked; encoding then works on
            // sampleBuffer outside the lock.
            lock (_lock)
            {
                // this is slightly incorrect sample-wise, however, its intended as we are recleaning the samples ignoring remains (it improves sound quality anyway).
                sampleCount = MathX.Min((SamplesAvailableForEncode / FrameSize) * FrameSize, MaxFrameSize);
                // Example at 48 kHz with the default delay: FrameSize is 960 and MaxFrameSize is
                // 2880. 2500 available samples give 1920, 5000 give 4800 capped to 2880, and fewer
                // than 960 give 0, so nothing is sent.
                if (sampleCount == 0) 
                    return false;
                
                sampleBuffer = sampleBuffer.EnsureSize(sampleCount * ChannelCount, false);

                var frameBuffer = sampleBuffer.AsAudioBuffer<S>(0, -1).Slice(0, sampleCount);
                var readBuffer = audioBuffer.Read(frameBuffer, ref encodeReadState, DecodedToEncodedRatio);
                // On a short read, the tail is filled with silence so the encoder always gets the
                // full sampleCount it is given.
                if (readBuffer < frameBuffer.Length) 
                    frameBuffer.Slice(readBuffer).Fill(default(S));
            }
            
            // The packet starts with the sequence number, which InternalAsyncDecode reads first,
            // so the order must match. The index advances even if the codec fails afterwards.
            writer.Write7BitEncoded((ulong)encodedPacketIndex);
            encodedPacketIndex++;
            UpdateCodecSampleCount(sampleCount);
            EncodeSamples(sampleBuffer, sampleCount, writer);
            return true;
        }

        /// <inheritdoc />
        protected override void InternalAsyncDecode(BitBinaryReaderX reader, StreamMessage message)
        {
            int totalSamples;
            
            // handle sequence for gap handling
            var seqNum = (int)reader.Read7BitEncoded();
            // The first packet skips the gap check, since there is no previous index to compare
            // against.
            if (decodedPacketIndex >= 0)
            {
                // if the number is continuos (new packet is just +1 of the old one, we don't need to process anything besides update it)
                int missedPackets = MathX.Max(0, seqNum - (decodedPacketIndex+1));
                // Example: last index 4 and seqNum 7 give 2 missed packets. A repeated or older
                // seqNum counts as 0 missed, yet it still replaces decodedPacketIndex below.
                lostPackets += missedPackets;
                // Every gap is counted as lost, but at most 16 frames are concealed, so a long
                // outage doesn't flood the buffer with synthesized audio.
                int frames = MathX.Min(missedPackets, 16);
                while (frames > 0)
                {
                    // The loop ends only because DecodeMissedFrames lowers frames on each call; an
                    // implementation that leaves it unchanged never exits.
                    totalSamples = DecodeMissedFrames(ref sampleBuffer, ref frames);
                    UpdateCodecSampleCount(totalSamples);
                    lock (_lock)
                        audioBuffer.Put(sampleBuffer.AsAudioBuffer<S>(0, totalSamples), ref encodeWriteState, EncodedToDecodedRatio);
                }
            }
            // This is set before decoding, so if DecodeSamples throws, this packet still counts as
            // received.
            decodedPacketIndex = seqNum;

            // decode the current packet
            totalSamples = DecodeSamples(ref sampleBuffer, reader);
            UpdateCodecSampleCount(totalSamples);
            lock (_lock)
                audioBuffer.Put(sampleBuffer.AsAudioBuffer<S>(0, totalSamples), ref encodeWriteState, EncodedToDecodedRatio);
        }

        /// <summary>
        /// Implementation of the codec encoding.
        /// </summary>
        protected abstract void EncodeSamples(float[] buffer, int count, BitBinaryWriterX writer);
        /// <summary>
        /// Implementation of the codec decoding.
        /// </summary>
        protected abstract int DecodeSamples(ref float[] buffer, BitBinaryReaderX reader);
        /// <summary>
        /// <para>For handling restoring of lost packets, missed frames.</para>
        /// <para>This implementation should take missedFrames for multiple frames in its buffer.</para>
        /// <para>Missed frames should be modified to be remaining <paramref name="missedFrames"/> afterwards.</para>
        /// </summary>
        protected abstract int DecodeMissedFrames(ref float[] buffer, ref int missedFrames);
        
        /// <summary>
        /// Encoded audio streams can't be encoded this way, this will just throw a <see cref="NotSupportedException"/>.
        /// </summary>
        public override void Encode(BitBinaryWriterX writer) => throw new NotSupportedException();

        /// <summary>
        /// Encoded audio streams can't be decoded this way, this will just throw a <see cref="NotSupportedException"/>.
        /// </summary>
        public override void Decode(BitBinaryReaderX reader, StreamMessage message) => throw new NotSupportedException();

        /// <inheritdoc />
        protected override void OnInit()
        {
            base.OnInit();
            // The default is applied after base initialization.
            MinimumVolume.Value = 0.005f;
        }
    }

    /// <summary>
    /// Audio stream using the Opus Codec
    /// </summary>
    [Elements.Data.OldNonGenericDefault(typeof(OpusStream<MonoSample>))]
    public class OpusStream<S> : EncodedAudioStream<S> where S : unmanaged, IAudioSample<S>
    {
        /// <summary>
        /// Opus Codec Bitrate.
        /// </summary>
        public readonly Sync<int> BitRate;
        /// <summary>
        /// Opus Codec Application Type.
        /// </summary>
        public readonly Sync<POpusCodec.Enums.OpusApplicationType> ApplicationType;
        /// <summary>
        /// Defined the frame size (delay per packet) which determines overall stream latency.
        /// </summary>
        public readonly Sync<POpusCodec.Enums.Delay> EncoderDelay;
        private POpusCodec.OpusDecoder decoder;
        private POpusCodec.OpusEncoder encoder;
        private int _lastBitrate;
        private POpusCodec.Enums.OpusApplicationType _lastApplicationType;

        private byte[] encodedData;

        /// <summary>
        /// Total samples per frame.
        /// </summary>
        public override int FrameSize => MathX.RoundToInt(EncodedSampleRate * FrameDuration);
        /// <summary>
        /// Max size of the frame for opus specification.
        /// </summary>
        public override int MaxFrameSize => MathX.RoundToInt(EncodedSampleRate * 0.06);
        /// <summary>
        /// Opus valid frame duration in seconds.
        /// </summary>
        public double FrameDuration => EncoderDelay.Value switch
        {
            POpusCodec.Enums.Delay._20MS => 10.0 / 1000.0,
            POpusCodec.Enums.Delay._40MS => 20.0 / 1000.0,
            POpusCodec.Enums.Delay._5MS => 2.5 / 1000.0,
            POpusCodec.Enums.Delay._80MS => 40.0 / 1000.0,
            POpusCodec.Enums.Delay._10MS => 5.0 / 1000.0,
            POpusCodec.Enums.Delay._120MS => 60.0 / 1000.0,
            _ => 20.0/1000.0
        };
        /// <summary>
        /// Opus has a static sampling rate of 48kHz.
        /// </summary>
        public override int EncodedSampleRate => 48000;

        /// <inheritdoc />
        protected override void OnInit()
        {
            base.OnInit();
            BitRate.Value = 25000;
            ApplicationType.Value = POpusCodec.Enums.OpusApplicationType.OPUS_APPLICATION_VOIP;
            // With _40MS, FrameDuration is 0.02 s, so FrameSize is 48000 × 0.02 = 960 samples.
            EncoderDelay.Value = POpusCodec.Enums.Delay._40MS;
            RefreshResources();
        }

        private void FreeResources()
        {
            encoder?.Dispose();
            decoder?.Dispose();
            encoder = null;
            decoder = null;
        }
        
        private void RefreshResources()
        {
            // Only mono and stereo are supported; any other ChannelCount throws here, including
            // during OnInit.
            POpusCodec.Enums.Channels channels = ChannelCount switch
            {
                1 => POpusCodec.Enums.Channels.MONO,
                2 => POpusCodec.Enums.Channels.STEREO,
                _ => throw new InvalidEnumArgumentException("Unsupported channel count: " + ChannelCount.ToString())
            };
            
            //initializing on remote users is not needed cause we don't encode
            if (IsOwnedByLocalUser) {
                // The bitrate is clamped to 2400..500000, and the clamped value is the one
                // compared for changes.
                var bitrate = MathX.Clamp(BitRate.Value, 3*800, 500000);
                // reset encoder if codec parameters changed
                if (encoder == null || _lastBitrate != bitrate || _lastApplicationType != ApplicationType.Value) {
                    // The encoder is rebuilt only when the clamped bitrate or the application type
                    // changes; FreeResources also drops any decoder.
                    FreeResources();
                    //initialize encoder IDK why this is 48kHz. this is not our business.
                    encoder = new POpusCodec.OpusEncoder(POpusCodec.Enums.SamplingRate.SAMPLING_48KHZ, channels, bitrate, (POpusCodec.Enums.OpusApplicationType)ApplicationType);
                    // Application types not listed keep the encoder's default signal hint.
                    switch (ApplicationType.Value) {
                        case POpusCodec.Enums.OpusApplicationType.OPUS_APPLICATION_VOIP:
                        case POpusCodec.Enums.OpusApplicationType.OPUS_APPLICATION_RESTRICTED_LOWDELAY:
                            encoder.SignalHint = POpusCodec.Enums.SignalHint.OPUS_SIGNAL_VOICE;
                            break;
                        case POpusCodec.Enums.OpusApplicationType.OPUS_APPLICATION_AUDIO:
                            encoder.SignalHint = POpusCodec.Enums.SignalHint.OPUS_SIGNAL_MUSIC;
                            break;
                    }
                    // lower complexity (to prevent the destruction of the earth) on mob
                    encoder.Complexity = Engine.IsMobilePlatform ? POpusCodec.Enums.Complexity.COMPLEXITY_2 : POpusCodec.Enums.Complexity.COMPLEXITY_10;
                    _lastBitrate = bitrate;
                    _lastApplicationType = ApplicationType.Value;
                }
                // The delay is applied on every refresh without recreating the encoder.
                encoder.EncoderDelay = EncoderDelay.Value;
            }
            else //same thing on the other end (decoding user)
                decoder = new POpusCodec.OpusDecoder(POpusCodec.Enums.SamplingRate.SAMPLING_48KHZ, channels);
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            FreeResources();
            base.OnDispose();
        }

        /// <summary>
        /// This is the upper bound in bytes for one encoded packet, and DecodeSamples rejects
        /// longer lengths with the same limit.
        /// </summary>
        const int packetCapacity = 4000;
        /// <inheritdoc />
        protected override void EncodeSamples(float[] buffer, int count, BitBinaryWriterX writer)
        {
            // This runs on every encode, so changes to BitRate, ApplicationType or EncoderDelay
            // apply from the next packet.
            RefreshResources();
            encodedData = encodedData.EnsureSize(packetCapacity, false);
            try {
                //this has to be an exact multiple of the frame size
                int encoded_data = encoder.Encode(buffer, count, encodedData);
                // After the sequence number, the packet holds the encoded byte length, the frame
                // count (count / FrameSize, e.g. 1920 / 960 = 2), then the bytes. DecodeSamples
                // reads them in this order.
                writer.Write7BitEncoded((ulong)encoded_data);
                writer.Write7BitEncoded((ulong)(count / FrameSize));
                writer.Write(encodedData, 0, encoded_data);
            }
            catch (Exception e) {
                // Codec errors are logged, not rethrown, so the packet is still reported as
                // encoded.
                UniLog.Error($"Exception encoding samples on {this}\n{e}");
            }
        }

        /// <inheritdoc />
        protected override int DecodeSamples(ref float[] buffer, BitBinaryReaderX reader)
        {
            ulong encodedLength = reader.Read7BitEncoded();
            ulong frameCount = reader.Read7BitEncoded();
            // This is checked before the length sizes encodedData, so a bad header can't cause a
            // large allocation.
            if (encodedLength > packetCapacity)
                throw new InvalidDataException("Encoded packet size exceeds capacity: " + encodedLength.ToString());
            int encodedBytesCount = (int)encodedLength;
            encodedData = encodedData.EnsureSize(encodedBytesCount, false);
            reader.BaseStream.Read(encodedData, 0, encodedBytesCount);
            //we can expect that the stream is encoded with multiple the frame size, never exceeding the max frame size
            frameCount = Math.Min(frameCount, (ulong)MaxFrameSize);
            // Example: 2 frames of 960 give 1920 samples, and anything above MaxFrameSize (2880)
            // is capped.
            int frameSamples = (int)Math.Min(frameCount * (ulong)FrameSize, (ulong)MaxFrameSize);
            buffer = buffer.EnsureSize(frameSamples * ChannelCount, false);
            var length = decoder.DecodePacketFloat(encodedData, encodedBytesCount, buffer);
            return length * ChannelCount;
        }

        /// <inheritdoc />
        protected override int DecodeMissedFrames(ref float[] buffer, ref int missedFrames)
        {
            //so... we can only generate it frame by frame and we can't exceed internal buffer size, which is unknown
            buffer = buffer.EnsureSize(FrameSize * ChannelCount, false);
            // At least one frame fits after the resize above; a larger buffer left from earlier
            // decoding lets several frames be concealed in one call.
            int frameLimit = buffer.Length / (FrameSize * ChannelCount);
            int frames = MathX.Min(missedFrames, frameLimit);
            var length = decoder.DecodePacketLostFloat(buffer, frames * FrameSize * ChannelCount);
            missedFrames -= frames;
            return length;
        }
    }
}
