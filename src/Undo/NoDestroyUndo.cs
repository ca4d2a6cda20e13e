/*
 * A tag component with no sync members of its own; GetSyncMember exposes the three inherited ones
 * at indices 0 to 2 and throws for any other index.
 */
#pragma warning disable CS8669

using System;

namespace FenrefenEngine.Undo;

[Category("Transform/Tagging")]
public class NoDestroyUndo : Component, INoDestroyUndo
{
	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
	}

	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static NoDestroyUndo __New()
	{
		return new NoDestroyUndo();
	}
}
