/*
 * Evaluates a gradient of points at Progress and writes the result to a driven field. Edits to the
 * point list only set a dirty flag; the sorted copy is rebuilt in the next OnChanges, so several
 * edits cost one sort. With Interpolate on, values between neighbouring points are blended with
 * the type's lerp; otherwise the last point at or before Progress is held.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
[Category(new string[] { "Transform/Drivers" })]
public class ValueGradientDriver<T> : Component
{
	public class Point : SyncObject
	{
		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> Position;

		public readonly Sync<T> Value;

		protected override void OnAwake()
		{
			base.OnAwake();
			Value.Value = Coder<T>.Default;
		}
	}

	[Range(0f, 1f, "0.00")]
	public readonly Sync<float> Progress;

	public readonly FieldDrive<T> Target;

	public readonly Sync<bool> Interpolate;

	public readonly SyncList<Point> Points;

	// Copy of Points ordered by position, rebuilt when null or dirty.
	private List<Point> _sortedPoints;

	private bool _pointsDirty;

	public static bool IsValidGenericType => Coder<T>.SupportsLerp;

	public void AddPoint(float position, T value)
	{
		Point point = Points.Add();
		point.Position.Value = position;
		point.Value.Value = value;
	}

	protected override void OnAwake()
	{
		Interpolate.Value = true;
		Points.Changed += Points_Changed;
	}

	protected override void OnDispose()
	{
		// Unsubscribes so the disposed component stops receiving list change events.
		Points.Changed -= Points_Changed;
		base.OnDispose();
	}

	private void Points_Changed(IChangeable obj)
	{
		_pointsDirty = true;
	}

	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		if (_pointsDirty || _sortedPoints == null)
		{
			_pointsDirty = false;
			if (_sortedPoints == null)
			{
				_sortedPoints = new List<Point>();
			}
			_sortedPoints.Clear();
			foreach (Point point in Points)
			{
				_sortedPoints.Add(point);
			}
			_sortedPoints.Sort((Point a, Point b) => a.Position.Value.CompareTo(b.Position.Value));
		}
		if (_sortedPoints.Count == 0)
		{
			Target.Target.Value = default(T);
			return;
		}
		if (_sortedPoints.Count == 1)
		{
			Target.Target.Value = (T)_sortedPoints[0].Value;
			return;
		}
		float value = Progress.Value;
		int i = 0;
		// Finds the first point strictly past Progress; for positions 0.2, 0.5, 0.9 and Progress
		// 0.6, i ends at 2.
		for (; i < _sortedPoints.Count && _sortedPoints[i].Position.Value <= value; i++)
		{
		}
		if (Interpolate.Value)
		{
			// Progress past the last point holds the last value, and Progress before the first
			// point holds the first.
			if (i >= _sortedPoints.Count)
			{
				Target.Target.Value = (T)_sortedPoints[_sortedPoints.Count - 1].Value;
				return;
			}
			if (i == 0)
			{
				Target.Target.Value = (T)_sortedPoints[0].Value;
				return;
			}
			Point previousPoint = _sortedPoints[i - 1];
			Point nextPoint = _sortedPoints[i];
			// Continuing the example, blend is (0.6-0.5)/(0.9-0.5)=0.25 of the way from the 0.5
			// point toward the 0.9 point.
			float blend = MathX.Clamp01(MathX.InverseLerp((float)previousPoint.Position, (float)nextPoint.Position, value));
			Target.Target.Value = Coder<T>.Lerp((T)previousPoint.Value, (T)nextPoint.Value, blend);
		}
		else
		{
			// Step mode: i-1 picks the last point at or below Progress; Progress before every
			// point gives -1, which is clamped to the first point.
			Target.Target.Value = (T)_sortedPoints[MathX.Clamp(i - 1, 0, _sortedPoints.Count)].Value;
		}
	}
}
