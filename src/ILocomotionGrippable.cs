/*
 * Object that a locomotion module can grip: CanGrip checks the module, and the begin, stay and end
 * callbacks name the gripping body node.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public interface ILocomotionGrippable
{
	bool CanGrip(ILocomotionModule module);

	void OnGripBegin(ILocomotionModule module, BodyNode grippingBodyNode);

	void OnGripStay(ILocomotionModule module, BodyNode grippingBodyNode);

	void OnGripEnd(ILocomotionModule module, BodyNode grippingBodyNode);
}
