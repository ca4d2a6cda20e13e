/*
 * Component that, when attached, adds a FixedRectFitterLayout to its own slot and points User at
 * the local user. It also carries a synced reference to a template slot and a synced delegate that
 * takes a display and an item root slot. GetSyncMember exposes its fields by fixed index.
 */
using System;
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine;

[Category(new string[] { "Input/Desktop" })]
public class DesktopDisplayLayout : Component
{
	public delegate void DisplayItemHandler(Display display, Slot itemRoot);

	public readonly UserRef User;

	public readonly SyncRef<Slot> DisplayTemplate;

	public readonly SyncDelegate<DisplayItemHandler> ItemGenerated;

	private Slot _displayTemplate;

	protected override void OnAttach()
	{
		base.OnAttach();
		// The fitter is added on attach, so every newly attached instance gets one on its slot.
		Slot.AttachComponent<UIX.FixedRectFitterLayout>();
		User.Target = LocalUser;
	}

	protected override void OnDispose()
	{
		_displayTemplate = null;
		base.OnDispose();
	}

	public DesktopDisplayLayout()
	{
		User = new UserRef();
		DisplayTemplate = new SyncRef<Slot>();
		ItemGenerated = new SyncDelegate<DisplayItemHandler>();
	}

	// Indexes 0–2 are the base component fields and 3–5 are this class's fields in declaration
	// order. Any other index throws.
	public override ISyncMember GetSyncMember(int index)
	{
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => User, 
			4 => DisplayTemplate, 
			5 => ItemGenerated, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}

	public static DesktopDisplayLayout __New()
	{
		return new DesktopDisplayLayout();
	}
}
