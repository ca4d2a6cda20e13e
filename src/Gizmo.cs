using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Base of the gizmos a pointer drags: whatever drags begins an interaction at the point it
/// touched, updates it with its ray while dragging (the gizmo projects the ray onto what it allows,
/// such as its axis, and marks the result with its active point) and ends it. Points and
/// directions are passed in world space and handed to the gizmo in its own space.
/// </summary>
[Category(new string[] { "Hidden" })]
public abstract class Gizmo : Component
{
	/// <summary>
	/// Radius of the guide lines the gizmos draw.
	/// </summary>
	public const float LINE_RADIUS = 0.001f;

	protected readonly SyncRef<OverlayFresnelMaterial> _material;

	protected readonly SyncRef<Slot> _activePoint;

	public bool IsInteracting { get; private set; }

	/// <summary>
	/// The interaction's point before the current update, in the gizmo's space: where it was
	/// touched, then each projected point in turn.
	/// </summary>
	protected float3 LastInteractionPoint { get; private set; }

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<OverlayFresnelMaterial>();
		GizmoHelper.SetupMaterial(_material.Target, colorX.White);
		_activePoint.Target = Slot.AddSlot("Active Point");
	}

	public void SetColor(colorX color)
	{
		GizmoHelper.SetupMaterial(_material.Target, color);
	}

	public void BeginInteraction(Slot targetSlot, float3 point, float3 direction, float3? anchor = null, bool useProjection = true)
	{
		IsInteracting = true;
		float3 localPoint = Slot.GlobalPointToLocal(in point);
		float3? localAnchor = anchor.HasValue ? Slot.GlobalPointToLocal(anchor.Value) : null;
		LastInteractionPoint = localPoint;
		if (_activePoint.Target != null)
		{
			_activePoint.Target.LocalPosition = localPoint;
		}
		OnInteractionBegin(targetSlot, localPoint, Slot.GlobalDirectionToLocal(in direction), localAnchor, useProjection);
	}

	/// <summary>
	/// Projects the ray onto the gizmo and moves the active point there; returns that point in the
	/// world.
	/// </summary>
	public float3 UpdateInteraction(float3 origin, float3 direction)
	{
		float3 point = ComputeProjectedPoint(Slot.GlobalPointToLocal(in origin), Slot.GlobalDirectionToLocal(in direction));
		if (_activePoint.Target != null)
		{
			_activePoint.Target.LocalPosition = point;
		}
		OnInteractionUpdate(point);
		LastInteractionPoint = point;
		return Slot.LocalPointToGlobal(in point);
	}

	public void EndInteraction()
	{
		IsInteracting = false;
		OnInteractionEnd();
	}

	protected abstract void OnInteractionBegin(Slot targetSlot, float3 point, float3 direction, float3? anchor, bool useProjection);

	protected abstract void OnInteractionEnd();

	/// <summary>
	/// The point of the ray (in the gizmo's space) the interaction is at; the ray's origin by
	/// default.
	/// </summary>
	protected virtual float3 ComputeProjectedPoint(float3 origin, float3 direction)
	{
		return origin;
	}

	/// <summary>
	/// Called with each new projected point while dragging.
	/// </summary>
	protected virtual void OnInteractionUpdate(float3 point)
	{
	}
}
