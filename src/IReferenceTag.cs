/*
 * Holds a settable object reference along with the Type of that reference.
 */
using System;

namespace FenrefenEngine;

public interface IReferenceTag
{
	object Reference { get; set; }

	Type ReferenceType { get; }
}
