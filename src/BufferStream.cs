using System;
using System.IO;
using Elements.Core;

namespace FenrefenEngine
{
    /// <summary>
    /// Streams a bunch of values within a buffer, merging all values into a single message to be sent.
    /// This stream is generic, allowing for custom data types to be sent.
    /// </summary>
    public abstract class BufferStream<T> : Stream where T : struct, IConvertible
    {
        /// <summary>
        /// Recommended buffer capacity.
        /// </summary>
        public const int RECOMMENDED_SIZE = 4096;

        /// <summary>
        /// Max absolutely highest buffer size.
        /// </summary>
        public const int MAX_BUFFER_SIZE = 10 * 1024 * 1024;

        /// <summary>
        /// This scratch buffer is shared by EncodeData and DecodeData and grows on demand.
        /// </summary>
        private byte[] rawbuffer = new byte[0];

        /// <summary>
        /// The buffer holding the contents.
        /// </summary>
        protected PrimitiveCircularBuffer<T> buffer;

        /// <summary>
        /// The maximum allowed size of the buffer.
        /// </summary>
        public abstract uint MaximumBufferSize { get; }
        /// <summary>
        /// The recommended size of the buffer.
        /// </summary>
        public abstract uint RecommendedBufferSize { get; }
        /// <summary>
        /// The minimum amount of data that has to be in the buffer to start transmitting. This is usually equal to RecommendedBufferSize. Cannot be 0.
        /// </summary>
        public abstract uint MinimumLengthToTransmit { get; }
        /// <summary>
        /// By how much should the transmitted amount of data be lined up to?
        /// </summary>
        public abstract uint TransmitGranularity { get; }

        /// <inheritdoc />
        public override bool HasValidData => buffer.Size > 0;

        /// <inheritdoc />
        public override uint Period => 0;

        /// <inheritdoc />
        public override uint Phase => 0;

        /// <inheritdoc />
        protected override void OnInit()
        {
            //set defaults
            buffer = new PrimitiveCircularBuffer<T>(4) {
                MaxCapacity = 4, //shouldn't be used as we refresh the buffer soon
                CanExpand = true,
                CanOverflow = true
            };
            
            //init the correct buffer sizes without pushing the default 4 bytes capacity first.
            RefreshBuffer();
        }

        /// <summary>
        /// Size of the buffer.
        /// </summary>
        public int Size => buffer.Size;

        /// <summary>
        /// Writes data to the buffer. This is how you send data.
        /// </summary>
        public void Write(T[] data, bool allowOverwrite)
        {
            CheckOwnership(true);
            buffer.Put(data, allowOverwrite);
        }

        /// <summary>
        /// Reads data from the buffer.
        /// </summary>
        public void Read(T[] data, int offset, int count) => buffer.Get(data, offset, count);

        /// <summary>
        /// Reads data from the buffer.
        /// </summary>
        public T[] Read(int count) => buffer.Get(count);
        /// <inheritdoc />
        public override bool IsExplicitUpdatePoint(ulong timePoint) => buffer.Size >= Math.Max(1, MinimumLengthToTransmit);
        /// <inheritdoc />
        public override void Decode(BitBinaryReaderX reader, StreamMessage message) => DecodeData(reader);
        /// <inheritdoc />
        public override void Encode(BitBinaryWriterX writer)
        {
            // Only a multiple of TransmitGranularity is sent, and the remainder stays in the
            // buffer for the next message. Example: size 1000 with granularity 64 gives extra 40
            // and sends 960. Granularity 0 or 1 sends everything.
            int extra = 0;
            if (TransmitGranularity > 1)
                extra = buffer.Size % (int)TransmitGranularity;

            int lengthToTransmit = buffer.Size - extra;
            EncodeData(writer, lengthToTransmit);
        }
        
        /// <summary>
        /// Decodes actual buffer data. After reading the input buffer should have it's size split.
        /// </summary>
        protected virtual void DecodeData(BitBinaryReaderX reader)
        {
            ulong length = reader.Read7BitEncoded();
            // The length is in bytes, so the limit scales with element size: for 4-byte elements
            // it is 10,485,760 × 4 = 41,943,040 bytes. It is checked before the scratch buffer is
            // resized.
            if (length > (ulong)MAX_BUFFER_SIZE * (ulong)buffer.ElementSize)
                throw new InvalidDataException("Buffer data length exceeds maximum: " + length.ToString());
            int len = (int)length;
            rawbuffer = rawbuffer.EnsureSize(len, false);
            reader.BaseStream.Read(rawbuffer, 0, len);
            // Trailing bytes that don't form a whole element are dropped, and old data may be
            // overwritten when the buffer is full.
            buffer.Put(rawbuffer, 0, len / buffer.ElementSize, true);
        }

        /// <summary>
        /// Encodes actual buffer data. Buffer data should be split by provided count.
        /// </summary>
        protected virtual void EncodeData(BitBinaryWriterX writer, int count)
        {
            int len = buffer.ElementSize * count;
            rawbuffer = rawbuffer.EnsureSize(len, false);
            buffer.Get(rawbuffer, 0, count);

            // The wire format is the byte length, then the raw bytes; DecodeData reads them in the
            // same order.
            writer.Write7BitEncoded((ulong)len);
            writer.Write(rawbuffer, 0, len);
        }

        /// <summary>
        /// Reallocates the internal buffer for recommended sizes.
        /// </summary>
        protected void RefreshBuffer()
        {
            int newMaxBuffer = (int)MaximumBufferSize;
            // A value of 0, or anything above MAX_BUFFER_SIZE (10,485,760), means the hard limit.
            if (newMaxBuffer == 0 || newMaxBuffer > MAX_BUFFER_SIZE)
                newMaxBuffer = MAX_BUFFER_SIZE;

            buffer.MaxCapacity = newMaxBuffer;
            int rec = (int)RecommendedBufferSize;
            if (rec > newMaxBuffer)
                rec = newMaxBuffer;

            // Capacity only grows here and never shrinks.
            if (buffer.Capacity < rec)
                buffer.Capacity = rec;
        }
    }
}
