using Elements.Core;

namespace FenrefenEngine;

public static partial class InspectorHelper
{
	/// <summary>
	/// Makes a proxy slot something to carry: a text label in the given colour (on a child at the
	/// offset, with a collider to grab it by) and a grabbable on the slot, which is returned.
	/// </summary>
	public static IGrabbable SetupProxyVisual(Slot slot, string label, colorX color, float3 offset)
	{
		Slot visual = slot.AddSlot("Visual");
		visual.LocalPosition = offset;
		TextRenderer text = visual.AttachComponent<TextRenderer>();
		text.Text.Value = label;
		text.Color.Value = color;
		text.SetupBoxCollider();
		return slot.AttachComponent<Grabbable>();
	}
}
