using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// A panel of the dash: its own canvas, shown in a facet container (a screen's grid) through a
/// nested canvas, or held and placed elsewhere. Its preset says which sizes it prefers and allows.
/// The components on its slot that receive facet events are told when it is placed and picked.
/// </summary>
[Category(new string[] { "Radiant UI/Facets" })]
public class Facet : Component
{
	public readonly SyncRef<Canvas> Canvas;

	public readonly SyncFieldList<float2> PreferredSizes;

	public readonly SyncFieldList<float2> AllowedAspectRatios;

	public readonly Sync<float2> MinimumSize;

	public readonly Sync<float2> MaximumSize;

	/// <summary>
	/// Whether the facet may be held and placed on its own (out of any container).
	/// </summary>
	public readonly Sync<bool> IsStandalone;

	/// <summary>
	/// The size (in canvas units) the facet had when it was last placed.
	/// </summary>
	public readonly Sync<float2?> LastPlacedSize;

	protected readonly SyncRef<Facet> _replacementFacet;

	public float2 MinSize
	{
		get
		{
			return MinimumSize.Value;
		}
		set
		{
			MinimumSize.Value = value;
		}
	}

	public float2 MaxSize
	{
		get
		{
			return MaximumSize.Value;
		}
		set
		{
			MaximumSize.Value = value;
		}
	}

	/// <summary>
	/// Another facet that stands in for this one (e.g. loaded from a template): placing this one
	/// places that.
	/// </summary>
	public Facet ReplacementFacet
	{
		get
		{
			return _replacementFacet.Target;
		}
		set
		{
			_replacementFacet.Target = value;
		}
	}

	public float2 CurrentSize => Canvas.Target?.Size.Value ?? LastPlacedSize.Value ?? float2.Zero;

	public string ItemName => base.Slot.Name;

	protected override void OnAttach()
	{
		base.OnAttach();
		IsStandalone.Value = true;
		MaximumSize.Value = float2.MaxValue;
		Slot canvasSlot = base.Slot.AddSlot("Canvas");
		Canvas canvas = canvasSlot.AttachComponent<Canvas>();
		canvasSlot.AttachComponent<RectTransform>();
		Canvas.Target = canvas;
	}

	/// <summary>
	/// Shows the facet in the container through the nested canvas, sized to it.
	/// </summary>
	public void Place(FacetContainer container, NestedCanvas nestedCanvas)
	{
		if (ReplacementFacet != null && ReplacementFacet != this)
		{
			ReplacementFacet.Place(container, nestedCanvas);
			return;
		}
		base.Slot.SetParent(container.FacetsRoot.Target, keepGlobalTransform: false);
		nestedCanvas.TargetCanvas.Target = Canvas.Target;
		UpdatePlacedSize(container, nestedCanvas);
		Notify(placed: true);
	}

	/// <summary>
	/// Sizes the canvas to the nested canvas' rectangle, within the facet's limits.
	/// </summary>
	public void UpdatePlacedSize(FacetContainer container, NestedCanvas nestedCanvas)
	{
		RectTransform rect = nestedCanvas?.Slot.GetComponent<RectTransform>();
		if (rect == null || Canvas.Target == null)
		{
			return;
		}
		float2 size = rect.LocalComputeRect.size;
		if (size.x <= 0f || size.y <= 0f)
		{
			size = rect.OffsetMax.Value - rect.OffsetMin.Value;
		}
		size = MathX.Clamp(size, MinSize, MaxSize);
		Canvas.Target.Size.Value = size;
		LastPlacedSize.Value = size;
	}

	/// <summary>
	/// Takes the facet out of its container to be held; null when it can't stand alone.
	/// </summary>
	public IGrabbable Pick()
	{
		if (!IsStandalone.Value)
		{
			return null;
		}
		base.Slot.SetParent(base.World.LocalUserSpace, keepGlobalTransform: true);
		Grabbable grabbable = base.Slot.GetComponentOrAttach<Grabbable>();
		Notify(placed: false);
		return grabbable;
	}

	private void Notify(bool placed)
	{
		List<IFacetEventReceiver> receivers = base.Slot.GetComponentsInChildren<IFacetEventReceiver>();
		foreach (IFacetEventReceiver receiver in receivers)
		{
			if (placed)
			{
				receiver.OnFacetPlaced(this);
			}
			else
			{
				receiver.OnFacetPicked(this);
			}
		}
	}
}
