using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows a radius as a sphere at the target slot and lets it be dragged: each handle sits on the
/// sphere (at its fraction of the radius along the gizmo's right axis) and moving it sets the
/// radius (measured in RadiusSpace) from its distance to the center.
/// </summary>
[Category(new string[] { "Hidden" })]
public class SphereGizmo : Component
{
	public readonly SyncRef<Slot> TargetSlot;

	public readonly RootSpace RadiusSpace;

	public readonly RelayRef<IField<float>> TargetRadius;

	protected readonly SyncRef<OverlayFresnelMaterial> _material;

	protected readonly SyncRef<Slot> _visual;

	protected readonly FieldDrive<float3> _visualScale;

	protected readonly SyncList<FieldDrive<float3>> _handles;

	protected readonly SyncFieldList<float> _handleRatios;

	/// <summary>
	/// The radius in world units (0 without a target radius).
	/// </summary>
	public float GlobalRadius => RadiusSpace.Space.LocalScaleToGlobal(TargetRadius.Target?.Value ?? 0f);

	protected override void OnAwake()
	{
		base.OnAwake();
		_handles.ElementsAdded += (SyncElementList<FieldDrive<float3>> list, int start, int count) =>
		{
			for (int i = 0; i < count; i++)
			{
				list[start + i].SetupValueSetHook(HandleMoved);
			}
		};
	}

	protected override void OnAttach()
	{
		base.OnAttach();
		_material.Target = Slot.AttachComponent<OverlayFresnelMaterial>();
		GizmoHelper.SetupMaterial(_material.Target, colorX.White);
		Slot visual = Slot.AddSlot("Sphere");
		visual.AttachSphere(1f, _material.Target);
		_visual.Target = visual;
		_visualScale.Target = visual.Scale_Field;
		AddHandle(1f);
	}

	public void SetColor(colorX color)
	{
		GizmoHelper.SetupMaterial(_material.Target, color);
	}

	/// <summary>
	/// Adds a grabbable handle at the fraction of the radius.
	/// </summary>
	public void AddHandle(float ratio)
	{
		Slot handle = Slot.AddSlot("Handle");
		handle.AttachSphere(0.01f, _material.Target, collider: true);
		handle.AttachComponent<Grabbable>();
		_handleRatios.Add(ratio);
		_handles.Add().Target = handle.Position_Field;
	}

	private void HandleMoved(IField<float3> field, float3 position)
	{
		int index = _handles.FindIndex((FieldDrive<float3> h) => h.Target == field);
		IField<float> radius = TargetRadius.Target;
		if (index < 0 || radius == null)
		{
			return;
		}
		// Measured in the world, since a grabbed handle is held under the hand.
		Slot handle = field.FindNearestParent<Slot>();
		float3 point = handle?.Parent?.LocalPointToGlobal(in position) ?? position;
		float ratio = MathX.Max(_handleRatios[index], 1E-06f);
		radius.Value = RadiusSpace.Space.GlobalScaleToLocal(MathX.Distance(in point, Slot.GlobalPosition)) / ratio;
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (TargetSlot.Target != null)
		{
			Slot.GlobalPosition = TargetSlot.Target.GlobalPosition;
		}
		float localRadius = Slot.GlobalScaleToLocal(GlobalRadius);
		if (_visualScale.IsLinkValid)
		{
			_visualScale.Target.Value = float3.One * localRadius;
		}
		for (int i = 0; i < _handles.Count; i++)
		{
			if (_handles[i].IsLinkValid)
			{
				_handles[i].Target.Value = float3.Right * (localRadius * _handleRatios[i]);
			}
		}
	}
}
