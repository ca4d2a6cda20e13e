/*
 * Shows world time on a text renderer it creates on its own slot. The text is either raw seconds
 * or elapsed minutes and seconds plus the local clock.
 */
using Elements.Core;
using SkyFrost.Base;
using System;

namespace FenrefenEngine;

[Category(new string[] { "Utility" })]
public class TimeDiagnosis : Component
{
	public readonly Sync<bool> FormatTime;

	protected readonly DriveRef<Sync<string>> text;

	protected override void OnAttach()
	{
		TextRenderer component = Slot.AttachComponent<TextRenderer>();
		TextUnlitMaterial material = Slot.AttachComponent<TextUnlitMaterial>();
		material.FaceDilate.Value = 0.2f;
		material.OutlineThickness.Value = 0.2f;
		material.OutlineColor.Value = colorX.Black;
		component.Material.Target = material;
		// Drives the renderer's text so OnCommonUpdate can overwrite it every frame.
		text.Target = component.Text;
		component.SetupBoxCollider();
		Slot.AttachComponent<Grabbable>().Scalable.Value = true;
	}

	protected override void OnCommonUpdate()
	{
		if (text.IsLinkValid)
		{
			if (FormatTime.Value)
			{
				// Whole seconds split into minutes and seconds, so 125.7 s shows as 2:05.
				int minutes = (int)Time.WorldTime / 60;
				int seconds = (int)Time.WorldTime % 60;
				text.Target.Value = $"Running for: {minutes}:{seconds:D2}\nTime: {DateTime.Now.ToLongTimeString()}";
			}
			else
			{
				// Raw world seconds with two decimals, such as 125.70.
				text.Target.Value = Time.WorldTime.ToString("F2");
			}
		}
	}
}
