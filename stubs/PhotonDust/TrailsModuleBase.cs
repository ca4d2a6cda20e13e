// Replacement for PhotonDust's trail buffers: the trails (or ribbons) a module built in its last step,
// as point runs in one buffer the engine uploads (trail offsets, point positions, colors and widths).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elements.Assets;
using Elements.Core;

namespace PhotonDust;

/// <summary>Where one trail's points are in the point arrays.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct TrailOffset
{
	public int pointOffset;

	public int pointCount;
}

/// <summary>
/// A module whose result is a set of trails: point runs with a position, color and width per point.
/// </summary>
public interface ITrailsModule
{
	/// <summary>The trails; the first TrailCount are valid.</summary>
	Span<TrailOffset> Trails { get; }

	int TrailCount { get; }

	int TrailPointCount { get; }

	Span<float3> TrailPositions { get; }

	Span<color> TrailColors { get; }

	Span<float> TrailSizes { get; }

	IBackingMemoryBuffer RawData { get; }

	int TrailsOffset { get; }

	int PositionsOffset { get; }

	int ColorsOffset { get; }

	int SizesOffset { get; }
}

/// <summary>
/// Builds the trails of one step into the module's buffer: BeginTrails, then for each trail BeginTrail
/// and AddPoint, then EndTrails.
/// </summary>
public abstract class TrailsModuleBase : ParticleFollowerModule, ITrailsModule
{
	private const int OFFSET_BYTES = 8;
	private const int POSITION_BYTES = 12;
	private const int COLOR_BYTES = 16;
	private const int SIZE_BYTES = 4;

	private readonly List<TrailOffset> _trails = new List<TrailOffset>();

	private readonly List<float3> _positions = new List<float3>();

	private readonly List<color> _colors = new List<color>();

	private readonly List<float> _sizes = new List<float>();

	private IBackingMemoryBuffer _buffer;

	private int _trailCapacity;

	private int _pointCapacity;

	public int TrailCount { get; private set; }

	public int TrailPointCount { get; private set; }

	public IBackingMemoryBuffer RawData => _buffer;

	public int TrailsOffset => 0;

	public int PositionsOffset => Align(_trailCapacity * OFFSET_BYTES);

	public int ColorsOffset => PositionsOffset + Align(_pointCapacity * POSITION_BYTES);

	public int SizesOffset => ColorsOffset + Align(_pointCapacity * COLOR_BYTES);

	public Span<TrailOffset> Trails => Slice<TrailOffset>(TrailsOffset, _trailCapacity, OFFSET_BYTES);

	public Span<float3> TrailPositions => Slice<float3>(PositionsOffset, TrailPointCount, POSITION_BYTES);

	public Span<color> TrailColors => Slice<color>(ColorsOffset, TrailPointCount, COLOR_BYTES);

	public Span<float> TrailSizes => Slice<float>(SizesOffset, TrailPointCount, SIZE_BYTES);

	internal void BeginTrails()
	{
		_trails.Clear();
		_positions.Clear();
		_colors.Clear();
		_sizes.Clear();
	}

	internal void BeginTrail()
	{
		_trails.Add(new TrailOffset { pointOffset = _positions.Count });
	}

	internal void AddPoint(in float3 position, in color color, float size)
	{
		_positions.Add(position);
		_colors.Add(color);
		_sizes.Add(size);
		TrailOffset last = _trails[_trails.Count - 1];
		last.pointCount++;
		_trails[_trails.Count - 1] = last;
	}

	/// <summary>Drops the trail begun last when it has fewer than two points (nothing to draw).</summary>
	internal void EndTrail()
	{
		TrailOffset last = _trails[_trails.Count - 1];
		if (last.pointCount < 2)
		{
			_trails.RemoveAt(_trails.Count - 1);
			int remove = last.pointCount;
			_positions.RemoveRange(last.pointOffset, remove);
			_colors.RemoveRange(last.pointOffset, remove);
			_sizes.RemoveRange(last.pointOffset, remove);
		}
	}

	internal void EndTrails()
	{
		if (_trails.Count > _trailCapacity || _positions.Count > _pointCapacity)
		{
			_buffer?.Dispose();
			_trailCapacity = Grow(_trailCapacity, _trails.Count);
			_pointCapacity = Grow(_pointCapacity, _positions.Count);
			_buffer = ManagedMemoryBuffer.Allocate(SizesOffset + Align(_pointCapacity * SIZE_BYTES), System.Allocator);
		}
		TrailCount = _trails.Count;
		TrailPointCount = _positions.Count;
		if (_buffer == null)
		{
			return;
		}
		CollectionsMarshal.AsSpan(_trails).CopyTo(Trails);
		CollectionsMarshal.AsSpan(_positions).CopyTo(TrailPositions);
		CollectionsMarshal.AsSpan(_colors).CopyTo(TrailColors);
		CollectionsMarshal.AsSpan(_sizes).CopyTo(TrailSizes);
	}

	internal override void OnRemoved()
	{
		_buffer?.Dispose();
		_buffer = null;
		_trailCapacity = 0;
		_pointCapacity = 0;
		TrailCount = 0;
		TrailPointCount = 0;
	}

	private Span<T> Slice<T>(int offset, int count, int elementBytes) where T : unmanaged
	{
		if (_buffer == null)
		{
			return Span<T>.Empty;
		}
		return MemoryMarshal.Cast<byte, T>(_buffer.RawData.Slice(offset, count * elementBytes));
	}

	private static int Grow(int capacity, int needed)
	{
		capacity = Math.Max(16, capacity);
		while (capacity < needed)
		{
			capacity *= 2;
		}
		return capacity;
	}

	private static int Align(int bytes) => (bytes + 15) & ~15;
}
