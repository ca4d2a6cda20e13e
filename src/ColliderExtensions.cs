/*
 * Builds translucent green debug meshes that follow a collider's size through ValueCopy
 * components. For a box, the mesh and Fresnel material go straight onto the collider's slot and
 * only Size is copied. For a cylinder, they go onto a child slot so the collider's Offset can be
 * copied into that slot's position, alongside Radius and Height.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public static class ColliderExtensions
{
	public static void AttachDEBUGVisualizer(this BoxCollider collider)
	{
		AttachedModel<BoxMesh, FresnelMaterial> attachedModel = collider.Slot.AttachMesh<BoxMesh, FresnelMaterial>();
		ValueCopy<float3> valueCopy = collider.Slot.AttachComponent<ValueCopy<float3>>();
		// Copying collider.Size into the mesh size keeps the box mesh matching the collider when
		// the collider is resized later.
		valueCopy.Source.Target = collider.Size;
		valueCopy.Target.Target = attachedModel.mesh.Size;
		attachedModel.material.BlendMode.Value = BlendMode.Alpha;
		// Near color has zero alpha and far color 0.75 alpha, so with alpha blending the green
		// tint fades between the two by the material's Fresnel term.
		attachedModel.material.NearColor.Value = new colorX(0f, 1f, 0f, 0f);
		attachedModel.material.FarColor.Value = new colorX(0f, 1f, 0f, 0.75f);
	}

	public static void AttachDEBUGVisualizer(this CylinderCollider collider)
	{
		// A separate child slot is needed because its Position_Field is overwritten by the Offset
		// copy below, which must not move the collider's own slot.
		Slot slot = collider.Slot.AddSlot("DEBUG");
		AttachedModel<CylinderMesh, FresnelMaterial> attachedModel = slot.AttachMesh<CylinderMesh, FresnelMaterial>();
		ValueCopy<float3> offsetCopy = slot.AttachComponent<ValueCopy<float3>>();
		offsetCopy.Source.Target = collider.Offset;
		offsetCopy.Target.Target = slot.Position_Field;
		ValueCopy<float> radiusCopy = slot.AttachComponent<ValueCopy<float>>();
		radiusCopy.Source.Target = collider.Radius;
		radiusCopy.Target.Target = attachedModel.mesh.Radius;
		ValueCopy<float> heightCopy = slot.AttachComponent<ValueCopy<float>>();
		heightCopy.Source.Target = collider.Height;
		heightCopy.Target.Target = attachedModel.mesh.Height;
		attachedModel.material.BlendMode.Value = BlendMode.Alpha;
		attachedModel.material.NearColor.Value = new colorX(0f, 1f, 0f, 0f);
		attachedModel.material.FarColor.Value = new colorX(0f, 1f, 0f, 0.75f);
	}
}
