/*
 * Copies the reference held by the SyncRef that Source points to into a driven reference. With
 * WriteBack on, an assignment to the target is written into both that SyncRef and the driven
 * reference.
 */
using System.Runtime.CompilerServices;
using FenrefenEngine;

namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class ReferenceCopy<T> : Component where T : class, IWorldElement
{
	public readonly RelayRef<SyncRef<T>> Source;

	public readonly RefDrive<T> Target;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		Target.SetupReferenceHook(delegate(SyncRef<T> reference, T target)
		{
			// The property pattern matches only when DirectAccessOnly is true, so such sources are
			// never written back.
			if (WriteBack.Value && Source.Target != null && !(Source.Target is ConflictingSyncElement { DirectAccessOnly: not false }))
			{
				Source.Target.Target = target;
				Target.Target.Target = target;
			}
		});
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			Target.Target.Value = Source.Target.Value;
		}
	}
}
