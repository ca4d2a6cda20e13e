/*
 * Sets up a size driver that reruns its update after each canvas cycle. The update runs inside the
 * update scope through cached delegates. A change to TargetSize or Scale marks the RectTransform
 * dirty.
 */
using System;
using System.Runtime.CompilerServices;
using Elements.Core;

namespace FenrefenEngine.UIX;

[Category(new string[] { "UIX/Utility" })]
public partial class RectSizeDriver : UIController
{
	public readonly FieldDrive<float2> TargetSize;

	public readonly Sync<float2> Scale;

	private Action _updateSize;

	private Action _scopedUpdateSize;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Scale defaults to one on both axes.
		Scale.Value = float2.One;
		_updateSize = UpdateSize;
		_scopedUpdateSize = ScopedUpdate;
	}

	public override void PrepareCompute()
	{
	}

	protected override void FlagChanges(RectTransform rect)
	{
		if (TargetSize.WasChanged || Scale.WasChanged)
		{
			// Both flags are cleared by hand, so one change marks the rect dirty only once.
			TargetSize.WasChanged = false;
			Scale.WasChanged = false;
			rect.MarkChangeDirty();
		}
	}

	public override void OnPostComputeRectChildren()
	{
		RectTransform.Canvas.RegisterPostCycleAction(_updateSize);
	}

	private void UpdateSize()
	{
		RunInUpdateScope(_scopedUpdateSize);
	}
}
