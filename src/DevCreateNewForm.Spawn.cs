using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.PhotonDust;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public partial class DevCreateNewForm
{
	/// <summary>
	/// Opens an inspector on the new object, for the entries that have nothing to grab.
	/// </summary>
	private static void OpenInspector(Slot slot)
	{
		InspectorHelper.OpenInspectorForTarget(slot);
	}

	public static void SpawnParticleSystem(Slot slot)
	{
		slot.SetupParticleSystem<UnlitMaterial>();
		OpenInspector(slot);
	}

	/// <summary>
	/// A camera that renders into a texture, shown on a 16:9 screen on its back so the one holding
	/// it sees what it films.
	/// </summary>
	public static void SpawnCamera(Slot slot)
	{
		RenderTextureProvider texture = slot.AttachComponent<RenderTextureProvider>();
		texture.Size.Value = new int2(1280, 720);
		Camera camera = slot.AttachComponent<Camera>();
		camera.RenderTexture.Target = texture;
		Slot display = slot.AddSlot("Display");
		display.LocalPosition = new float3(0f, 0f, -0.01f);
		QuadMesh quad = display.AttachComponent<QuadMesh>();
		quad.Size.Value = new float2(0.16f, 0.09f);
		UnlitMaterial material = display.AttachComponent<UnlitMaterial>();
		material.Texture.Target = texture;
		display.AttachMesh(quad, material);
		slot.AttachComponent<BoxCollider>().Size.Value = new float3(0.16f, 0.09f, 0.02f);
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	/// <summary>
	/// A quad that shows the view reflected in its plane (a mirror) or seen through it (a portal).
	/// </summary>
	public static void SpawnCameraPortal(Slot slot, CameraPortal.Mode mode)
	{
		QuadMesh quad = slot.AttachComponent<QuadMesh>();
		RenderTextureProvider texture = slot.AttachComponent<RenderTextureProvider>();
		texture.Size.Value = new int2(1024, 1024);
		ReflectionMaterial material = slot.AttachComponent<ReflectionMaterial>();
		material.ReflectionTexture.Target = texture;
		CameraPortal portal = slot.AttachComponent<CameraPortal>();
		portal.Renderer.Target = slot.AttachMesh(quad, material);
		portal.RenderMode.Value = mode;
		portal.ReflectionTexture.Target = texture;
		quad.CreateCollider();
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	public static void SpawnLight(Slot slot, LightType type)
	{
		Light light = slot.AttachComponent<Light>();
		light.LightType.Value = type;
		GizmoHelper.GetGizmo(light, autoDestroy: true);
	}

	/// <summary>
	/// A 1280 by 720 canvas, 0.64 m wide, that can be grabbed; the caller builds its content.
	/// </summary>
	private static UIBuilder BuildUIXCanvasBase(Slot slot)
	{
		UIBuilder ui = new UIBuilder(slot, 1280f, 720f, 0.0005f);
		slot.AttachComponent<Grabbable>().Scalable.Value = true;
		return ui;
	}
}
