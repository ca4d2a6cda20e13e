using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// This component synchronizes value field from one worker to another. It takes in any engine primitive type for the value and drive at the same time.
/// 
/// This component also does automatic applying of prototype flags and link state to the drive.
/// </summary>
[Category(new string[] { "Relations", "Transform/Drivers" })]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class ValueDriver<T> : Component
{
	/// <summary>
	/// Value which will be the source for the value drive
	/// </summary>
	public readonly SyncRef<IValue<T>> ValueSource;

	/// <summary>
	/// Target to drive with a value.
	/// </summary>
	public readonly FieldDrive<T> DriveTarget;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	// Copies the value every update, not only on change, so the target follows sources that change
	// without firing change events.
	protected override void OnCommonUpdate()
	{
		if (DriveTarget.IsLinkValid)
		{
			if (ValueSource.Target != null)
			{
				DriveTarget.Target.Value = ValueSource.Target.Value;
			}
			else
			{
				// A missing source drives the default value instead of leaving the last value.
				DriveTarget.Target.Value = default(T);
			}
		}
	}
}
