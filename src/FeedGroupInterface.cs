/*
 * A data feed group interface with no extra fields: binding is left to the base Set, and
 * GetSyncMember lists only the inherited members at indices 0 through 16.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
	public class FeedGroupInterface : FeedItemInterface
	{
		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// Subclasses that add members continue numbering from 17, so this order must stay
			// fixed.
			return index switch
			{
				0 => persistent, 
				1 => updateOrder, 
				2 => EnabledField, 
				3 => HasData, 
				4 => ItemName, 
				5 => ItemKey, 
				6 => ItemDescription, 
				7 => HasDescription, 
				8 => DescriptionCleanup, 
				9 => ItemIcon, 
				10 => HasIcon, 
				11 => IconCleanup, 
				12 => View, 
				13 => ParentContainer, 
				14 => ChildContainer, 
				15 => NestedItems, 
				16 => EnabledState, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static FeedGroupInterface __New()
		{
			return new FeedGroupInterface();
		}
	}
}
