using System;
using System.Threading.Tasks;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

/// <summary>
/// Bakes every baked reflection probe under Root (the world's root when unset), one after another.
/// </summary>
[Category(new string[] { "Wizards" })]
public class ReflectionProbeWizard : Component, IDeveloperInterface, ICustomInspector
{
	public readonly SyncRef<Slot> Root;

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui, null);
		ui.Button("Wizard.ReflectionProbes.BakeAll".AsLocaleKey(), OnBakeAll);
	}

	/// <summary>
	/// Returns how many probes were baked.
	/// </summary>
	public async Task<int> BakeAll()
	{
		int count = 0;
		foreach (ReflectionProbe probe in (Root.Target ?? World.RootSlot).GetComponentsInChildren((ReflectionProbe p) => p.ProbeType.Value == ReflectionProbeType.Baked))
		{
			await probe.BakeAsync();
			count++;
		}
		return count;
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnBakeAll(IButton button, ButtonEventData eventData)
	{
		// The button stays disabled while baking, so a second press cannot start another pass.
		button.Enabled = false;
		StartTask(async delegate
		{
			try
			{
				button.LabelText = await BakeAll() + " probes baked";
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception baking reflection probes\n" + ex);
				button.LabelText = LocaleHelper.GetLocalized(this, "Inspector.Error");
			}
			finally
			{
				button.Enabled = true;
			}
		});
	}
}
