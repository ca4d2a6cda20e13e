using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;
using FenrefenEngine.Undo;

namespace FenrefenEngine;

/// <summary>
/// Base of the tools that draw: pressing the primary action starts a stroke group (a new slot in
/// the world, undoable as one spawn) and a stroke in it at the tip; while held, the stroke's last
/// point follows the tip and a new point is added each time the tip has moved the minimum point
/// distance; releasing ends the stroke and its group. Brush event receivers on the tool hear each
/// step.
/// </summary>
[Category(new string[] { "Tools/Brushes" })]
public abstract partial class BrushTool : Tool
{
	public readonly SyncRef<IAssetProvider<Material>> CurrentMaterial;

	public readonly Sync<float> FixedMinimumPointDistance;

	/// <summary>
	/// The point being drawn, in world space.
	/// </summary>
	public readonly Sync<float3> Position;

	/// <summary>
	/// How hard the primary action is pressed (0..1; 1 without an analog trigger).
	/// </summary>
	public readonly Sync<float> Pressure;

	protected readonly SyncRefList<Slot> _hideOnStroke;

	private Slot _strokeGroup;

	private float3 _lastPointPosition;

	private bool _drawing;

	private float _primaryStrength = 1f;

	public virtual float MinimumPointDistance => FixedMinimumPointDistance.Value;

	public virtual floatQ LocalTipRotation => floatQ.Identity;

	public floatQ TipRotation => Slot.LocalRotationToGlobal(LocalTipRotation);

	public virtual bool CanChangeSize => true;

	public bool IsDrawing => _drawing;

	/// <summary>
	/// The preview isn't shown while drawing or while the tool isn't held.
	/// </summary>
	protected bool CullPreview => _drawing || !IsEquipped;

	public override bool UsesSecondary => false;

	protected override void OnAwake()
	{
		base.OnAwake();
		FixedMinimumPointDistance.Value = 0.005f;
		Pressure.Value = 1f;
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		CurrentMaterial.Target = Slot.AttachComponent<PBS_Metallic>();
	}

	protected abstract void ChangeSize(float delta);

	protected abstract Slot BeginStrokeGroup();

	protected abstract Slot BeginStroke();

	protected abstract void AddNewPoint();

	/// <summary>
	/// Moves the stroke's last point to the current Position; by default it stays where it was
	/// added.
	/// </summary>
	protected virtual void UpdatePoint()
	{
	}

	protected abstract void EndStroke();

	protected abstract void EndStrokeGroup();

	protected abstract void ParentStroke(Slot target);

	/// <summary>
	/// Whether the brush can draw with the material.
	/// </summary>
	protected virtual bool AcceptMaterial(IAssetProvider<Material> material) => true;

	/// <summary>
	/// Called after a new material was taken up.
	/// </summary>
	protected virtual void OnMaterialPicked()
	{
	}

	/// <summary>
	/// Takes up the material to draw with, when the brush accepts it.
	/// </summary>
	public bool PickMaterial(IAssetProvider<Material> material)
	{
		if (material == null || !AcceptMaterial(material))
		{
			return false;
		}
		CurrentMaterial.Target = material;
		OnMaterialPicked();
		return true;
	}

	/// <summary>
	/// Makes the current material the brush's own: a material kept elsewhere is copied onto the
	/// tool, so changing it changes nothing already drawn with it.
	/// </summary>
	protected void EnsureUnusedMaterial()
	{
		if (CurrentMaterial.Target is Component material && material.Slot != Slot)
		{
			CurrentMaterial.Target = (IAssetProvider<Material>)Slot.DuplicateComponent(material);
		}
	}

	/// <summary>
	/// The slot is shown except while a stroke is drawn (a preview, a size knob).
	/// </summary>
	protected void HideOnStroke(Slot slot)
	{
		if (slot != null && !_hideOnStroke.Contains(slot))
		{
			_hideOnStroke.Add(slot);
		}
	}

	/// <summary>
	/// A new slot in the local user's space, at the tip, to hold a group of strokes; spawning it
	/// is recorded for undo.
	/// </summary>
	protected Slot CreateStrokeGroupHolder(string name)
	{
		Slot holder = LocalUserSpace.AddSlot(name);
		holder.GlobalPosition = Tip;
		holder.GlobalRotation = Slot.GlobalRotation;
		holder.CreateSpawnUndoPoint();
		return holder;
	}

	/// <summary>
	/// A mesh of the type on the slot, rendered with the current material.
	/// </summary>
	protected M AttachStrokeMesh<M>(Slot slot) where M : ProceduralMesh, new()
	{
		return slot.AttachMesh<M>(CurrentMaterial.Target);
	}

	public override void Update(float primaryStrength, float2 secondaryAxis, Digital primary, Digital secondary)
	{
		base.Update(primaryStrength, secondaryAxis, primary, secondary);
		_primaryStrength = primaryStrength;
		if (CanChangeSize && secondaryAxis.y != 0f)
		{
			ChangeSize(secondaryAxis.y * Time.Delta);
		}
	}

	public override void OnPrimaryPress()
	{
		base.OnPrimaryPress();
		_strokeGroup = BeginStrokeGroup();
		Notify((IBrushEventReceiver r) => r.OnBeginStrokeGroup(this));
		SetHidden(true);
		_drawing = true;
		Position.Value = Tip;
		Pressure.Value = _primaryStrength;
		BeginStroke();
		Notify((IBrushEventReceiver r) => r.OnBeginStroke(this));
		NewPoint();
	}

	public override void OnPrimaryHold()
	{
		base.OnPrimaryHold();
		if (!_drawing)
		{
			return;
		}
		Position.Value = Tip;
		Pressure.Value = _primaryStrength;
		if (MathX.Distance(_lastPointPosition, Position.Value) >= MinimumPointDistance * Slot.GlobalScale.x)
		{
			NewPoint();
		}
		else
		{
			UpdatePoint();
			Notify((IBrushEventReceiver r) => r.OnUpdatePoint(this));
		}
	}

	public override void OnPrimaryRelease()
	{
		base.OnPrimaryRelease();
		FinishStroke();
	}

	public override void OnDequipped()
	{
		FinishStroke();
		base.OnDequipped();
	}

	private void NewPoint()
	{
		_lastPointPosition = Position.Value;
		AddNewPoint();
		Notify((IBrushEventReceiver r) => r.OnAddNewPoint(this));
		UpdatePoint();
		Notify((IBrushEventReceiver r) => r.OnUpdatePoint(this));
	}

	private void FinishStroke()
	{
		if (!_drawing)
		{
			return;
		}
		_drawing = false;
		EndStroke();
		Notify((IBrushEventReceiver r) => r.OnEndStroke(this));
		EndStrokeGroup();
		Notify((IBrushEventReceiver r) => r.OnEndStrokeGroup(this));
		_strokeGroup = null;
		SetHidden(false);
	}

	private void SetHidden(bool hidden)
	{
		foreach (Slot slot in _hideOnStroke)
		{
			if (slot != null)
			{
				slot.ActiveSelf = !hidden;
			}
		}
	}

	private void Notify(System.Action<IBrushEventReceiver> action)
	{
		Slot.ForeachComponent(action);
	}
}
