using System;

namespace FenrefenEngine;

/// <summary>
/// Only one instance of the component may sit on a slot; attaching another returns the one there.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class SingleInstancePerSlotAttribute : Attribute
{
}
