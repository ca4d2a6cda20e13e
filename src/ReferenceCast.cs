/*
 * Drives a reference with Source cast to O, or null when the cast fails. With WriteBack on, an
 * assignment to the driven reference is sent back into Source when it is null or an I.
 */
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ReferenceCast<I, O> : Component where I : class, IWorldElement where O : class, IWorldElement
{
	public readonly SyncRef<I> Source;

	public readonly RefDrive<O> Target;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		base.OnAwake();
		Target.SetupReferenceHook(delegate(SyncRef<O> reference, O target)
		{
			if (WriteBack.Value && Source.Target != null && !(Source.Target is ConflictingSyncElement conflictingElement && conflictingElement.DirectAccessOnly))
			{
				if (target == null)
				{
					Source.Target = null;
					Target.Target.Target = null;
				}
				else if (target is I castTarget)
				{
					Source.Target = castTarget;
					Target.Target.Target = target;
				}
			}
		});
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		if (Target.IsLinkValid)
		{
			Target.Target.Target = Source.Target as O;
		}
	}
}
