using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Builds stand-in models of the controllers that have no model among the official assets (the
/// first Touch controllers and the Vive wands) from simple shapes, under the given root.
/// </summary>
public static class DebugAvatarBuilder
{
	public static Task SpawnLeftTouchControllerModel(Slot root)
	{
		SpawnTouchControllerModel(root, -1f);
		return Task.CompletedTask;
	}

	public static Task SpawnRightTouchControllerModel(Slot root)
	{
		SpawnTouchControllerModel(root, 1f);
		return Task.CompletedTask;
	}

	/// <summary>
	/// A wand: the grip, and the tracking ring in front of it.
	/// </summary>
	public static Task SpawnViveControllerModel(Slot root)
	{
		PBS_Metallic material = CreateMaterial(root);
		Slot grip = root.AddSlot("Grip");
		grip.LocalPosition = new float3(0f, -0.02f, -0.07f);
		grip.LocalRotation = floatQ.Euler(70f, 0f, 0f);
		CylinderMesh handle = grip.AttachMesh<CylinderMesh>(material);
		handle.Radius.Value = 0.018f;
		handle.Height.Value = 0.14f;
		Slot ring = root.AddSlot("Ring");
		ring.LocalPosition = new float3(0f, 0f, 0.04f);
		ring.LocalRotation = floatQ.Euler(-20f, 0f, 0f);
		TorusMesh torus = ring.AttachMesh<TorusMesh>(material);
		torus.MajorRadius.Value = 0.04f;
		torus.MinorRadius.Value = 0.008f;
		return Task.CompletedTask;
	}

	/// <summary>
	/// The grip and the tracking ring that loops over the back of the hand, on its outer side (side
	/// -1 for the left hand, 1 for the right).
	/// </summary>
	private static void SpawnTouchControllerModel(Slot root, float side)
	{
		PBS_Metallic material = CreateMaterial(root);
		Slot grip = root.AddSlot("Grip");
		grip.LocalPosition = new float3(0f, -0.03f, -0.02f);
		grip.LocalRotation = floatQ.Euler(60f, 0f, 0f);
		CapsuleMesh handle = grip.AttachMesh<CapsuleMesh>(material);
		handle.Radius.Value = 0.02f;
		handle.Height.Value = 0.1f;
		Slot ring = root.AddSlot("Ring");
		ring.LocalPosition = new float3(side * 0.03f, 0.01f, 0f);
		ring.LocalRotation = floatQ.Euler(0f, 0f, side * 60f);
		TorusMesh torus = ring.AttachMesh<TorusMesh>(material);
		torus.MajorRadius.Value = 0.04f;
		torus.MinorRadius.Value = 0.006f;
	}

	private static PBS_Metallic CreateMaterial(Slot root)
	{
		PBS_Metallic material = root.AttachComponent<PBS_Metallic>();
		material.AlbedoColor.Value = new colorX(0.15f, 0.15f, 0.15f);
		material.Smoothness.Value = 0.6f;
		return material;
	}
}
