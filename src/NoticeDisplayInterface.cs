/*
 * Points at the heading, icon, text and color fields of a spawned notice display. Set fills them
 * with the supplied heading, body text, icon URI and optional color.
 */
using System;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public class NoticeDisplayInterface : EntityInterface
{
	protected override string ItemTag => RecordTags.NoticeDisplay;

	public readonly SyncRef<IField<string>> Heading;

	public readonly SyncRef<IField<Uri>> Icon;

	public readonly SyncRef<IField<string>> Text;

	public readonly SyncRef<IField<color>> Color;

	public void Set(LocaleString heading, LocaleString text, Uri icon, color? color)
	{
		SyncFieldHelper.TrySetTarget(Heading, heading);
		SyncFieldHelper.TrySetTarget(Text, text);
		SyncFieldHelper.TrySetTarget(Icon, icon);
		// A null color writes nothing, so the display keeps whatever color its field already
		// holds.
		if (color.HasValue)
		{
			SyncFieldHelper.TrySetTarget(Color, color.Value);
		}
	}

	public override ISyncMember GetSyncMember(int index)
	{
		// The index order (Heading, Icon, Text, Color) does not follow the order in which Set
		// writes them.
		return index switch
		{
			0 => persistent, 
			1 => updateOrder, 
			2 => EnabledField, 
			3 => ItemName, 
			4 => SpawningUser, 
			5 => SpawningUserID, 
			6 => IsInstance, 
			7 => Heading, 
			8 => Icon, 
			9 => Text, 
			10 => Color, 
			_ => throw new ArgumentOutOfRangeException(), 
		};
	}
}
