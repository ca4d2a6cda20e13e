/*
 * Reflection probe component that keeps its settings in sync fields and hands rendering to the
 * world's ReflectionProbesManager. OnChanges-type probes queue a render through MarkChangesRender,
 * guarded by a flag so repeated triggers schedule once until ClearRenderScheduled resets it.
 * Baking renders a cubemap through the manager while excluding developer, user and gizmo slots,
 * saves it to the local database and points BakedCubemap at a new asset slot. Optional debug
 * visuals attach a sphere showing the baked cubemap and a box gizmo for BoxSize under the probe.
 */
using Elements.Assets;
using Elements.Core;
using FenrefenEngine.UIX;
using Renderite.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

[Category("Rendering")]
public class ReflectionProbe : ChangeHandlingRenderableComponent, ICustomInspector
{
	public ReflectionProbesManager Manager => base.Render.ReflectionProbes;
	public event Action<ReflectionProbe> OnChangesRenderFinished;

	internal int UniqueId = -1;

	public int ChangesRenderCount { get; private set; }

	public readonly Sync<ReflectionProbeType> ProbeType;
	public readonly Sync<int> Importance;
	[Range(0f, 4f, "0.00")]
	public readonly Sync<float> Intensity;
	[Range(0f, 10f, "0.00")]
	public readonly Sync<float> BlendDistance;
	public readonly Sync<float3> BoxSize;
	public readonly Sync<bool> BoxProjection;
	public readonly AssetRef<Cubemap> BakedCubemap;
	public readonly SyncList<RelayEventRef<IChangeable>> ChangesSources;
	public readonly Sync<ReflectionProbeTimeSlicingMode> TimeSlicing;
	public readonly Sync<int> Resolution;
	public readonly Sync<bool> HDR;
	public readonly Sync<float> ShadowDistance;
	public readonly Sync<ReflectionProbeClear> ClearFlags;
	public readonly Sync<colorX> BackgroundColor;
	public readonly Sync<float> NearClip;
	public readonly Sync<float> FarClip;
	public readonly Sync<bool> SkyboxOnly;

	[NonPersistent]
	public readonly Sync<bool> ShowDebugVisuals;
	[NonPersistent]
	protected readonly SlotCleanupRef<Slot> _debugVisual;

	private bool _isBaking;

	private bool _changesRenderScheduled;

	/// <summary>
	/// True only while the component is enabled, its slot is active and the world is focused.
	/// </summary>
	public bool ShouldBeActive => Enabled && base.Slot.IsActive && base.World.Focus == World.WorldFocus.Focused;

	public bool IsBaking => _isBaking;

	public override void InitRenderableState()
	{
		// Resetting the flag lets the next MarkChangesRender schedule a render again.
		_changesRenderScheduled = false;
	}

	private void ChangesSources_ElementsAdded(SyncElementList<RelayEventRef<IChangeable>> list, int startIndex, int count)
	{
		for (int i = 0; i < count; i++)
		{
			list[startIndex + i].TargetReferenceChanged += ReflectionProbe_TargetReferenceChanged;
		}
		MarkChangesRender();
	}

	private void ReflectionProbe_TargetReferenceChanged(IChangeable obj)
	{
		MarkChangesRender();
	}

	/// <summary>
	/// Returns early when the probe is not OnChanges type, rendering is unsupported, or a render is
	/// already queued, so repeated triggers before ClearRenderScheduled produce a single
	/// ScheduleChangesRender call.
	/// </summary>
	private void MarkChangesRender()
	{
		if (ProbeType.Value != ReflectionProbeType.OnChanges || !IsRenderingSupported || _changesRenderScheduled)
		{
			return;
		}
		_changesRenderScheduled = true;
		Manager.ScheduleChangesRender(this);
	}

	internal void ClearRenderScheduled()
	{
		_changesRenderScheduled = false;
	}

