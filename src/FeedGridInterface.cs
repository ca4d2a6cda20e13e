/*
 * A group interface variant that adds no sync members of its own: it keeps the group's Set
 * behaviour and exposes the same seventeen members at indices 0 through 16.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
	public class FeedGridInterface : FeedGroupInterface
	{
		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// Index 17 or above throws, because no members follow EnabledState in this type.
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

		public static FeedGridInterface __New()
		{
			return new FeedGridInterface();
		}
	}
}
