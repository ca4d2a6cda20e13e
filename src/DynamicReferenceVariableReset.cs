/*
 * Reset component for reference variables: it offers ResetTarget's current target as the reset
 * value for the named variable. The flags ResetOnLoad, ResetOnDuplicate and ResetOnPaste come from
 * the base class and take sync indices 4 to 6, ahead of ResetTarget at 7.
 */
using System;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category(new string[] { "Data/Dynamic" })]
public class DynamicReferenceVariableReset<T> : DynamicVariableResetBase<T> where T : class, IWorldElement
{
	public SyncRef<T> ResetTarget;

	protected override T ResetVariableValue => ResetTarget.Target;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ResetTarget = new SyncRef<T>();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => VariableName, 
			4 => ResetOnLoad, 
			5 => ResetOnDuplicate, 
			6 => ResetOnPaste, 
			7 => ResetTarget, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DynamicReferenceVariableReset<T> __New()
	{
		return new DynamicReferenceVariableReset<T>();
	}
}
