/*
 * Packs each changed CameraPortal into a CameraPortalState, cleaning up its plane values first. In
 * portal mode it also adds the portal's projection data. It plugs into the base manager's fill
 * loop and carries no per-update data.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class CameraPortalsManager : ChangesHandlingRenderableComponentManager<CameraPortal, CameraPortalsRenderablesUpdate, CameraPortalState, dummy>
{
	public CameraPortalsManager(RenderManager manager)
		: base(manager)
	{
	}

	protected override void AssignIndex(ref CameraPortalState state, int index)
	{
		state.renderableIndex = index;
	}

	protected override dummy InitUpdateData(CameraPortalsRenderablesUpdate update)
	{
		return default(dummy);
	}

	protected override void FinalizeUpdate(CameraPortalsRenderablesUpdate update, System.Span<CameraPortalState> states, ref dummy updateData)
	{
	}

	protected override void FillState(ref CameraPortalState state, CameraPortal cameraPortal, ref dummy dummy)
	{
		// -1 is sent when the portal has no target renderer.
		state.meshRendererIndex = cameraPortal.Renderer.Target?.RenderableIndex ?? (-1);
		float3 value = cameraPortal.PlaneNormal;
		// Invalid values are filtered with a zero-vector fallback. A normal whose squared length
		// is under 1E-06 then falls back to forward, so the plane always has a direction. For
		// example, (0.0005, 0, 0) squares to 2.5E-07 and becomes forward.
		float3 normal = MathX.FilterInvalid(value, default(float3));
		if (normal.SqrMagnitude < 1E-06f)
		{
			normal = float3.Forward;
		}
		state.planeNormal = normal;
		state.planeOffset = cameraPortal.PlaneOffset.Value.FilterInvalid();
		state.renderTextureId = cameraPortal.ReflectionTexture.Asset?.AssetId ?? (-1);
		state.overrideFarClip = cameraPortal.OverrideFarClip;
		state.overrideClearFlag = cameraPortal.OverrideClear;
		state.disablePerPixelLights = cameraPortal.DisablePerPixelLights;
		state.disableShadows = cameraPortal.DisableShadows;
		state.portalMode = cameraPortal.RenderMode.Value == CameraPortal.Mode.Portal;
		// The portal transform and portal plane fields are written only in portal mode; in other
		// modes this method leaves them untouched.
		if (state.portalMode)
		{
			cameraPortal.GetPortalData(out var projectionTransform, out var portalPlanePosition, out var portalPlaneNormal);
			state.portalTransform = projectionTransform;
			state.portalPlanePosition = portalPlanePosition;
			state.portalPlaneNormal = portalPlaneNormal;
		}
	}
}
