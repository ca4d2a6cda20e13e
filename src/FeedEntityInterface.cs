/*
 * Connects a data feed entity item to a nested reference: Set writes the item's entity into the
 * reference held by Reference, and GetSyncMember exposes Reference at index 17, after the base
 * members.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	public class FeedEntityInterface<E> : FeedItemInterface where E : class, IWorldElement
	{
		public SyncRef<SyncRef<E>> Reference;

		public override void Set(IDataFeedView view, DataFeedItem item)
		{
			base.Set(view, item);
			// An item of another type yields null here, so the inner reference is cleared instead
			// of keeping a previous entity.
			DataFeedEntity<E> dataFeedEntity = item as DataFeedEntity<E>;
			// Nothing is written when no inner reference is bound.
			if (Reference.Target != null)
			{
				Reference.Target.Target = dataFeedEntity?.Entity;
			}
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Reference = new SyncRef<SyncRef<E>>();
		}

		public override ISyncMember GetSyncMember(int index)
		{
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
				17 => Reference, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static FeedEntityInterface<E> __New()
		{
			return new FeedEntityInterface<E>();
		}
	}
}
