/*
 * Wraps a component type T as a dash screen. On first show, the generic class builds a background
 * and a padded content area, attaches a new T there and passes it to InitializeComponent.
 * Generated buttons go to ButtonGenerated, and data saved before type version 1 gets the default
 * background once loaded.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

public abstract class LegacyRadiantScreenWrapper : RadiantDashScreen
{
	public const int PADDING = 32;

	public readonly Sync<float> ExtraSidePadding;

	public readonly Sync<colorX> Background;

	[NonPersistent]
	protected readonly Sync<bool> _initialized;

	protected LegacyRadiantScreenWrapper() { }
}

[Category(new string[] { "Hidden" })]
public class LegacyRadiantScreenWrapper<T> : LegacyRadiantScreenWrapper where T : Component, new()
{
	public readonly SyncDelegate<System.Action<T>> InitializeComponent;

	public readonly SyncDelegate<System.Action<RadiantDashButton>> ButtonGenerated;

	public override int Version => 8;

	protected override void OnAwake()
	{
		base.OnAwake();
		Background.Value = UserspaceRadiantDash.DEFAULT_BACKGROUND;
	}

	protected override void OnShow()
	{
		if (_initialized.Value) return;
		_initialized.Value = true;

		UIBuilder ui = new(ScreenCanvas);
		BuildBackground(ui, true);

		ui.Next("Content");
		// The second and fourth arguments add ExtraSidePadding to PADDING, e.g. 32 + 16 = 48 with
		// 16 extra, while the other two edges stay at 32.
		ui.CurrentRect.AddFixedPadding(PADDING, PADDING + ExtraSidePadding, PADDING, PADDING + ExtraSidePadding);
		T ownerComponent = ui.Current.AttachComponent<T>();
		InitializeComponent.Target?.Invoke(ownerComponent);

		// The built UI is marked non-persistent so it is not saved; since _initialized is also
		// non-persistent, a reloaded screen rebuilds it on its next show.
		foreach (Slot child in ScreenCanvas.Slot.Children)
		{
			child.PersistentSelf = false;
		}
	}

	public override void OnButtonGenerated(RadiantDashButton button)
		=> ButtonGenerated.Target?.Invoke(button);

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);

		if (control.GetTypeVersion(GetType()) < 1)
		{
			control.OnLoaded(this, () =>
			{
				Background.Value = UserspaceRadiantDash.DEFAULT_BACKGROUND;
			});
		}
	}
}
