/*
 * Stores licensing flags for its slot: whether credit is required, the credit text, and whether
 * export is allowed. It only holds these values and acts on none of them.
 */
using System;

namespace FenrefenEngine;

[Category(new string[] { "Metadata" })]
public class License : Component
{
	public Sync<bool> RequireCredit;

	public Sync<string> CreditString;

	public Sync<bool> CanExport;

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		RequireCredit = new Sync<bool>();
		CreditString = new Sync<string>();
		CanExport = new Sync<bool>();
	}

	// Indices 3–5 are this class's fields after the three base fields; any other index throws
	// ArgumentOutOfRangeException.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => RequireCredit, 
			4 => CreditString, 
			5 => CanExport, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public new static License __New()
	{
		return new License();
	}
}
