using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A region of the world that gives a named value to the points inside it. It is registered with
/// the world's spatial variables while enabled and active, and reports its bounds whenever its
/// slot moves. The blend weight is 1 deep inside and falls to 0 at the edge over the blend
/// distance: in world units (Absolute) or as a fraction of the region's size (Ratio).
/// </summary>
public abstract class SpatialVariableBase<T> : Component, ISpatialVariable<T>
{
	public readonly Sync<string> VariableName;

	public readonly Sync<int> Priority;

	public readonly Sync<float> BlendDistance;

	public readonly Sync<SpatialVariableBlendDistanceMode> BlendDistanceMode;

	private string _registeredName;

	string ISpatialVariable.VariableName => VariableName.Value;

	int ISpatialVariable.Priority => Priority.Value;

	public bool BoundsDirty { get; private set; }

	public BoundingBox Bounds { get; private set; }

	public Action<ISpatialVariable<T>> BoundsChanged { get; set; }

	protected abstract BoundingBox LocalBounds { get; }

	/// <summary>
	/// The region's half size in local units, which Ratio blend distances are fractions of.
	/// </summary>
	protected abstract float LocalSize { get; }

	/// <summary>
	/// How far inside the region the local point is, in local units; negative outside.
	/// </summary>
	protected abstract float LocalDepth(in float3 localPoint);

	protected abstract T SampleLocal(in float3 localPoint);

	public bool ContainsPoint(float3 globalPoint) => LocalDepth(Slot.GlobalPointToLocal(globalPoint)) >= 0f;

	public T Sample(in float3 globalPoint, out float blendWeight)
	{
		float3 local = Slot.GlobalPointToLocal(globalPoint);
		float depth = LocalDepth(local);
		float blend = BlendDistance.Value;
		if (BlendDistanceMode.Value == SpatialVariableBlendDistanceMode.Absolute)
			depth *= Slot.GlobalScale.AvgComponent();
		else
			blend *= LocalSize;
		blendWeight = blend > 0f ? MathX.Clamp01(depth / blend) : (depth >= 0f ? 1f : 0f);
		return SampleLocal(local);
	}

	public void ClearBoundsDirty()
	{
		BoundsDirty = false;
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		Bounds = BoundingBox.Empty();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		UpdateBounds();
		string name = Enabled && Slot.IsActive && !IsRemoved ? VariableName.Value : null;
		if (name == _registeredName)
			return;
		if (_registeredName != null)
			World.SpatialVariables.UnregisterVariable(_registeredName, this);
		_registeredName = name;
		if (name != null)
			World.SpatialVariables.RegisterVariable(name, this);
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		UpdateBounds();
	}

	protected override void OnActivated()
	{
		base.OnActivated();
		MarkChangeDirty();
	}

	protected override void OnDeactivated()
	{
		base.OnDeactivated();
		MarkChangeDirty();
	}

	protected override void OnDispose()
	{
		if (_registeredName != null)
			World.SpatialVariables.UnregisterVariable(_registeredName, this);
		_registeredName = null;
		base.OnDispose();
	}

	private void UpdateBounds()
	{
		BoundingBox bounds = LocalBounds.Transform(Slot.LocalToGlobal);
		if (bounds == Bounds)
			return;
		Bounds = bounds;
		BoundsDirty = true;
		BoundsChanged?.Invoke(this);
	}
}
