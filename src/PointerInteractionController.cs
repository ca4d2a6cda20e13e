/*
 * Turns screen pointers into remote touches on world objects, and in userspace sets up a cursor
 * overlay and pointer material. Before each input update, outside userspace and only while under
 * the local user with the screen active, it reads the shared passthrough pointer list. It keeps
 * the first two pointers as primary and secondary, and hands the rest to UpdatePointer. Pointers
 * no longer supplied have their RelayTouchSource ended and pooled. Each RelayTouchSource calls
 * back into this controller for its tip, touch type and target, and GetTouchable finds the target
 * by raycasting along the pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

[DefaultUpdateOrder(-1000000)]
[Category(new string[] { "Users/Controllers" })]
public partial class PointerInteractionController : UserRootComponent, IInputUpdateReceiver
{
	public readonly struct PassthroughPointer
	{
		public readonly Pointer pointer;

		public readonly float2 axisMovement;

		public PassthroughPointer(Pointer pointer, float2 axisMovement)
		{
			this.pointer = pointer;
			this.axisMovement = axisMovement;
		}
	}

	// Per-touch-source cache: GetTouchable writes the resolved point and direction, and the tip
	// getters read them back.
	private class PointerData
	{
		public Pointer pointer;

		public float3 point;

		public float3 direction;
	}

	// Static, so the list is shared by every controller instance rather than held per user.
	private static List<PassthroughPointer> _passthroughPointers = new List<PassthroughPointer>();

	public static IEnumerable<PassthroughPointer> PassthroughPointers => _passthroughPointers;

	private PassthroughPointer _primary;

	public PassthroughPointer PrimaryPointer => _primary;

	private PassthroughPointer _secondary;

	public PassthroughPointer SecondaryPointer => _secondary;

	private Dictionary<Pointer, RelayTouchSource> _activeTouchSources = new Dictionary<Pointer, RelayTouchSource>();

	// Entries are added when a source is first created and never removed, so pooled sources keep
	// their data object for reuse.
	private Dictionary<RelayTouchSource, PointerData> _pointerData = new Dictionary<RelayTouchSource, PointerData>();

	private Stack<RelayTouchSource> _freeTouchSources = new Stack<RelayTouchSource>();

	private Slot _cursorRoot;

	private List<Slot> _pointerVisuals;

	private List<Pointer> _usedPointers;

	private UnlitMaterial _pointerMaterial;

	private InteractionCursor PointerCursor;

	private IInteractionCursorFactory CursorFactory;

	protected override void OnAwake()
	{
		base.OnAwake();
		// Registering is what makes BeforeInputUpdate run each frame.
		World.Input.RegisterInputEventReceiver(this);
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		// Outside userspace CursorFactory stays null, which is why OnDispose checks it before
		// unsubscribing.
		if (!this.World.IsUserspace())
		{
			return;
		}
		_cursorRoot = Slot.AddSlot("Cursors");
		_cursorRoot.AttachComponent<OverlayLayer>();
		CursorFactory = new DefaultInteractionCursorFactory(Cloud);
		CursorFactory.SettingsChanged += OnCursorSettingsChanged;
		CursorFactory.RegisterSettingsListener();
		_pointerVisuals = new List<Slot>();
		_usedPointers = new List<Pointer>();
		UpdatePointerCursor();
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		if (CursorFactory != null)
		{
			CursorFactory.SettingsChanged -= OnCursorSettingsChanged;
			CursorFactory.Dispose();
		}
	}

	private void OnCursorSettingsChanged(CursorSettings setting)
	{
		// The rebuild is deferred through RunSynchronously instead of touching components inside
		// the event handler.
		RunSynchronously(UpdatePointerCursor);
	}

	private void UpdatePointerCursor()
	{
		// Tint is 75% of the way from purple to white, with alpha set to 0.9.
		PointerCursor = CursorFactory.Pointer(MathX.Lerp(colorX.Purple, colorX.White, 0.75f).SetA(0.9f));
		// The material is created once; later calls only swap its texture and tint.
		if (_pointerMaterial == null)
		{
			_pointerMaterial = Slot.AttachComponent<UnlitMaterial>();
			_pointerMaterial.BlendMode.Value = BlendMode.Alpha;
			_pointerMaterial.RenderQueue.Value = 6000;
		}
		_pointerMaterial.Texture.Target = SlotAssets.AttachTexture(Slot, PointerCursor.icon);
		_pointerMaterial.TintColor.Value = PointerCursor.tint;
	}

	// Resets a slot to default once its pointer has left the passthrough list, freeing the slot
	// for a new pointer.
	private void TryClearPointer(ref PassthroughPointer pointerData)
	{
		Pointer pointer = pointerData.pointer;
		if (pointer != null && !PassthroughPointers.Any((PassthroughPointer p) => p.pointer == pointer))
		{
			pointerData = default(PassthroughPointer);
		}
	}

	private void ProcessPassthroughPointers()
	{
		// Starts by treating every pointer that has a touch source as undriven; pointers handled
		// in the loop are removed, and the leftovers get their sources returned.
		HashSet<Pointer> undrivenPointers = Pool.BorrowHashSet<Pointer>();
		foreach (KeyValuePair<Pointer, RelayTouchSource> activeTouchSource in _activeTouchSources)
		{
			undrivenPointers.Add(activeTouchSource.Key);
		}
		TryClearPointer(ref _primary);
		TryClearPointer(ref _secondary);
		foreach (PassthroughPointer passthroughPointer in PassthroughPointers)
		{
			// Example: with both slots empty and pointers A, B, C listed, A becomes primary, B
			// secondary, and only C reaches UpdatePointer and keeps its touch source.
			if (_primary.pointer == null || _primary.pointer == passthroughPointer.pointer)
			{
				_primary = passthroughPointer;
				continue;
			}
			if (_secondary.pointer == null || _secondary.pointer == passthroughPointer.pointer)
			{
				_secondary = passthroughPointer;
				continue;
			}
			UpdatePointer(passthroughPointer.pointer, passthroughPointer.axisMovement);
			undrivenPointers.Remove(passthroughPointer.pointer);
		}
		foreach (Pointer undrivenPointer in undrivenPointers)
		{
			// The indexer is safe to use here because the set was built from this dictionary's
			// keys.
			ReturnTouchSource(_activeTouchSources[undrivenPointer]);
			_activeTouchSources.Remove(undrivenPointer);
		}
		Pool.Return(ref undrivenPointers);
	}

	// Reuses a pooled source when one is free; only new sources are attached and wired to the
	// getter callbacks.
	private RelayTouchSource AllocateTouchSource()
	{
		if (_freeTouchSources.Count > 0)
		{
			return _freeTouchSources.Pop();
		}
		RelayTouchSource component = Slot.AttachComponent<RelayTouchSource>();
		component.OutOfSightAngle.Value = float.PositiveInfinity;
		component.TipPositionGetter.Target = GetTipPosition;
		component.TipDirectionGetter.Target = GetTipDirection;
		component.TouchTypeGetter.Target = GetTouchType;
		component.TouchableGetter.Target = GetTouchable;
		_pointerData.Add(component, new PointerData());
		return component;
	}

	private void ReturnTouchSource(RelayTouchSource source)
	{
		source.SafeTouchSource = true;
		source.EndTouch();
		_freeTouchSources.Push(source);
	}

	[SyncMethod(typeof(Delegate), null)]
	private float3 GetTipPosition(RelayTouchSource source)
	{
		// Returns the value stored by the latest GetTouchable call for this source.
		return _pointerData[source].point;
	}

	[SyncMethod(typeof(Delegate), null)]
	private float3 GetTipDirection(RelayTouchSource source)
	{
		return _pointerData[source].direction;
	}

	[SyncMethod(typeof(Delegate), null)]
	private TouchType GetTouchType(RelayTouchSource source)
	{
		return TouchType.Remote;
	}

	[SyncMethod(typeof(Delegate), null)]
	private ITouchable GetTouchable(RelayTouchSource source, out float3 point, out float3 direction, out float3 directPoint, out bool touch)
	{
		// Throws if the source was not created by AllocateTouchSource, since only those have
		// entries.
		PointerData pointerData = _pointerData[source];
		List<RaycastHit> rayHits = Pool.BorrowList<RaycastHit>();
		List<RaycastPortalHit> portalHits = Pool.BorrowList<RaycastPortalHit>();
		if (World == Userspace.UserspaceWorld)
		{
			// A 20-unit forward ray starts 10 units behind the overlay point. At depth 0 it only
			// accepts colliders under an OverlayLayer, and it drops hits whose slot has a modifier
			// rejecting them.
			float2 overlayPoint = ComputeOverlayPoint(pointerData.pointer);
			Physics.PortalRaycastAll(new float3(in overlayPoint, -10f), in float3.Forward, 20f, rayHits, portalHits, (ICollider c, int d) => d > 0 || c.Slot.GetComponentInParents<OverlayLayer>() != null, (RaycastHit hit, int depth) => hit.Collider.Slot.GetComponent((ILaserInteractionModifier m) => !m.IsInteractionHit(in hit.Point, -hit.Normal)) == null, 10, true, true);
		}
		else
		{
			// In other worlds the ray follows the pointer with no length limit.
			PointerToRay(pointerData.pointer, out var origin, out var rayDirection);
			Physics.PortalRaycastAll(in origin, in rayDirection, float.MaxValue, rayHits, portalHits);
		}
		ITouchable touchable = null;
		point = float3.Zero;
		direction = float3.Zero;
		directPoint = float3.Zero;
		touch = false;
		// Hits are scanned in order, and each hit's parent touchables are walked. The first
		// candidate that is not a laser modifier, or that accepts the hit, wins and ends both
		// loops.
		foreach (RaycastHit item in rayHits)
		{
			foreach (ITouchable candidate in item.Collider.Slot.GetComponentsInParents<ITouchable>())
			{
				ILaserInteractionModifier laserInteractionModifier = candidate as ILaserInteractionModifier;
				if (laserInteractionModifier == null || laserInteractionModifier.IsInteractionHit(in item.Point, -item.Normal))
				{
					touchable = candidate;
					point = item.Point;
					direction = float3.Forward;
					directPoint = point;
					// Through portals, directPoint is the first portal entry hit and direction is
					// the exit direction of the last portal.
					if (portalHits.Count > 0)
					{
						directPoint = portalHits[0].hit.Point;
						direction = portalHits[portalHits.Count - 1].exitDirection;
					}
					// Touch follows whether the pointer's primary press is held.
					touch = pointerData.pointer.PrimaryPress.Held;
					break;
				}
			}
			if (touchable != null)
			{
				break;
			}
		}
		// Stored for the tip getters; when nothing is hit these are zero vectors.
		pointerData.point = directPoint;
		pointerData.direction = direction;
		Pool.Return(ref rayHits);
		Pool.Return(ref portalHits);
		return touchable;
	}

	public void BeforeInputUpdate()
	{
		if (World == Userspace.UserspaceWorld)
		{
			ProcessUserspacePointers();
		}
		else if (IsUnderLocalUser && InputInterface.ScreenActive)
		{
			ProcessPassthroughPointers();
		}
	}

	public void AfterInputUpdate()
	{
	}
}
