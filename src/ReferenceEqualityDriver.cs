/*
 * Drives a boolean to whether the reference reached through TargetReference currently points at
 * the same element as Reference, optionally inverted.
 */
namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ReferenceEqualityDriver<T> : Component where T : class, IWorldElement
{
	public readonly RelayRef<SyncRef<T>> TargetReference;

	public readonly SyncRef<T> Reference;

	public readonly FieldDrive<bool> Target;

	public readonly Sync<bool> Invert;

	protected override void OnChanges()
	{
		if (!Target.IsLinkValid)
		{
			return;
		}
		// An unset relay reads as null, so if Reference is also empty the two compare equal and
		// the result is true before Invert is applied.
		T currentTarget = default(T);
		if (TargetReference.Target != null)
		{
			currentTarget = TargetReference.Target.Target;
		}
		bool value = currentTarget == Reference.Target;
		Target.Target.Value = (Invert.Value ? (!value) : value);
	}
}
