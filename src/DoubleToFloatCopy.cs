/*
 * Drives a float field from a double source by a narrowing cast. With WriteBack on, writes to the
 * float field are widened and stored back into the source as well.
 */
namespace FenrefenEngine;

[Category(new string[] { "Transform/Drivers" })]
public class DoubleToFloatCopy : Component
{
	public readonly RelayRef<IField<double>> Source;

	public readonly FieldDrive<float> Target;

	public readonly Sync<bool> WriteBack;

	protected override void OnAwake()
	{
		Target.SetupValueSetHook(delegate(IField<float> field, float value)
		{
			if (WriteBack.Value && Source.Target != null)
			{
				if (Source.Target is ConflictingSyncElement conflictingSyncElement && conflictingSyncElement.DirectAccessOnly)
				{
					return;
				}
				Source.Target.Value = value;
				Target.Target.Value = value;
			}
		});
	}

	protected override void OnChanges()
	{
		if (Target.IsLinkValid && Source.Target != null)
		{
			// The cast drops precision: a double such as 1.0000000001 becomes exactly 1f.
			Target.Target.Value = (float)Source.Target.Value;
		}
	}
}
