/*
 * Transform override renderable whose nullable position, rotation and scale fields, together with
 * the listed skinned mesh renderers, are reported to RenderTransformOverrideManager.
 */
using Elements.Core;

namespace FenrefenEngine;

public class RenderTransformOverride : RenderContextOverride
{
	/// <summary>
	/// Starts true and is set again on each SkinnedMeshRenderers change and in InitRenderableState,
	/// flagging that the renderer list has changed.
	/// </summary>
	public bool RenderersDirty { get; set; } = true;

	public readonly Sync<float3?> PositionOverride;

	public readonly Sync<floatQ?> RotationOverride;

	public readonly Sync<float3?> ScaleOverride;

	public readonly SyncRelayList<SkinnedMeshRenderer> SkinnedMeshRenderers;

	public RenderTransformOverrideManager Manager => base.Render.RenderTransformOverrides;

	protected override void OnAwake()
	{
		base.OnAwake();
		SkinnedMeshRenderers.Changed += SkinnedMeshRenderers_Changed;
	}

	private void SkinnedMeshRenderers_Changed(IChangeable obj)
	{
		RenderersDirty = true;
	}

	/// <summary>
	/// Every enable, disable, activation and deactivation marks the component dirty, beyond the
	/// base handling that acts only when the renderable state does not match its allocation.
	/// </summary>
	protected override void OnEnabled()
	{
		base.OnEnabled();
		MarkChangeDirty();
	}

	protected override void OnDisabled()
	{
		base.OnDisabled();
		MarkChangeDirty();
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

	public override void InitRenderableState()
	{
		RenderersDirty = true;
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}
}
