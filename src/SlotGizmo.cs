using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The gizmo of a slot: it stays at the slot and shows an arrow along each of the slot's axes to
/// move it (red x, green y, blue z) and a ring about each to turn it.
/// </summary>
[Category(new string[] { "Utility/Gizmos" })]
public class SlotGizmo : Component, IComponentGizmo
{
	public readonly SyncRef<Slot> TargetSlot;

	protected readonly SyncRef<RotationGizmo> _rotation;

	protected readonly SyncRefList<AxisTranslationGizmo> _translation;

	public bool IsActive
	{
		get
		{
			return true;
		}
		set
		{
			// Turning the gizmo off removes it; a new one is made when it is asked for again.
			if (!value)
			{
				Slot.Destroy();
			}
		}
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_rotation.Target = Slot.AddSlot("Rotation").AttachComponent<RotationGizmo>();
		AddTranslation("X", float3.Right, colorX.Red);
		AddTranslation("Y", float3.Up, colorX.Green);
		AddTranslation("Z", float3.Forward, colorX.Blue);
	}

	private void AddTranslation(string name, float3 axis, colorX color)
	{
		AxisTranslationGizmo gizmo = Slot.AddSlot(name).AttachComponent<AxisTranslationGizmo>();
		gizmo.Axis.Value = axis;
		gizmo.SetColor(color);
		_translation.Add(gizmo);
	}

	public void Setup(Worker targetWorker)
	{
		Slot target = (Slot)targetWorker;
		TargetSlot.Target = target;
		_rotation.Target?.SetTarget(target.Rotation_Field, target, useLocalSpace: true);
		foreach (AxisTranslationGizmo gizmo in _translation)
		{
			gizmo.TargetPoint.Target = target.Position_Field;
			gizmo.AxisSpace.UseLocalSpaceOf(target);
			gizmo.PointSpace.UseLocalSpaceOfParent(target);
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		Slot target = TargetSlot.Target;
		if (target == null)
		{
			return;
		}
		Slot.GlobalPosition = target.GlobalPosition;
	}
}
