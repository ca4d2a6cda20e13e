/*
 * Marks its slot as a developer object root: on attach it adds ObjectRoot and tags the slot, and
 * on start it flags the nearest canvas.
 */
using SkyFrost.Base;
using System.Runtime.CompilerServices;

namespace FenrefenEngine;

[Category("Hidden")]
public class InspectorPanel : Component, IDeveloperInterface
{
	protected override void OnAttach()
	{
		base.OnAttach();
		Slot.AttachComponent<ObjectRoot>();
		Slot.Tag = "Developer";
	}

	protected override void OnStart()
	{
		base.OnStart();
		Slot.GetComponentInChildrenOrParents<UIX.Canvas>()?.MarkDeveloper();
	}
}