	/// <summary>
	/// Regaining focus requests a render, so an OnChanges probe catches up on anything that changed
	/// while the world was unfocused.
	/// </summary>
	public override void OnFocusChanged(World.WorldFocus focus)
	{
		if (focus == World.WorldFocus.Focused)
		{
			MarkChangesRender();
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Queues a changes render on each change pass of an OnChanges probe, on top of the base
		// class registering changed state.
		if (ProbeType.Value == ReflectionProbeType.OnChanges)
		{
			MarkChangesRender();
		}
		if (ShowDebugVisuals.Value)
		{
			// The visual is built only once and kept in the cleanup ref; turning ShowDebugVisuals
			// off destroys it.
			if (_debugVisual.Target == null)
			{
				Slot slot = base.Slot.AddSlot("DebugVisual", true);
				CopyGlobalTransform t = slot.AttachComponent<CopyGlobalTransform>();
				// Position is left undriven so the sphere stays at the probe, while the rest of
				// the transform and the scale are copied from the world root.
				t.DrivePosition = false;
				t.Source.Target = base.World.RootSlot;
				slot.AttachComponent<CopyGlobalScale>().Source.Target = base.World.RootSlot;
				// Marked non-persistent, so it is not saved and BuildExcludeList also leaves it
				// out of bakes.
				slot.PersistentSelf = false;
				Projection360Material projection360Material = slot.AttachComponent<Projection360Material>();
				projection360Material.Cubemap.DriveFrom(BakedCubemap);
				projection360Material.Projection.Value = Projection360Material.Mode.Normal;
				projection360Material.Sidedness.Value = Sidedness.Front;
				// The mesh is a world-shared component looked up by name, so every probe's visual
				// reuses one sphere of radius 0.5 with two subdivisions.
				IcoSphereMesh icoSphereMesh = base.World.GetSharedComponentOrCreate("ReflectionProbeMesh", delegate(IcoSphereMesh m)
				{
					m.Radius.Value = 0.5f;
					m.Subdivisions.Value = 2;
				});
				SlotMeshes.AttachMesh(slot, icoSphereMesh, projection360Material);
				BoxGizmo boxGizmo = slot.AttachComponent<BoxGizmo>();
				// Box size is measured in global space but centered in the probe slot's local
				// space, with the size bound to the BoxSize field.
				boxGizmo.BoxSizeSpace.UseGlobalSpace();
				boxGizmo.BoxCenterSpace.UseLocalSpaceOf(base.Slot);
				boxGizmo.BoxSize.Target = BoxSize;
				boxGizmo.SetColor(colorX.Yellow);
				_debugVisual.Target = slot;
			}
		}
		else if (_debugVisual.Target != null)
		{
			_debugVisual.Target.Destroy();
		}
	}

	protected override void OnActivated()
	{
		base.OnActivated();
		if (ProbeType.Value == ReflectionProbeType.OnChanges)
		{
			MarkChangeDirty();
		}
	}

	public void BuildInspectorUI(UIBuilder ui)
	{
		WorkerInspector.BuildInspectorUI(this, ui);
		ReflectionProbeMetadata reflectionProbeMetadata = ui.Root.AttachComponent<ReflectionProbeMetadata>();
		reflectionProbeMetadata.Probe.Target = this;
		ui.Text("Inspector.ReflectionProbe.OnChangesRenderCount".AsLocaleKey(("count", reflectionProbeMetadata.OnChangesRenderCount)));
		ui.Button("Inspector.ReflectionProbe.Bake".AsLocaleKey(), OnBake);
	}

	[SyncMethod(typeof(Delegate), null)]
	private void OnBake(IButton button, ButtonEventData eventData)
	{
		// The button is disabled and relabeled during the bake; both completion paths check
		// IsDestroyed first because the button can be destroyed while the bake is awaited.
		button.Enabled = false;
		button.LabelTextField.DriveLocalized("Inspector.ReflectionProbe.Baking");
		StartTask(async delegate
		{
			try
			{
				await BakeAsync();
				if (!button.IsDestroyed)
				{
					button.Enabled = true;
					button.LabelTextField.DriveLocalized("Inspector.ReflectionProbe.Bake");
				}
			}
			catch (Exception ex)
			{
				UniLog.Error("Exception when baking Reflection Probe:\n" + ex, true);
				// Returns to the world context before the button is touched again.
				await default(ToWorld);
				if (!button.IsDestroyed)
				{
					button.Enabled = true;
					button.LabelText = "<color=#f00>ERROR! Check log.";
				}
			}
		});
	}
	
		[SyncMethod(typeof(Action), new string[] {})]
		public void Bake ()
		{
			StartTask<Uri>(BakeAsync);
		}
	

	/// <summary>
	/// Counts finished change renders, notifies listeners, and with resetProbe marks the component
	/// change-dirty again.
	/// </summary>
	public void NotifyOnChangesRenderFinished(bool resetProbe)
	{
		ChangesRenderCount++;
		this.OnChangesRenderFinished?.Invoke(this);
		if (resetProbe)
		{
			MarkChangeDirty();
		}
	}

	/// <summary>
	/// Returns null when there is no renderer, when a bake is already running, or on a logged
	/// failure; otherwise returns the local database Uri of the saved cubemap.
	/// </summary>
	public async Task<Uri> BakeAsync()
	{
		if (!base.Engine.RenderSystem.HasRenderer)
		{
			return null;
		}
		if (_isBaking)
		{
			return null;
		}
		float4x4? origTRS = null;
		Slot origParent = null;
		bool? origActive = null;
		// An inactive slot is moved under the world root and activated so it can render; the
		// finally block restores its parent, TRS and active state.
		if (!base.Slot.IsActive)
		{
			origTRS = base.Slot.TRS;
			origParent = base.Slot.Parent;
			origActive = base.Slot.ActiveSelf;
			base.Slot.SetParent(base.World.RootSlot);
			base.Slot.ActiveSelf = true;
		}
		_isBaking = true;
		try
		{
			List<Slot> list = new List<Slot>();
			BuildExcludeList(base.World.RootSlot, list);
			// ConfigureAwait(false) can resume off the world context, so the code switches
			// explicitly to the background to save and back to the world before assigning
			// BakedCubemap.
			BitmapCube bitmapCube = await RenderToTexture(list, handleLifetime: true).ConfigureAwait(continueOnCapturedContext: false);
			using (bitmapCube.Buffer)
			{
				await default(ToBackground);
				Uri uri = await base.Engine.LocalDB.SaveAssetAsync(bitmapCube);
				await default(ToWorld);
				BakedCubemap.Target = base.World.AssetsSlot.AddSlot(Name + " - Bake").AttachCubemap(uri, true, false);
				return uri;
			}
		}
		catch (Exception ex)
		{
			UniLog.Error("Exception when baking reflection probe:\n" + ex, false);
		}
		finally
		{
			// Clears the guard first, then returns to the world context because the slot changes
			// below must run there.
			_isBaking = false;
			await default(ToWorld);
			if (origParent != null)
			{
				base.Slot.SetParent(origParent);
				base.Slot.TRS = origTRS.Value;
				base.Slot.ActiveSelf = origActive.Value;
			}
		}
		return null;
	}

	private Task<BitmapCube> RenderToTexture(List<Slot> excludeList, bool handleLifetime = false)
	{
		return Manager.ScheduleRender(this, excludeList, handleLifetime);
	}

	/// <summary>
	/// A whole subtree is excluded at the first slot that is non-persistent, tagged Developer, has
	/// an ActiveUserRoot, or holds a developer interface or gizmo. A slot with a ReflectionProbe
	/// stays, but each of its direct children is excluded and the walk stops there; for example,
	/// probe slot P with children A and B adds A and B but not P.
	/// </summary>
	private void BuildExcludeList(Slot root, List<Slot> list)
	{
		if (!root.PersistentSelf || root.Tag == "Developer" || root.ActiveUserRoot != null || root.GetComponent<IDeveloperInterface>() != null || root.GetComponent<IComponentGizmo>() != null)
		{
			list.Add(root);
			return;
		}
		if (root.GetComponent<ReflectionProbe>() != null)
		{
			foreach (Slot child in root.Children)
			{
				list.Add(child);
			}
			return;
		}
		foreach (Slot childSlot in root.Children)
		{
			BuildExcludeList(childSlot, list);
		}
	}

	/// <summary>
	/// Keeps only Baked probes; without includeInactive a probe must be enabled on an active slot,
	/// and a null or whitespace tag matches any slot tag.
	/// </summary>
	public static List<ReflectionProbe> GetBakedReflectionProbes(Slot root, bool includeInactive = false, string tag = null)
	{
		return root.GetComponentsInChildren((ReflectionProbe p) => p.ProbeType.Value == ReflectionProbeType.Baked && (includeInactive || (p.Enabled && p.Slot.IsActive)) && (string.IsNullOrWhiteSpace(tag) || p.Slot.Tag == tag));
	}

	/// <summary>
	/// Bakes one probe at a time in list order, waiting delayBeforeBake seconds before each bake;
	/// destroyed probes are skipped with neither callback run, and the index passed to the
	/// callbacks is the list position.
	/// </summary>
	public static async Task BakeReflectionProbes(List<ReflectionProbe> probes, float delayBeforeBake, Func<int, ReflectionProbe, Task> beforeBake = null, Func<int, ReflectionProbe, Task> onBaked = null)
	{
		for (int i = 0; i < probes.Count; i++)
		{
			ReflectionProbe probe = probes[i];
			if (probe.IsDestroyed)
			{
				continue;
			}
			if (beforeBake != null)
			{
				await beforeBake(i, probe);
			}
			await Task.Delay(TimeSpan.FromSeconds(delayBeforeBake));
			await probe.BakeAsync();
			if (onBaked != null)
			{
				await onBaked(i, probe);
			}
		}
	}

	protected override void RegisterAddedOrRemoved()
	{
		Manager.RenderableAddedOrRemoved(this);
	}

	protected override void RegisterChanged()
	{
		Manager.RegisterChangedState(this);
	}
}
