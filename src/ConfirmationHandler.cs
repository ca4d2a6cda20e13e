/*
 * A temporary component that stores a button's original label and color and puts them back when it
 * is destroyed. RevertTime is set negative, and the component destroys itself once that time
 * reaches zero.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Common UI/Utility" })]
public class ConfirmationHandler : Component
{
	public readonly SyncRef<IField<string>> Label;

	public readonly SyncRef<IField<colorX>> Color;

	public readonly Sync<string> OriginalLabel;

	public readonly Sync<colorX> OriginalColor;

	public readonly SyncTime RevertTime;

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (RevertTime.CurrentTime >= 0.0)
		{
			Destroy();
		}
	}

	// Reverting here covers both the timeout and an early Destroy triggered by a confirming second
	// press.
	protected override void OnDestroying()
	{
		Revert();
		base.OnDestroying();
	}

	private void Revert()
	{
		if (Label.Target != null)
		{
			Label.Target.Value = OriginalLabel.Value;
		}
		if (Color.Target != null)
		{
			Color.Target.Value = OriginalColor.Value;
		}
	}
}
