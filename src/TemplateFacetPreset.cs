/*
 * Replaces a placeholder facet with one loaded from a named inventory template. Build clears
 * _fullyLoaded and starts an async task that loads the template into the facet's slot. The task
 * then copies size, standalone and canvas settings to the new facet, redirects references and
 * destroys the old pieces. ForceUpgrade stays true until that task finishes. If the template holds
 * no second facet, BuildFallback runs instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public abstract class TemplateFacetPreset : FacetPreset
{
	protected readonly Sync<bool> _fullyLoaded;

	protected abstract string TemplateName { get; }

	/// <summary>
	/// The size of the placeholder facet until the template replaces it; the loaded facet keeps it.
	/// </summary>
	protected override float2 DefaultSize => new float2(256f, 256f);

	protected override float2 MinSize => float2.Zero;

	protected override float2 MaxSize => float2.MaxValue;

	/// <summary>
	/// Together with the multiplier, this rescales the canvas for facets built before this version.
	/// </summary>
	protected virtual int? TemplateSwitchVersion => null;

	protected virtual float TemplateSwitchCanvasMultiplier => 1f;

	protected override bool ForceUpgrade => !_fullyLoaded.Value;

	protected override void Build(Facet facet, Slot root, int? oldVersion)
	{
		_fullyLoaded.Value = false;
		StartTask(async delegate
		{
			Slot slot = facet.Slot;
			// Snapshots the old components, except this preset, and the old children before
			// loading, so only parts that existed beforehand are destroyed later.
			List<Component> childFacetComponents = slot.Components.Where((Component c) => c != this).ToList();
			List<Slot> childFacetSlots = slot.Children.ToList();
			UniLog.Log("Loading facet template: " + TemplateName + ", OldVersion: " + oldVersion + ", CurrentUserId: " + base.Cloud.CurrentUserID);
			await slot.LoadObjectAsync(base.Cloud.Platform.GetInventoryItemUri("Facets/Templates/" + TemplateName), null, null, true, true, (Type t) => t != GetType());
			Facet newFacet = slot.GetComponent<Facet>((Facet f) => f != facet);
			if (newFacet == null)
			{
				// _fullyLoaded stays false here, so ForceUpgrade keeps requesting a rebuild.
				await BuildFallback(facet, root, oldVersion);
				return;
			}
			facet.ReplacementFacet = newFacet;
			newFacet.LastPlacedSize.Value = facet.LastPlacedSize.Value;
			newFacet.IsStandalone.Value = facet.IsStandalone.Value;
			FenrefenEngine.UIX.Canvas canvas = newFacet.Canvas.Target;
			FenrefenEngine.UIX.Canvas oldCanvas = facet.Canvas.Target;
			canvas.Slot.CopyTransform(oldCanvas.Slot);
			canvas.Size.Value = oldCanvas.Size.Value;
			canvas.BlockAllInteractions.Value = oldCanvas.BlockAllInteractions.Value;
			canvas.Collider.Target.Enabled = oldCanvas.Collider.Target.Enabled;
			int? previousVersion = oldVersion;
			int? templateSwitchVersion = TemplateSwitchVersion;
			// A lifted comparison is false when either version is null. For example, oldVersion 2,
			// switch version 3 and multiplier 0.5 turn a unit scale of 1 into 0.5, while the grab
			// value set keeps 1.
			if (previousVersion < templateSwitchVersion && templateSwitchVersion.HasValue && TemplateSwitchCanvasMultiplier != 1f)
			{
				GrabValueSet<float> grabValueSet = canvas.Slot.AttachComponent<GrabValueSet<float>>();
				grabValueSet.Target.Target = canvas.UnitScale;
				grabValueSet.GrabbedValue.Value = canvas.UnitScale.Value;
				canvas.UnitScale.Value *= TemplateSwitchCanvasMultiplier;
			}
			// References are redirected before the old facet and canvas are destroyed below.
			World.ReplaceReferenceTargets(facet, newFacet);
			World.ReplaceReferenceTargets(oldCanvas, canvas);
			foreach (Slot item in childFacetSlots)
			{
				item.Destroy();
			}
			foreach (Component component in childFacetComponents)
			{
				component.Destroy();
			}
			await OnLoaded(canvas.Slot);
			// Set only after OnLoaded completes, which ends the forced upgrade.
			_fullyLoaded.Value = true;
			UniLog.Log("Facet template fully loaded: " + TemplateName);
			ModificationNotificationHelper.NotifyModified(this);
		});
	}

	protected virtual Task OnLoaded(Slot root)
	{
		return Task.CompletedTask;
	}

	protected virtual Task BuildFallback(Facet facet, Slot root, int? oldVersion)
	{
		UniLog.Warning("Failed to load facet from template, Facet component not found. TemplateName: " + TemplateName);
		return Task.CompletedTask;
	}
}
