/*
 * Sub-allocates one fixed-capacity shared memory view into typed leases, keeping them sorted by
 * start offset so the free gaps lie between neighbouring leases. TryClaimBlock scans those gaps
 * round-robin from a remembered index, and CreateBlock records the lease and reports usage to the
 * owning SharedMemoryManager. FreeBlock reverses that bookkeeping under the manager's lock. Usage
 * totals and an idle tick counter let the manager see when this view is empty.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Renderite.Shared;
using Elements.Core;
using Microsoft.Extensions.Logging.Abstractions;
using System.Threading;
using Cloudtoid.Interprocess;

namespace FenrefenEngine;

public class SharedMemoryBlockManager : IDisposable
{
    public SharedMemoryManager Manager { get; private set; }
    public string Prefix => Manager.InstancePrefix;
    public int Id { get; private set; }
    public string Name { get; private set; }
    public int Capacity { get; private set; }

    public int BlockCount => blocks.Count;
    public int UsedBytes { get; private set; }
    public int FreeBytes => Capacity - UsedBytes;

    private int _unusedTickCount = 0;
    public int UnusedTickCount => _unusedTickCount;

    /// <summary>
    /// Keyed by BlockBytesStart, so the gap before position i runs from the end of lease i-1 to the
    /// start of lease i.
    /// </summary>
    private SortedList<int, SharedMemoryBlockLease> blocks = new SortedList<int, SharedMemoryBlockLease>();

    public SharedMemoryBlockManager(SharedMemoryManager manager, int id, int capacity)
    {
        Manager = manager;
        Id = id;
        Capacity = capacity;

        Name = Helper.ComposeMemoryViewName(Prefix, id);

        view = new MemoryView(new MemoryViewOptions(Name, Capacity, true), NullLoggerFactory.Instance);
        memory = new UnmanagedMemoryManager<byte>(view.Pointer, Capacity);
    }

    public Span<byte> RawData => view.Data;
    public Memory<byte> Memory => memory.Memory;

    /// <summary>
    /// Counts ticks only while nothing is claimed, and CreateBlock resets the count to zero.
    /// </summary>
    public void IncrementUnused()
    {
        if (UsedBytes > 0)
        {
            return;
        }
        Interlocked.Increment(ref _unusedTickCount);
    }

    private MemoryView view;
    private UnmanagedMemoryManager<byte> memory;

    //NOT THREAD SAFE but only meant to used inside blockslock in SMMM
    public SharedMemoryBlockLease<T> TryClaimBlock<T>(int count, Object owner = null) where T : unmanaged
    {
        unsafe
        {
            // For example, claiming 10 ints needs 40 bytes, and the early return skips the scan
            // when total free space is already too small.
            int claimSize = sizeof(T) * count;
            if (claimSize > FreeBytes)
            {
                return null; //no space
            }

            // There are blocks.Count+1 gaps: before the first lease, between each pair, and after
            // the last. The modulo pulls a stale index back into range after frees. With 2 leases,
            // an index of 5 becomes 2, which is the gap from the second lease's end to Capacity.
            index %= blocks.Count + 1;
            for (int i = 0; i < (blocks.Count + 1); i++)
            {
                int start;
                if (index == 0)
                {
                    start = 0;
                }
                else
                {
                    start = blocks.GetValueAtIndex(index - 1).BlockBytesEnd;
                }

                int end;
                if (index == blocks.Count)
                {
                    end = Capacity;
                }
                else
                {
                    end = blocks.GetValueAtIndex(index).BlockBytesStart;
                }

                // First fit from a rotating start: the lease takes the gap's start, and any
                // remainder stays free after it.
                if (end - start >= claimSize)
                {
                    index++;//its already last checked to have space, so no need to check this on the next block
                    return CreateBlock<T>(start, claimSize, owner);
                }
                index++;
                index %= blocks.Count + 1;
            }
            return null; //no space
        }
    }

    private int index = 0;

    //NOT THREAD SAFE
    private SharedMemoryBlockLease<T> CreateBlock<T>(int start, int size, Object owner = null) where T : unmanaged 
    {
        SharedMemoryBlockLease<T> block = new SharedMemoryBlockLease<T>(this, start, size, owner);
        blocks.Add(block.BlockBytesStart, block);
        // The change from empty to in use is reported once, and FreeBlock reports the reverse when
        // UsedBytes returns to zero.
        if (UsedBytes == 0)
        {
            Manager.AddMemoryManagerInUse();
        }
        UsedBytes += size;
        _unusedTickCount = 0;

        Manager.AddUsedBytes(size);

        return block;
    }

    internal void FreeBlock(SharedMemoryBlockLease block)
    {
        // Unlike the claim path, freeing takes the manager's lock itself.
        lock (Manager.Lock)
        {
            blocks.Remove(block.BlockBytesStart);
            UsedBytes -= block.BlockBytesSize;
            Manager.RemoveUsedBytes(block.BlockBytesSize);
            if (UsedBytes == 0)
            {
                Manager.RemoveMemoryManagerInUse();
            }
        }
    }

    internal void GenerateDebugDiagnostic(StringBuilder builder)
    {
        foreach (var kvp in blocks)
        {
            builder.AppendLine($"\tBlock Start: {kvp.Value.BlockBytesStart}, " +
                $"Size: {UnitFormatting.FormatBytes(kvp.Value.SizeBytes, 2)}, " +
                $"Owner: {kvp.Value.Owner?.GetType()} ({kvp.Value.Owner?.GetHashCode()}) = {kvp.Value.Owner?.ToString()}");
        }
    }

    public void Dispose()
    {
        view.Dispose();
        // After this, RawData dereferences a null view.
        view = null;
    }
}
