using Elements.Core;

namespace FenrefenEngine
{
    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class BoolBufferStream : RawBufferStream<bool> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class ByteBufferStream : RawBufferStream<byte> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class UshortBufferStream : RawBufferStream<ushort> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class UintBufferStream : RawBufferStream<uint> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class UlongBufferStream : RawBufferStream<ulong> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class SbyteBufferStream : RawBufferStream<sbyte> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class ShortBufferStream : RawBufferStream<short> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class IntBufferStream : RawBufferStream<int> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class LongBufferStream : RawBufferStream<long> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class FloatBufferStream : RawBufferStream<float> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class DoubleBufferStream : RawBufferStream<double> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class DecimalBufferStream : RawBufferStream<decimal> { }

    /// <inheritdoc cref="FenrefenEngine.BufferStream`1"/>
    public class CharBufferStream : RawBufferStream<char> { }
}
