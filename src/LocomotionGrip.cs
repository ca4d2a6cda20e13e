/*
 * Marks a slot as grippable by locomotion modules whenever the component is enabled and its slot
 * is active. Grip begin, stay and end notifications are forwarded unchanged to the matching
 * events. With no subscribers, these notifications do nothing.
 */
using Renderite.Shared;

namespace FenrefenEngine;

[Category(["Locomotion/Interaction"])]
public class LocomotionGrip : Component, ILocomotionGrippable
{
	public event GripEvent LocalGripBegin;

	public event GripEvent LocalGripStay;

	public event GripEvent LocalGripEnd;

	public bool CanGrip(ILocomotionModule module)
	{
		return Enabled && Slot.IsActive;
	}

	public void OnGripBegin(ILocomotionModule module, BodyNode grippingBodyNode)
	{
		this.LocalGripBegin?.Invoke(module, grippingBodyNode);
	}

	public void OnGripStay(ILocomotionModule module, BodyNode grippingBodyNode)
	{
		this.LocalGripStay?.Invoke(module, grippingBodyNode);
	}

	public void OnGripEnd(ILocomotionModule module, BodyNode grippingBodyNode)
	{
		this.LocalGripEnd?.Invoke(module, grippingBodyNode);
	}
}
