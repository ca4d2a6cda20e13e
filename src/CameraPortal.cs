using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Renders a mirror or a portal onto a mesh renderer: the renderer draws the view reflected in
/// (or seen through) the plane into the reflection texture that the mesh shows.
/// </summary>
[Category(new string[] { "Rendering" })]
public class CameraPortal : ChangeHandlingRenderableComponent
{
	public enum Mode
	{
		Mirror,
		Portal
	}

	public readonly SyncRef<MeshRenderer> Renderer;

	public readonly Sync<Mode> RenderMode;

	/// <summary>The plane's normal and offset along it, in the slot's space.</summary>
	public readonly Sync<float3> PlaneNormal;

	public readonly Sync<float> PlaneOffset;

	public readonly AssetRef<RenderTexture> ReflectionTexture;

	public readonly Sync<float?> OverrideFarClip;

	public readonly Sync<CameraClearMode?> OverrideClear;

	public readonly Sync<bool> DisablePerPixelLights;

	public readonly Sync<bool> DisableShadows;

	/// <summary>In portal mode, the slot whose side of the portal is seen; none shows this side.</summary>
	public readonly SyncRef<Slot> PortalExit;

	protected override void OnAwake()
	{
		base.OnAwake();
		PlaneNormal.Value = float3.Forward;
	}

	/// <summary>
	/// The transform that carries the world at this portal to the world at its exit, and the exit
	/// plane's global position and normal.
	/// </summary>
	public void GetPortalData(out float4x4 projectionTransform, out float3 portalPlanePosition, out float3 portalPlaneNormal)
	{
		Slot exit = PortalExit.Target ?? base.Slot;
		projectionTransform = exit.LocalToGlobal * base.Slot.GlobalToLocal;
		float3 normal = PlaneNormal.Value;
		portalPlanePosition = exit.LocalPointToGlobal(normal * PlaneOffset.Value);
		portalPlaneNormal = exit.LocalDirectionToGlobal(in normal);
	}

	protected override void RegisterChanged()
	{
		Render.CameraPortals.RegisterChangedState(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Render.CameraPortals.RenderableAddedOrRemoved(this);
	}
}
