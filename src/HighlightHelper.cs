/*
 * Flashes an additive overlay over highlightable components. One overload gathers them from a slot
 * hierarchy through a filter into a pooled list. The other creates a non-persistent slot with one
 * shared fresnel material and lets each component build its highlight on it. It then fades the
 * colors to black and destroys the slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;

namespace FenrefenEngine;

public static class HighlightHelper
{
	public static Slot FlashHighlight(Slot root, Predicate<IHighlightable> filter, colorX color, float duration = 0.5f, bool excludeDisabled = false, bool trackPosition = true)
	{
		List<IHighlightable> highlightables = Pool.BorrowList<IHighlightable>();
		root.GetComponentsInChildren(highlightables, filter, excludeDisabled);
		Slot result = FlashHighlight(highlightables, color, duration, trackPosition);
		// The list is returned only after the other overload has finished enumerating it.
		Pool.Return(ref highlightables);
		return result;
	}

	public static Slot FlashHighlight(IEnumerable<IHighlightable> highlightables, colorX color, float duration = 0.5f, bool trackPosition = true)
	{
		// The world comes from the first item, so an empty set returns null and creates no slot.
		World world = highlightables.FirstOrDefault()?.World;
		if (world == null)
		{
			return null;
		}
		Slot slot = world.AddSlot("HighlightFlash");
		slot.PersistentSelf = false;
		OverlayFresnelMaterial overlayFresnelMaterial = slot.AttachComponent<OverlayFresnelMaterial>();
		overlayFresnelMaterial.OffsetFactor.Value = -1f;
		overlayFresnelMaterial.OffsetUnits.Value = -1f;
		overlayFresnelMaterial.BlendMode.Value = BlendMode.Additive;
		foreach (IHighlightable highlightable in highlightables)
		{
			highlightable.GenerateHighlight(slot, overlayFresnelMaterial, trackPosition);
		}
		// Passing float.MaxValue skips the tween and the timed destroy, which leaves removing the
		// slot to the caller.
		if (duration < float.MaxValue)
		{
			overlayFresnelMaterial.FrontFarColor.TweenFromTo(color, colorX.Black, duration);
			// Each color starts from a darker share of the given one, down to 0.1 of its RGB for
			// behind-near. All four reach black when the slot is destroyed.
			overlayFresnelMaterial.BehindFarColor.TweenFromTo(color.MulRGB(0.7f), colorX.Black, duration);
			overlayFresnelMaterial.FrontNearColor.TweenFromTo(color.MulRGB(0.2f), colorX.Black, duration);
			overlayFresnelMaterial.BehindNearColor.TweenFromTo(color.MulRGB(0.1f), colorX.Black, duration);
			world.RunInSeconds(duration, slot.Destroy);
		}
		return slot;
	}
}
