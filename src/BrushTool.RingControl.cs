using Elements.Core;

namespace FenrefenEngine;

public abstract partial class BrushTool
{
	/// <summary>
	/// A ring around the root's forward axis, offset along it, that turns like a knob when grabbed:
	/// the joint is the ring's grabbable, held in place and free to turn.
	/// </summary>
	public static KnobControl SpawnRingControl(Slot root, float offset, out Slider joint)
	{
		Slot slot = root.AddSlot("Ring Control");
		slot.LocalPosition = float3.Forward * offset;
		KnobControl knob = slot.AttachComponent<KnobControl>();
		FresnelMaterial material = slot.AttachComponent<FresnelMaterial>();
		Slot ring = slot.AddSlot("Ring");
		Slot visual = ring.AddSlot("Visual");
		// The torus lies around its Y axis; turned, it lies around the forward axis.
		visual.LocalRotation = floatQ.FromToRotation(float3.Up, float3.Forward);
		TorusMesh torus = visual.AttachMesh<TorusMesh>(material, collider: true);
		torus.MajorRadius.Value = 0.03f;
		torus.MinorRadius.Value = 0.005f;
		joint = ring.AttachComponent<Slider>();
		joint.Range.Value = float3.Zero;
		joint.Rotatable.Value = true;
		knob.SetJoint(joint);
		return knob;
	}

	/// <summary>
	/// A ring control at the tip, hidden while a stroke is drawn.
	/// </summary>
	protected KnobControl SpawnRingControl()
	{
		KnobControl knob = SpawnRingControl(Slot, 0f, out _);
		knob.Slot.LocalPosition = LocalTip;
		HideOnStroke(knob.Slot);
		return knob;
	}
}
