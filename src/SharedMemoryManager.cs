/*
 * Hands out typed shared memory leases from a growing set of block managers and prunes managers
 * that sit unused. ClaimBlock tries each existing manager in list order; if none fits, it creates
 * one sized to the request rounded up to 16 MiB. Used bytes and in-use manager counts change
 * through Interlocked, while Lock guards the manager list. Update runs at most one pass per 250
 * ms, disposes managers left unused long enough and reports each freed id through the callback.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class SharedMemoryManager
{
    public string InstancePrefix { get; private set; }
    /// <summary>
    /// 1 GiB / 32 = 33,554,432 bytes, or 32 MiB; ShouldPrune uses it as slack.
    /// </summary>
    public const int MINIMUM_MANAGER_CAPACITY = 1024 * 1024 * 1024 / 32; // 32 mb
    /// <summary>
    /// 1 GiB / 64 = 16,777,216 bytes, or 16 MiB.
    /// </summary>
    public const int MANAGER_CAPACITY_ALIGNMENT = 1024 * 1024 * 1024 / 64; // 16 mb
    public static readonly TimeSpan PruneUpdateInterval = TimeSpan.FromMilliseconds(250);
    public const int PRUNE_MINIMUM_TICKS = 16;

    internal object Lock { get; private set; } = new();

    private List<SharedMemoryBlockManager> _managers = [];
    /// <summary>
    /// Manager ids only grow; this class never hands out a pruned manager's id again.
    /// </summary>
    private int _idIndex;
    private long _totalUsedBytes;
    private long _totalCapacity;
    private int _usedMemoryManagers;
    private DateTime _lastPruneTime;
    private Action<int> bufferIdFreed;

    public SharedMemoryManager(string instancePrefix, Action<int> bufferIdFreed)
    {
        InstancePrefix = instancePrefix;
        this.bufferIdFreed = bufferIdFreed;
    }

    public int ManagerCount => _managers.Count;
    public int UsedManagerCount => _usedMemoryManagers;
    public long TotalUsedBytes => _totalUsedBytes;
    public long TotalFreeBytes => _totalCapacity - _totalUsedBytes;
    public long TotalCapacity => _totalCapacity;

    // Determines if this manager has enough free space to be considered for pruning, even if none of the individual managers are completely free
    public bool ShouldPrune => _usedMemoryManagers < ManagerCount && _totalCapacity > (_totalUsedBytes * 2 + MINIMUM_MANAGER_CAPACITY);

    // Finds a new or existing shared memory block for the requested size
    // Claims a block with count elements, valid until the manager is disposed or the block is freed
    public unsafe SharedMemoryBlockLease<T> ClaimBlock<T>(int count, object owner) where T : unmanaged
    {
        if (count == 0)
        {
            // Zero elements yields a null lease rather than an empty block, so callers must handle
            // null.
            return null;
        }
        else if (count < 0)
        {
            throw new ArgumentOutOfRangeException("Count cannot be negative");
        }

        lock (Lock)
        {
            for (int i = 0; i < _managers.Count; i++)
            {
                if (_managers[i].TryClaimBlock<T>(count, owner) is { } block)
                {
                    return block;
                }
            }

            // Calculate required size with overflow protection
            int requiredSize = sizeof(T) * count;

            // int multiplication wraps here: 64-byte matrices times 40,000,000 give 2,560,000,000,
            // which exceeds int.MaxValue and turns negative.
            if (requiredSize < 0)
            {
                // Overflow detected - size exceeds int.MaxValue
                throw new ArgumentOutOfRangeException($"Size cannot be negative. Count: {count}. Type: {sizeof(T)}");
            }
            // Rounds up to a multiple of 16 MiB: a 4 KiB request gets a 16 MiB manager and a 20
            // MiB request gets 32 MiB, leaving room for later claims.
            int alignedCapacity = ((requiredSize + MANAGER_CAPACITY_ALIGNMENT - 1) / MANAGER_CAPACITY_ALIGNMENT) * MANAGER_CAPACITY_ALIGNMENT;

            // Allocate a new block large enough for at least one instance with a little bit of padding to reduce the number of allocations
            var newManager = new SharedMemoryBlockManager(this, _idIndex++, alignedCapacity);
            _managers.Add(newManager);

            _totalCapacity += alignedCapacity;

            // The fresh manager is at least as large as the request, so failure here throws.
            if (newManager.TryClaimBlock<T>(count, owner) is { } newBlock)
            {
                return newBlock;
            }
            else
            {
                throw new Exception("Could not claim block from a freshly allocated manager");
            }
        }
    }

    public string GenerateDebugDiagnostic()
    {
        StringBuilder sb = new StringBuilder();
        lock (Lock)
        {
            sb.AppendLine($"ManagerCount: {ManagerCount} (used: {UsedManagerCount}), " +
                $"TotalUsedBytes: {TotalUsedBytes.FormatBytes()}, " +
                $"TotalFreeBytes: {TotalFreeBytes.FormatBytes()}, " +
                $"TotalCapacity: {TotalCapacity.FormatBytes()}");
            sb.AppendLine();

            foreach (var manager in _managers)
            {
                sb.AppendLine($"- Manager {manager.Id} - Used Bytes: {manager.UsedBytes.FormatBytes()}, Capacity: {manager.Capacity.FormatBytes()}");
                manager.GenerateDebugDiagnostic(sb);
                sb.AppendLine();
            }
        }
        return sb.ToString();
    }

    public void Update()
    {
        // ShouldPrune needs at least one manager not in use, and capacity above twice the used
        // bytes plus 32 MiB: 10 MiB used in 64 MiB qualifies, since 64 > 52.
        if (!ShouldPrune)
            return;

        var now = DateTime.UtcNow;
        // Both checks run before taking the lock; _lastPruneTime starts at DateTime.MinValue, so
        // the first time check passes.
        if (now - _lastPruneTime < PruneUpdateInterval)
            return;

        _lastPruneTime = now;

        lock (Lock)
        {
            // Walks backwards so RemoveAt doesn't shift managers not yet visited. Each pass bumps
            // the unused count of every manager it visits. With passes at least 250 ms apart, a
            // count reaching 16 takes no less than 4 s.
            for (int i = _managers.Count - 1; i >= 0; i--)
            {
                var manager = _managers[i];
                manager.IncrementUnused();

                if (manager.UnusedTickCount >= PRUNE_MINIMUM_TICKS)
                {
                    // Interlocked, because TotalCapacity and ShouldPrune are read outside the
                    // lock.
                    Interlocked.Add(ref _totalCapacity, -manager.Capacity);
                    manager.Dispose();
                    _managers.RemoveAt(i);
                    bufferIdFreed?.Invoke(manager.Id);

                    // Re-evaluated after each removal, so pruning stops once capacity is back
                    // within bounds.
                    if (!ShouldPrune)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Counter changes use Interlocked, so callers need not take Lock.
    /// </summary>
    public void AddUsedBytes(int count)
    {
        Interlocked.Add(ref _totalUsedBytes, count);
    }

    public void RemoveUsedBytes(int count)
    {
        Interlocked.Add(ref _totalUsedBytes, -count);
    }

    public void AddMemoryManagerInUse()
    {
        Interlocked.Increment(ref _usedMemoryManagers);
    }

    public void RemoveMemoryManagerInUse()
    {
        Interlocked.Decrement(ref _usedMemoryManagers);
    }
}
