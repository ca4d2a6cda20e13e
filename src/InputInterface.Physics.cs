using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public partial class InputInterface
{
	private readonly List<HapticPoint> _hapticPoints = new List<HapticPoint>();

	/// <summary>
	/// Raised when a haptic point is added, so the mappers can place it on the body.
	/// </summary>
	public event Action HapticPointsChanged;

	public int HapticPointCount
	{
		get
		{
			lock (_hapticPoints)
			{
				return _hapticPoints.Count;
			}
		}
	}

	public void RegisterHapticPoint(HapticPoint point)
	{
		lock (_hapticPoints)
		{
			_hapticPoints.Add(point);
		}
		HapticPointsChanged?.Invoke();
	}

	public HapticPoint GetHapticPoint(int index)
	{
		lock (_hapticPoints)
		{
			return _hapticPoints[index];
		}
	}

	/// <summary>
	/// The points whose position is of the given kind.
	/// </summary>
	public List<HapticPoint> GetHapticPoints<T>() where T : HapticPointPosition
	{
		lock (_hapticPoints)
		{
			return _hapticPoints.FindAll((HapticPoint p) => p.Position is T);
		}
	}

	public HapticPoint FindHapticPoint<T>(Predicate<T> filter) where T : HapticPointPosition
	{
		lock (_hapticPoints)
		{
			return _hapticPoints.Find((HapticPoint p) => p.Position is T position && filter(position));
		}
	}
}
