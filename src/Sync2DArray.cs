/*
 * Lays a second index over a synced linear array by treating it as consecutive blocks of BlockSize
 * elements, so element (index0, index1) lives at index0 * BlockSize + index1. The block size
 * travels with the array data: it is written before the base payload in full and delta encodings,
 * stored beside it under "BlockSize" and "Data" when saving, and copied before the base contents.
 * The delta encoding writes 0 while no dimension change is flagged, and a nonzero value carries a
 * new block size.
 */
using Elements.Core;
using System;
using System.IO;

namespace FenrefenEngine
{
    /// <summary>
    /// A synced array that supports 2 indices
    /// </summary>
    public abstract class Sync2DArray<T> : SyncArray<T> where T : IEquatable<T>
    {
        private int _blockSize = 1;
        private bool _blockSizeChanged = false;

        public int BlockSize
        {
            get { return this._blockSize; }
        }

        /// <summary>
        /// Only index1 is range-checked here; for example, with BlockSize 4, (2, 3) maps to 11,
        /// while (2, 4) throws instead of spilling into the next block.
        /// </summary>
        public int CalculateLinearIndex(int index0, int index1)
        {
            if (index1 >= BlockSize || index1 < 0)
                throw new ArgumentOutOfRangeException("index1");

            return index0 * BlockSize + index1;
        }

        /// <summary>
        /// By default the contents are cleared before the block size changes; passing clear = false
        /// keeps the existing linear elements, so they are read back under the new block width.
        /// </summary>
        public void SetDimensions(int blockSize, bool clear = true)
        {
            if (clear)
                Clear();

            InternalSetDimensions(blockSize);
        }

        /// <summary>
        /// Rejects zero or negative sizes, records the new size, flags it for the next delta
        /// encoding and reports the change through SyncElementChanged, all inside one
        /// Begin/EndModification pair.
        /// </summary>
        internal void InternalSetDimensions(int blockSize)
        {
            if (blockSize <= 0)
                throw new ArgumentOutOfRangeException("blockSize");

            BeginModification();
            _blockSize = blockSize;
            _blockSizeChanged = true;

            this.BlockModification();

            this.SyncElementChanged(null);
            this.UnblockModification();

            this.EndModification();
        }

        public T this[int index0, int index1]
        {
            get
            {
                return this[CalculateLinearIndex(index0, index1)];
            }
            set
            {
                this[CalculateLinearIndex(index0, index1)] = value;
            }
        }

        protected override void InternalEncodeDelta(BinaryWriter writer, BinaryMessageBatch outboundMessage)
        {
            // Zero is written as the "no change" marker, which is why every decoding path rejects
            // a block size of zero.
            if (_blockSizeChanged)
                writer.Write7BitEncoded((ulong)_blockSize);
            else
                writer.Write7BitEncoded((ulong)0);
            base.InternalEncodeDelta(writer, outboundMessage);
        }

        protected override void InternalDecodeDelta(BinaryReader reader, BinaryMessageBatch inboundMessage)
        {
            // Must read exactly what InternalEncodeDelta wrote, before the base delta, or the base
            // decoder would start at the wrong position.
            var size = reader.Read7BitEncoded();
            if (size > 0)
                _blockSize = ToBlockSize(size);
            base.InternalDecodeDelta(reader, inboundMessage);
        }

        private static int ToBlockSize(ulong size)
        {
            // A decoded value must fit a positive int, so a corrupt or hostile stream throws
            // InvalidDataException instead of producing a negative or truncated size.
            if (size == 0 || size > int.MaxValue)
                throw new InvalidDataException("Invalid block size: " + size);
            return (int)size;
        }

        protected override void InternalDecodeFull(BinaryReader reader, BinaryMessageBatch inboundMessage)
        {
            // A full encoding always carries a block size, so here zero is an error rather than a
            // "no change" marker.
            _blockSize = ToBlockSize(reader.Read7BitEncoded());
            base.InternalDecodeFull(reader, inboundMessage);
        }

        protected override void InternalEncodeFull(BinaryWriter writer, BinaryMessageBatch outboundMessage)
        {
            writer.Write7BitEncoded((ulong)_blockSize);
            base.InternalEncodeFull(writer, outboundMessage);
        }

        protected override void InternalLoad(DataTreeNode node, LoadControl control)
        {
            // The node must be a dictionary with an int "BlockSize" and a "Data" entry, the same
            // layout InternalSave writes.
            DataTreeDictionary dictionary = (DataTreeDictionary)node;

            var blockSize = dictionary.ExtractOrThrow<int>("BlockSize");
            if (blockSize <= 0)
                throw new InvalidDataException("Invalid block size: " + blockSize);
            _blockSize = blockSize;
            base.InternalLoad(dictionary["Data"], control);
        }

        protected override DataTreeNode InternalSave(SaveControl control)
        {
            DataTreeDictionary dictionary = new DataTreeDictionary();

            dictionary.Add("BlockSize", new DataTreeValue(BlockSize));
            dictionary.Add("Data", base.InternalSave(control));

            return dictionary;
        }

        protected override void InternalCopy(ISyncMember source, System.Action<ISyncMember, ISyncMember> copy)
        {
            // The source must be a Sync2DArray<T>; any other type makes this cast throw.
            var array2d = (Sync2DArray<T>)source;
            _blockSize = array2d._blockSize;

            base.InternalCopy(source, copy);
        }
    }
}
