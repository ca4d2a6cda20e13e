using System;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Edits every light under Root at once (the world's root when unset): scales their intensity and
/// range, or sets their shadows.
/// </summary>
[Category(new string[] { "Wizards" })]
public class WorldLightSourcesWizard : Component, IDeveloperInterface, ICustomInspector
{
	public readonly SyncRef<Slot> Root;

	[DefaultValue(1f)]
	public readonly Sync<float> IntensityMultiplier;

	[DefaultValue(1f)]
	public readonly Sync<float> RangeMultiplier;

	public readonly Sync<ShadowType> Shadows;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Button("Wizard.Lights.Scale".AsLocaleKey(), OnScale);
		ui.Button("Wizard.Lights.SetShadows".AsLocaleKey(), OnSetShadows);
	}

	/// <summary>
	/// Multiplies the intensity and range of every light; returns how many were changed.
	/// </summary>
	public int ScaleLights()
	{
		return ForEachLight(delegate(Light light)
		{
			light.Intensity.Value *= IntensityMultiplier.Value;
			light.Range.Value *= RangeMultiplier.Value;
		});
	}

	public int SetShadows()
	{
		return ForEachLight(delegate(Light light)
		{
			light.ShadowType.Value = Shadows.Value;
		});
	}

	private int ForEachLight(Action<Light> action)
	{
		int count = 0;
		foreach (Light light in (Root.Target ?? World.RootSlot).GetComponentsInChildren<Light>())
		{
			action(light);
			count++;
		}
		return count;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnScale(IButton button, ButtonEventData eventData)
	{
		button.LabelText = ScaleLights() + " lights scaled";
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnSetShadows(IButton button, ButtonEventData eventData)
	{
		button.LabelText = SetShadows() + " lights changed";
	}
}
