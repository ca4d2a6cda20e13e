/*
 * Points a driven reference at one of two targets chosen by a boolean: on every change, if the
 * drive is linked, TrueTarget or FalseTarget is written into it according to State.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class BooleanReferenceDriver<T> : Component where T : class, IWorldElement
{
	public readonly Sync<bool> State;

	public readonly RefDrive<T> TargetReference;

	public readonly SyncRef<T> FalseTarget;

	public readonly SyncRef<T> TrueTarget;

	protected override void OnChanges()
	{
		base.OnChanges();
		if (TargetReference.IsLinkValid)
		{
			TargetReference.Target.Target = State.Value ? TrueTarget.Target : FalseTarget.Target;
		}
	}
}
