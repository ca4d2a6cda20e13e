/*
 * Binds a data feed slider. The base Set handles value, formatting and clamp bounds. This class
 * then either supplies the ReferenceValue field to the slider or, when the slider has no reference
 * value, destroys the slot under ReferenceValueCleanupRoot. GetSyncMember appends both at 21 and
 * 22.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	[Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
	public class FeedSliderInterface<T> : FeedClampedValueFieldInterface<T>
	{
		public SyncRef<IField<T>> ReferenceValue;

		public SyncRef<Slot> ReferenceValueCleanupRoot;

		public override void Set(IDataFeedView view, DataFeedItem item)
		{
			base.Set(view, item);
			if (item is DataFeedSlider<T> dataFeedSlider)
			{
				// If the slider has a reference value but no ReferenceValue field is bound,
				// nothing happens and the cleanup root is kept.
				if (dataFeedSlider.HasReferenceValue)
				{
					if (ReferenceValue.Target != null)
					{
						// The null-conditional call skips sliders whose SetupReferenceValue is
						// null.
						dataFeedSlider.SetupReferenceValue?.Invoke(ReferenceValue.Target);
					}
				}
				else
				{
					// The slot is destroyed only when one is referenced.
					ReferenceValueCleanupRoot.Target?.Destroy();
				}
			}
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			ReferenceValue = new SyncRef<IField<T>>();
			ReferenceValueCleanupRoot = new SyncRef<Slot>();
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
				17 => Value, 
				18 => Formatting, 
				19 => Min, 
				20 => Max, 
				21 => ReferenceValue, 
				22 => ReferenceValueCleanupRoot, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static FeedSliderInterface<T> __New()
		{
			return new FeedSliderInterface<T>();
		}
	}
}
