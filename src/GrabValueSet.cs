using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Writes GrabbedValue into the target field each time a grabbable on this slot is grabbed: a
/// facet shown scaled down in its container gets its own scale back once it is picked up.
/// </summary>
[Category("Transform/Interaction")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class GrabValueSet<T> : Component, IGrabEventReceiver
{
	public readonly SyncRef<IField<T>> Target;

	public readonly Sync<T> GrabbedValue;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	public void OnGrabbed(IGrabbable grabbable)
	{
		IField<T> target = Target.Target;
		if (target != null)
		{
			target.Value = GrabbedValue.Value;
		}
	}

	public void OnReleased(IGrabbable grabbable)
	{
	}
}
