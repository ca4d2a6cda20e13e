/*
 * Drives named blend shapes of a skinned mesh renderer from per-entry values. When Renderer
 * changes, each entry's drive is relinked to the blend shape with the same name, or cleared if the
 * renderer is null or the name cannot be linked. Every OnChanges then copies each entry's Value
 * into its linked field. The inspector adds a button that relinks without a renderer change.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Transform/Drivers")]
public class DynamicBlendShapeDriver : Component, ICustomInspector
{
	public class BlendShape : SyncObject
	{
		public readonly Sync<string> BlendShapeName;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float> Value;

		public readonly FieldDrive<float> _drive;
	}

	public readonly SyncRef<SkinnedMeshRenderer> Renderer;

	public readonly SyncList<BlendShape> BlendShapes;

	protected readonly SyncRef<SkinnedMeshRenderer> _lastRenderer;

	protected override void OnChanges()
	{
		base.OnChanges();
		// _lastRenderer records the renderer the drives were linked for, so relinking happens only
		// on a real change, not on each value edit.
		if (_lastRenderer.Target != Renderer.Target)
		{
			UpdateBlendShapes();
			_lastRenderer.Target = Renderer.Target;
		}
		foreach (BlendShape item in BlendShapes)
		{
			if (item._drive.IsLinkValid)
			{
				item._drive.Target.Value = item.Value.Value;
			}
		}
	}

	private void UpdateBlendShapes()
	{
		SkinnedMeshRenderer target = Renderer.Target;
		if (target == null)
		{
			foreach (BlendShape blendShape in BlendShapes)
			{
				blendShape._drive.Target = null;
			}
			return;
		}
		foreach (BlendShape blendShape in BlendShapes)
		{
			IField<float> blendShapeField = target.TryGetBlendShape(blendShape.BlendShapeName.Value);
			// A failed TrySet leaves the entry unlinked instead of keeping a drive on the old
			// renderer's field.
			if (!blendShape._drive.TrySet(blendShapeField))
			{
				blendShape._drive.Target = null;
			}
		}
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		// Renaming a BlendShapeName does not relink by itself, because OnChanges relinks only on a
		// renderer change; this button covers that case.
		ui.Button("Update BlendShape Targets", OnUpdateBlendshapeTargets);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnUpdateBlendshapeTargets(IButton button, ButtonEventData eventData)
	{
		UpdateBlendShapes();
	}
}
