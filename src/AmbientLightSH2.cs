using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// The component provides a spherical harmonics ambient light source to the current world render space and its child spaces.
/// </summary>
[Category(new string[] { "Rendering" })]
public class AmbientLightSH2 : Component, ICustomInspector, IWorker, IWorldElement
{
	/// <summary>
	/// The spherical harmonics that represent the light source.
	/// </summary>
	public readonly Sync<SphericalHarmonicsL2<colorX>> AmbientLight;

	/// <summary>
	/// Indicates whether this light source is active in its world.
	/// </summary>
	public readonly RawOutput<bool> IsActive;

	/// <summary>
	/// Key used to store whether an ambient light source is active in the world.
	/// </summary>
	public static string ACTIVE_AMBIENT_LIGHT => "AmbientLight";

	/// <summary>
	/// Influence status of this ambient light source. If true, setting this to active, otherwise setting it to inactive.
	/// </summary>
	public bool ActiveAmbientLight
	{
		get
		{
			return HasKey(ACTIVE_AMBIENT_LIGHT);
		}
		set
		{
			// Keyed assignment with throwOnDuplicate false: claiming the world key takes it from
			// any other light that holds it.
			if (!ActiveAmbientLight && value)
			{
				AssignKey(ACTIVE_AMBIENT_LIGHT, 0, throwOnDuplicate: false);
			}
			// Only the current holder removes the key, so clearing this on an inactive light
			// leaves others untouched.
			if (ActiveAmbientLight && !value)
			{
				RemoveKey(ACTIVE_AMBIENT_LIGHT);
			}
		}
	}

	/// <summary>
	/// Indicates whether this light source is supposed to be active in its world.
	/// </summary>
	public bool ShouldBeActive
	{
		get
		{
			// An unfocused world never reports its light as active, even when it holds the key.
			if (base.World.Focus == World.WorldFocus.Focused)
			{
				return ActiveAmbientLight;
			}
			return false;
		}
	}

	/// <summary>
	/// Ensures there is at least one active ambient light source in the world.
	/// </summary>
	private void CheckActiveAmbientLights()
	{
		// Claims the key only when no light holds it, so at most one light is active and an
		// existing choice is kept.
		if (!base.World.IsKeyInUse(ACTIVE_AMBIENT_LIGHT))
		{
			ActiveAmbientLight = true;
		}
	}

	/// <summary>
	/// Called when the component is started. Ensures that there is at least one active ambient light source in the world.
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();
		CheckActiveAmbientLights();
	}

	/// <summary>
	/// Called when changes occur. Updates the <see cref="IsActive" /> output based on the <see cref="ActiveAmbientLight" /> property.
	/// </summary>
	protected override void OnChanges()
	{
		base.OnChanges();
		IsActive.Value = ActiveAmbientLight;
	}

	/// <summary>
	/// Called when the world focus changes. Ensures that there is at least one active ambient light source in the world.
	/// </summary>
	/// <param name="focus">The new focus state of the world.</param>
	public override void OnFocusChanged(World.WorldFocus focus)
	{
		if (focus == World.WorldFocus.Focused)
		{
			CheckActiveAmbientLights();
			// Marks the component dirty so OnChanges refreshes IsActive after a possible claim.
			MarkChangeDirty();
		}
	}

	/// <summary>
	/// Builds the custom inspector UI for the ambient light component.
	/// </summary>
	/// <param name="ui">The UI builder.</param>
	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ui.Button("Inspector.AmbientLightSH2.SetActiveAmbientLight".AsLocaleKey(), SetActive);
	}

	/// <summary>
	/// Sets this ambient light source as the active one in the world.
	/// </summary>
	[SyncMethod(typeof(Delegate), null)]
	private void SetActive(IButton button, ButtonEventData eventData)
	{
		ActiveAmbientLight = true;
	}

	/// <summary>
	/// Sets this ambient light source as the active one in the world.
	/// </summary>
	[SyncMethod(typeof(Action), new string[] { })]
	public void SetActive()
	{
		ActiveAmbientLight = true;
	}
}
