/*
 * Binds a resettable data feed group. After the base group binding, Set calls the item's
 * ResetAction with the delegate held by this class's ResetAction reference. That reference is
 * created in InitializeSyncMembers and exposed at index 17.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
	public class FeedResettableGroupInterface : FeedGroupInterface
	{
        public SyncRef<SyncDelegate<Action>> ResetAction;

        public override void Set(IDataFeedView view, DataFeedItem item)
        {
            base.Set(view, item);
            // Both conditions must hold: a non-resettable item or an unassigned delegate reference
            // skips the call, and the base Set has already run in either case.
            if (item is DataFeedResettableGroup dataFeedResettableGroup && ResetAction.Target != null)
            {
                dataFeedResettableGroup.ResetAction(ResetAction.Target);
            }
        }

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			ResetAction = new SyncRef<SyncDelegate<Action>>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
			// Index 17 continues the group's list of 0 to 16; higher indices throw.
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
				17 => ResetAction, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static FeedResettableGroupInterface __New()
		{
			return new FeedResettableGroupInterface();
		}
	}
}
