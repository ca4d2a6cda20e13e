/*
 * Makes a physical radio button: a flat-shaded icosphere with a sphere collider that belongs to a
 * LegacyRadioGroup, which tracks which option is selected. Group membership comes from SetGroup or
 * from the synced _group reference changing, and Register keeps the group's registration in step
 * with it. Each update fades the sphere as the group's choice position moves inside it, animates a
 * face extrusion when the selection changes, and drives mesh, material and collider radius from
 * the fields. A touch on an enabled, unselected radio selects it through the group.
 */
using System;
using Elements.Core;

namespace FenrefenEngine;

[OldTypeHash(-631254033700667151L)]
[Category(new string[] { "UI/Physical" })]
public class LegacyRadio : LegacyUIElement, IRadio, ILegacyUIElement, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable, ITouchable
{
	[DefaultValue(true)]
	public Sync<bool> IsEnabled_Field;

	[DefaultValue(0.05f)]
	public Sync<float> Radius_Field;

	public Sync<colorX> Color_Field;

	public RawOutput<bool> Selected;

	protected FieldDrive<float> _colliderRadius;

	protected DriveRef<IcoSphereMesh> _icosphere;

	protected DriveRef<PBS_RimMetallic> _material;

	private float _expand;

	private bool _lastIsSelected;

	private bool _expandActive;

	protected RelayRef<LegacyRadioGroup> _group;

	protected Sync<int> _orderNumber;

	private LegacyRadioGroup _lastGroup;

	public IRadioGroup Group => _group.Target;

	public int Index => _group.Target?.IndexOfOption(this) ?? (-1);

	public bool IsSelected
	{
		get
		{
			// Compares by reference against the group's selection, so a radio with no group is
			// never selected.
			return Group?.Selected == this;
		}
		set
		{
			// Throws even when clearing, so callers must check Group before setting either value.
			if (Group == null)
			{
				throw new Exception("The radio doesn't belong to a radio group and cannot be selected");
			}
			if (value)
			{
				Group.Selected = this;
			}
			else if (IsSelected)
			{
				// Clears only when this radio holds the selection, so setting false on another
				// option leaves the current choice alone.
				Group.Selected = null;
			}
		}
	}

	public bool IsEnabled
	{
		get
		{
			if (IsEnabled_Field.Value)
			{
				// Needs both this radio's flag and the group's, and a radio without a group counts
				// as disabled.
				return Group?.IsEnabled ?? false;
			}
			return false;
		}
		set
		{
			IsEnabled_Field.Value = value;
		}
	}

	public float Radius
	{
		get
		{
			return Radius_Field.Value;
		}
		set
		{
			Radius_Field.Value = value;
		}
	}

	public colorX OverrideColor
	{
		get
		{
			return Color_Field.Value;
		}
		set
		{
			Color_Field.Value = value;
		}
	}

	// Uses only the x axis of global scale: scale 2 with Radius 0.05 gives 0.1.
	public float GlobalRadius => base.Slot.GlobalScale.x * Radius;

	internal int OrderNumber
	{
		get
		{
			return _orderNumber.Value;
		}
		set
		{
			_orderNumber.Value = value;
		}
	}

	internal void SetGroup(LegacyRadioGroup group)
	{
		_group.Target = group;
		Register();
	}

	private void Register()
	{
		// Acts only when the target differs from the last registered group, so repeated calls do
		// nothing; the old group is unregistered before the new one is registered and recorded.
		if (_lastGroup != _group.Target)
		{
			_lastGroup?.Unregister(this);
			_group.Target?.Register(this);
			_lastGroup = _group.Target;
		}
	}

	protected override void OnAttach()
	{
		AttachedModel<IcoSphereMesh, PBS_RimMetallic> attachedModel = SlotMeshes.AttachMesh<IcoSphereMesh, PBS_RimMetallic>(base.Slot);
		_icosphere.Target = attachedModel.mesh;
		_material.Target = attachedModel.material;
		SphereCollider sphereCollider = base.Slot.AttachComponent<SphereCollider>();
		_colliderRadius.Target = sphereCollider.Radius;
	}

	protected override void OnChanges()
	{
		// Catches group changes made through the synced reference rather than SetGroup.
		Register();
	}

