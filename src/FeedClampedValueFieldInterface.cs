/*
 * Binds a clamped value item from a data feed to this UI interface. Set first runs the base
 * value-item binding. When the item is a clamped value field, Set then hands it whichever of the
 * Min and Max fields are assigned. InitializeSyncMembers creates those two references, and
 * GetSyncMember exposes them at indices 19 and 20, after the base members.
 */
using FenrefenEngine.UIX;
using System;

namespace FenrefenEngine
{
    [Category(new string[] { "Radiant UI/Data Feeds/Interfaces" })]
    public class FeedClampedValueFieldInterface<T> : FeedValueItemInterface<T>
    {
        public SyncRef<IField<T>> Min;
        public SyncRef<IField<T>> Max;

        public override void Set(IDataFeedView view, DataFeedItem item)
        {
            base.Set(view, item);
            // Any other item type gets only the base binding, and Min and Max are left untouched.
            if (item is DataFeedClampedValueField<T> dataFeedClampedValueField)
            {
                // Each bound is checked separately, so an interface with only Max assigned still
                // passes Max to the item.
                if (Min.Target != null)
                {
                    dataFeedClampedValueField.SetupMin(Min.Target);
                }
                if (Max.Target != null)
                {
                    dataFeedClampedValueField.SetupMax(Max.Target);
                }
            }
        }

        protected override void InitializeSyncMembers()
        {
            base.InitializeSyncMembers();
            Min = new SyncRef<IField<T>>();
            Max = new SyncRef<IField<T>>();
        }

        public override ISyncMember GetSyncMember(int index)
        {
            // Keep these indices in this order, since they extend the base list; index 21 or any
            // negative index throws.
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
                _ => throw new ArgumentOutOfRangeException(),
            };
        }

        public static FeedClampedValueFieldInterface<T> __New()
        {
            return new FeedClampedValueFieldInterface<T>();
        }
    }
}
