/*
 * Component that holds a synchronized list of detail levels, each with a screen-relative
 * transition height, a fade width and a set of mesh renderers, plus cross-fade flags. Levels are
 * created through the AddLOD overloads. State changes and the component being added or removed are
 * passed to the render's LOD group manager, which does the actual work.
 */
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

[Category(new string[] { "Rendering" })]
public class LODGroup : ChangeHandlingRenderableComponent
{
	public class LOD : SyncObject
	{
		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> ScreenRelativeTransitionHeight;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> FadeTransitionWidth;

		public readonly SyncRelayList<MeshRenderer> Renderers;

		internal int lastValidRenderers;

		public void AddRenderers(Slot root)
		{
			Renderers.AddRange(root.GetComponentsInChildren<MeshRenderer>());
		}
	}

	public readonly SyncList<LOD> LODs;

	public readonly Sync<bool> CrossFade;

	public readonly Sync<bool> AnimateCrossFading;

	public LODGroupManager Manager => Render.LODGroups;

	public LOD AddLOD(float screenRelativeTransitionHeight, params MeshRenderer[] renderers)
	{
		// LODs.Add creates and appends the level, so levels stay in call order; the height is
		// stored as given, and the list is never reordered by height.
		LOD lOD = LODs.Add();
		lOD.ScreenRelativeTransitionHeight.Value = screenRelativeTransitionHeight;
		lOD.Renderers.AddRange(renderers);
		return lOD;
	}

	// Unlike the params overload, this one fills the level with every MeshRenderer found under
	// root.
	public LOD AddLOD(float screenRelativeTransitionHeight, Slot root)
	{
		LOD lOD = LODs.Add();
		lOD.ScreenRelativeTransitionHeight.Value = screenRelativeTransitionHeight;
		lOD.AddRenderers(root);
		return lOD;
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}

	public override void InitRenderableState()
	{
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}
}