	protected override void OnCommonUpdate()
	{
		float fade = 0f;
		if (Group != null)
		{
			float3 choiceGlobalPosition = _group.Target.ChoiceGlobalPosition;
			float globalRadius = GlobalRadius;
			float3 globalPosition = base.Slot.GlobalPosition;
			// Marker inside the sphere fades it: with a global radius of 0.05 and the marker 0.04
			// away, surfaceDistance is -0.01, fade is 0.8 and alpha keeps 0.2. At the surface or the centre
			// fade is 0.
			float surfaceDistance = choiceGlobalPosition.Distance(in globalPosition) - globalRadius;
			if (surfaceDistance > 0f)
			{
				surfaceDistance /= 2f;
			}
			if (surfaceDistance < 0f)
			{
				fade = 1f - -surfaceDistance / globalRadius;
			}
		}
		// A change in selection starts the expansion pulse.
		if (_lastIsSelected != IsSelected)
		{
			_lastIsSelected = IsSelected;
			_expandActive = true;
		}
		// Once selected and the group's selection animation passes 0.8, the pulse stops and the
		// extrusion falls back.
		if (_lastIsSelected && _group.Target.SelectedAnimLerp > 0.8f)
		{
			_expandActive = false;
		}
		if (_expandActive)
		{
			// Grows at 4 per second toward selection and 6 toward deselection; outside a pulse it
			// shrinks at 4 or 2.
			_expand = _expand.Progress01(Time.Delta * (_lastIsSelected ? 4 : 6));
			if (_expand.Approximately(1))
			{
				_expandActive = false;
			}
		}
		else
		{
			_expand = _expand.Progress01(-Time.Delta * (_lastIsSelected ? 4 : 2));
		}
		IcoSphereMesh target = _icosphere.Target;
		PBS_RimMetallic material = _material.Target;
		target.FlatShading.Value = true;
		target.Subdivisions.Value = 2;
		target.Radius.Value = Radius;
		target.FlatFaceScale.Value = 1.2f;
		// Extrusion reaches half the radius at full expansion: Radius 0.05 gives 0.025.
		target.FlatFaceExtrude.Value = MathX.SmoothStep(_expand) * 0.5f * Radius;
		Style.UpdateMaterial(material, base.Slot, OverrideColor, IsEnabled, flat: false);
		// Runs after UpdateMaterial so the fade multiplies the alpha that the style has just set.
		material.AlbedoColor.Value = new colorX(material.AlbedoColor.Value.rgb, material.AlbedoColor.Value.a * (1f - fade));
		_colliderRadius.Target.Value = Radius;
		Selected.Value = _lastIsSelected;
	}

	protected override void OnDestroy()
	{
		// Clearing _lastGroup lets a later Register call register with a group again.
		_lastGroup?.Unregister(this);
		_lastGroup = null;
	}

	public bool AcceptsExistingTouch => false;

	public bool CanTouchOutOfSight => false;

	public bool CanTouchInteract(TouchSource touchSource)
	{
		return true;
	}

	public void OnTouch(in TouchEventInfo touchInfo)
	{
		if (!AcceptTouch(touchInfo))
		{
			return;
		}
		// Only the start of a touch selects, and the haptic pulse fires only when the selection
		// actually changes.
		if (touchInfo.touch == EventState.Begin && IsEnabled && !IsSelected)
		{
			IsSelected = true;
			HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
		}
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		IsEnabled_Field = new Sync<bool>();
		Radius_Field = new Sync<float>();
		Color_Field = new Sync<colorX>();
		Selected = new RawOutput<bool>();
		_colliderRadius = new FieldDrive<float>();
		_icosphere = new DriveRef<IcoSphereMesh>();
		_material = new DriveRef<PBS_RimMetallic>();
		_group = new RelayRef<LegacyRadioGroup>();
		_orderNumber = new Sync<int>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// Indices 0 to 5 are base members; 6 to 14 follow the order of InitializeSyncMembers.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => Style_Field, 
			4 => AcceptPhysicalTouch, 
			5 => AcceptRemoteTouch, 
			6 => IsEnabled_Field, 
			7 => Radius_Field, 
			8 => Color_Field, 
			9 => Selected, 
			10 => _colliderRadius, 
			11 => _icosphere, 
			12 => _material, 
			13 => _group, 
			14 => _orderNumber, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static LegacyRadio __New()
	{
		return new LegacyRadio();
	}
}
