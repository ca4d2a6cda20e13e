using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// The worlds the presets build: a grid floor or a round platform under a lit sky, with the
/// world's controllers and spawn area.
/// </summary>
public static partial class WorldPresets
{
	/// <summary>
	/// A wide gray floor with a grid on it, lit by a sun under a procedural sky.
	/// </summary>
	public static void Grid(World w)
	{
		SetupWorldControllers(w);
		Light sun = SetupSimpleWorldLighting(w);
		SetupSimpleSkyBox(w, sun);
		Slot ground = w.AddSlot("Ground");
		// The floor's top face lies at height zero, where the spawn area is.
		ground.LocalPosition = new float3(0f, -0.05f, 0f);
		AttachedModel<BoxMesh, PBS_Metallic> floor = ground.AttachMesh<BoxMesh, PBS_Metallic>();
		floor.mesh.Size.Value = new float3(100f, 0.1f, 100f);
		GridTexture grid = ground.AttachComponent<GridTexture>();
		grid.BackgroundColor.Value = new colorX(0.5f, 0.5f, 0.5f);
		grid.Grids[0].Spacing.Value = new int2(64, 64);
		grid.Grids[0].Width.Value = new int2(2, 2);
		grid.Grids[0].LineColor.Value = new colorX(0.35f, 0.35f, 0.35f);
		floor.material.AlbedoTexture.Target = grid;
		floor.material.Smoothness.Value = 0.2f;
		ground.AttachComponent<BoxCollider>().Size.Value = new float3(100f, 0.1f, 100f);
	}

	/// <summary>
	/// A round platform under a lit sky, for worlds that hold little else.
	/// </summary>
	public static void SimplePlatform(World w)
	{
		SetupWorldControllers(w);
		Light sun = SetupSimpleWorldLighting(w);
		SetupSimpleSkyBox(w, sun);
		Slot ground = w.AddSlot("Platform");
		ground.LocalPosition = new float3(0f, -0.05f, 0f);
		AttachedModel<CylinderMesh, PBS_Metallic> platform = ground.AttachMesh<CylinderMesh, PBS_Metallic>();
		platform.mesh.Radius.Value = 8f;
		platform.mesh.Height.Value = 0.1f;
		platform.mesh.Sides.Value = 64;
		platform.material.AlbedoColor.Value = new colorX(0.6f, 0.6f, 0.6f);
		platform.material.Smoothness.Value = 0.3f;
		CylinderCollider collider = ground.AttachComponent<CylinderCollider>();
		collider.Radius.Value = 8f;
		collider.Height.Value = 0.1f;
	}

	/// <summary>
	/// The sun: a directional light shining down at an angle. Returned so the sky can follow it.
	/// </summary>
	public static Light SetupSimpleWorldLighting(World w)
	{
		Slot slot = w.AddSlot("Light");
		slot.LocalRotation = floatQ.Euler(60f, -30f, 0f);
		Light light = slot.AttachComponent<Light>();
		light.LightType.Value = LightType.Directional;
		light.Intensity.Value = 1f;
		light.Color.Value = new colorX(1f, 0.96f, 0.9f);
		return light;
	}

	/// <summary>
	/// Shows the message in the air above the spawn area.
	/// </summary>
	public static void SetupMessage(World w, string message)
	{
		Slot slot = w.AddSlot("Message");
		slot.LocalPosition = new float3(0f, 1.8f, 2f);
		TextRenderer text = slot.AttachComponent<TextRenderer>();
		text.Text.Value = message;
		text.Size.Value = 0.5f;
		text.Color.Value = colorX.White;
	}
}
