/*
 * Lists haptic positions on the body plus Controller and Tag, with NONE as the zero value.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public enum HapticPositionType
{
	NONE,
	Head,
	Torso,
	Arm,
	Leg,
	Controller,
	Tag
}
