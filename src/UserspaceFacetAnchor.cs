/*
 * Ties a facet anchor's background image visibility to FacetAnchorsSettings, subscribing on start
 * and unsubscribing on dispose.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category("Userspace/Facet Anchors")]
public partial class UserspaceFacetAnchor : Component
{
	public override int Version => 1;

	public readonly Sync<FacetAnchorPoint> Point;

	public readonly SyncRef<Image> BackgroundImage;
	public readonly SyncRef<UI_UnlitMaterial> BackgroundMaterial;

	protected override void OnStart()
	{
		base.OnStart();
		Settings.RegisterValueChanges<FacetAnchorsSettings>(OnSettingsChanged);
	}
	
	protected override void OnDispose()
	{
		base.OnDispose();
		Settings.UnregisterValueChanges<FacetAnchorsSettings>(OnSettingsChanged);
	}

	private void OnSettingsChanged(FacetAnchorsSettings settings)
	{
		// The settings callback is queued onto this component's world. It does nothing when no
		// background image is referenced.
		RunSynchronously(() =>
		{
			if (BackgroundImage.Target == null) return;
			BackgroundImage.Target.Enabled = settings.ShowContainerBackground.Value;
		});
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		// Data saved with type version 0 has FixViewPadding applied once loading completes.
		if (control.GetTypeVersion(GetType()) == 0)
		{
			control.OnLoaded(this, FixViewPadding);
		}
	}
}
