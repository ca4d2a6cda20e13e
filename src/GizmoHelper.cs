using System;
using System.Collections.Generic;
using System.Reflection;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Finds and makes the gizmos of workers: each gizmo lives in a slot of its own and is tied to its
/// target by a GizmoLink on the target's slot.
/// </summary>
public static class GizmoHelper
{
	private static Dictionary<Type, Type> _gizmoTypes;

	/// <summary>
	/// The gizmo type declared for a component type with <see cref="GizmoForComponent"/> (on the
	/// type or a base of it); null when it has none.
	/// </summary>
	public static Type GetGizmoType(Type componentType)
	{
		if (_gizmoTypes == null)
		{
			Dictionary<Type, Type> types = new Dictionary<Type, Type>();
			foreach (Type type in typeof(GizmoHelper).Assembly.GetTypes())
			{
				GizmoForComponent attribute = type.GetCustomAttribute<GizmoForComponent>();
				if (attribute != null)
				{
					types[attribute.TargetComponent] = type;
				}
			}
			_gizmoTypes = types;
		}
		for (Type current = componentType; current != null; current = current.BaseType)
		{
			if (_gizmoTypes.TryGetValue(current, out Type gizmo))
			{
				return gizmo;
			}
		}
		return null;
	}

	/// <summary>
	/// Material and mesh gizmos are large panels, opened on request only; every other gizmo shows
	/// when developer mode turns on.
	/// </summary>
	public static bool ShouldSpawnOnDevModeEnabled(Type gizmoType)
	{
		return !typeof(MaterialGizmo).IsAssignableFrom(gizmoType) && !typeof(MeshGizmo).IsAssignableFrom(gizmoType);
	}

	private static Type GizmoTypeFor(Worker worker)
	{
		if (worker is Slot)
		{
			return typeof(SlotGizmo);
		}
		return (worker as Component)?.GizmoType ?? GetGizmoType(worker.GetType());
	}

	private static Slot TargetSlot(Worker worker) => worker as Slot ?? (worker as Component)?.Slot;

	/// <summary>
	/// The worker's gizmo when it has one; null otherwise.
	/// </summary>
	public static IComponentGizmo TryGetGizmo(this Worker worker)
	{
		Slot slot = TargetSlot(worker);
		return slot?.GetComponent((GizmoLink link) => link.TargetWorker == worker && link.IsSetup)?.Gizmo;
	}

	/// <summary>
	/// The worker's gizmo, made (in the local user's space) when it has none yet; null when its
	/// type has no gizmo. An auto destroyed gizmo goes away when the user who made it leaves.
	/// </summary>
	public static IComponentGizmo GetGizmo(this Worker worker, bool autoDestroy = false)
	{
		IComponentGizmo gizmo = worker.TryGetGizmo();
		if (gizmo != null)
		{
			return gizmo;
		}
		Type type = GizmoTypeFor(worker);
		Slot target = TargetSlot(worker);
		if (type == null || target == null)
		{
			return null;
		}
		Slot root = worker.World.LocalUserSpace.AddSlot(type.Name, persistent: false);
		gizmo = (IComponentGizmo)root.AttachComponent(type);
		gizmo.Setup(worker);
		target.AttachComponent<GizmoLink>().Setup(worker, gizmo);
		if (autoDestroy)
		{
			root.DestroyWhenUserLeaves(worker.World.LocalUser);
		}
		return gizmo;
	}

	public static T GetGizmo<T>(this Worker worker, bool autoDestroy = false) where T : class, IComponentGizmo
	{
		return worker.GetGizmo(autoDestroy) as T;
	}

	/// <summary>
	/// Sets up a gizmo material: drawn over everything, the color at the front and a faded copy of
	/// it where the gizmo is behind other things.
	/// </summary>
	public static void SetupMaterial(OverlayFresnelMaterial material, colorX color)
	{
		material.BlendMode.Value = BlendMode.Alpha;
		SetMaterialColor(material, color);
	}

	public static void SetMaterialColor(OverlayFresnelMaterial material, colorX color)
	{
		material.FrontNearColor.Value = color.SetA(color.a * 0.5f);
		material.FrontFarColor.Value = color;
		material.BehindNearColor.Value = color.SetA(color.a * 0.1f);
		material.BehindFarColor.Value = color.SetA(color.a * 0.25f);
	}
}
