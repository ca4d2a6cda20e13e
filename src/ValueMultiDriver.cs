using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// This component drives one value to multiple targets.
/// 
/// This component also does automatic applying of prototype flags and link state to the drives.
/// </summary>
[Category(new string[] { "Relations", "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueMultiDriver<T> : Component
{
	/// <summary>
	/// Value which will drive all of the drives
	/// </summary>
	public readonly Sync<T> Value;

	/// <summary>
	/// The targets to drive.
	/// </summary>
	public readonly SyncList<FieldDrive<T>> Drives;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	// Runs only when Value or the list changes; every valid drive gets the same value and broken
	// links are skipped.
	protected override void OnChanges()
	{
		foreach (FieldDrive<T> item in Drives)
		{
			if (item.IsLinkValid)
			{
				item.Target.Value = Value;
			}
		}
	}
}
