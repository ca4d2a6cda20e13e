/*
 * Binds a data feed indicator to UI fields. After the base binding, Set passes the Value field to
 * the indicator's SetupValue and writes the indicator's Format string into the Format field,
 * skipping either one when it is unassigned. GetSyncMember exposes both at indices 17 and 18.
 */
using System;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	public class FeedIndicatorInterface<T> : FeedItemInterface
	{
		public SyncRef<IField<T>> Value;

		public SyncRef<IField<string>> Format;

		public override void Set(IDataFeedView view, DataFeedItem item)
		{
			base.Set(view, item);
			// Items of other types get only the base binding.
			if (item is DataFeedIndicator<T> dataFeedIndicator)
			{
				if (Value.Target != null)
				{
					dataFeedIndicator.SetupValue(Value.Target);
				}
				if (Format.Target != null)
				{
					// Format is written here as a plain value, unlike Value, which is handed over
					// to the item itself.
					Format.Target.Value = dataFeedIndicator.Format;
				}
			}
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			Value = new SyncRef<IField<T>>();
			Format = new SyncRef<IField<string>>();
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
				18 => Format, 
				_ => throw new ArgumentOutOfRangeException(), 
			};
		}

		public static FeedIndicatorInterface<T> __New()
		{
			return new FeedIndicatorInterface<T>();
		}
	}
}
