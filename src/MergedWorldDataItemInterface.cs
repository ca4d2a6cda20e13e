/*
 * Binds a merged world-and-session feed item onto a UI item interface. Set first runs the base
 * binding, and then, only for a MergedWorldDataFeedItem, points each SyncRef at the matching field
 * of the item's Data and passes the nested session and world lists to two sub-templates along with
 * the view. InitializeSyncMembers creates the sync members, and GetSyncMember exposes them by
 * position, with the inherited members first and this class's members after them in declaration
 * order.
 */
using SkyFrost.Base;
using System;
using System.Collections.Generic;

#nullable disable

namespace FenrefenEngine;

public class MergedWorldDataItemInterface : FeedItemInterface
{
  /// <summary>
  /// Each SyncRef refers to a field owned elsewhere, and Set retargets it to the matching field of
  /// the feed item's Data.
  /// </summary>
  public SyncRef<IField<bool>> IsMerged;
  public SyncRef<IField<int>> SessionCount;
  public SyncRef<IField<int>> WorldCount;
  public SyncRef<IField<string>> MainName;
  public SyncRef<IField<Uri>> MainThumbnail;
  public SyncRef<IField<string>> WorldOrSessionId;
  public SyncRef<IField<int>> TotalAggregateActiveUsers;
  public SyncRef<IField<int>> TotalAggregateContacts;
  /// <summary>
  /// These sub-templates receive the item's nested session and world lists in Set, together with
  /// the same view.
  /// </summary>
  public FeedSubTemplate<DataFeedEntity<SkyFrost.Base.SessionInfo>, SessionInfoItemInterface> Sessions;
  public FeedSubTemplate<DataFeedEntity<World>, WorldItemInterface> Worlds;

  public override void Set(IDataFeedView view, DataFeedItem item)
  {
    base.Set(view, item);
    // Any other item type keeps only what base.Set bound, and the references below are left as
    // they were.
    if (!(item is MergedWorldDataFeedItem feedItem))
      return;
    this.IsMerged.TrySetTarget(feedItem.Data.IsMerged);
    this.SessionCount.TrySetTarget(feedItem.Data.SessionCount);
    this.WorldCount.TrySetTarget(feedItem.Data.WorldCount);
    this.MainName.TrySetTarget(feedItem.Data.MainName);
    this.MainThumbnail.TrySetTarget(feedItem.Data.MainThumbnail);
    this.WorldOrSessionId.TrySetTarget(feedItem.Data.WorldOrSessionId);
    this.TotalAggregateActiveUsers.TrySetTarget(feedItem.Data.TotalAggregateActiveUsers);
    this.TotalAggregateContacts.TrySetTarget(feedItem.Data.TotalAggregateContacts);
    this.Sessions.Set((IList<DataFeedEntity<SkyFrost.Base.SessionInfo>>) feedItem.Sessions, view);
    this.Worlds.Set((IList<DataFeedEntity<World>>) feedItem.Worlds, view);
  }

  protected override void InitializeSyncMembers()
  {
    // The base members are created first, which matches their lower indices in GetSyncMember.
    base.InitializeSyncMembers();
    this.IsMerged = new SyncRef<IField<bool>>();
    this.SessionCount = new SyncRef<IField<int>>();
    this.WorldCount = new SyncRef<IField<int>>();
    this.MainName = new SyncRef<IField<string>>();
    this.MainThumbnail = new SyncRef<IField<Uri>>();
    this.WorldOrSessionId = new SyncRef<IField<string>>();
    this.TotalAggregateActiveUsers = new SyncRef<IField<int>>();
    this.TotalAggregateContacts = new SyncRef<IField<int>>();
    this.Sessions = new FeedSubTemplate<DataFeedEntity<SkyFrost.Base.SessionInfo>, SessionInfoItemInterface>();
    this.Worlds = new FeedSubTemplate<DataFeedEntity<World>, WorldItemInterface>();
  }

  public override ISyncMember GetSyncMember(int index)
  {
    // Indices 0 to 16 return inherited members and 17 to 26 return this class's members, so a new
    // member needs a case at its matching position. Any other index, such as 27 or -1, throws.
    switch (index)
    {
      case 0: return this.persistent;
      case 1: return this.updateOrder;
      case 2: return this.EnabledField;
      case 3: return this.HasData;
      case 4: return this.ItemName;
      case 5: return this.ItemKey;
      case 6: return this.ItemDescription;
      case 7: return this.HasDescription;
      case 8: return this.DescriptionCleanup;
      case 9: return this.ItemIcon;
      case 10: return this.HasIcon;
      case 11: return this.IconCleanup;
      case 12: return this.View;
      case 13: return this.ParentContainer;
      case 14: return this.ChildContainer;
      case 15: return this.NestedItems;
      case 16: return this.EnabledState;
      case 17: return this.IsMerged;
      case 18: return this.SessionCount;
      case 19: return this.WorldCount;
      case 20: return this.MainName;
      case 21: return this.MainThumbnail;
      case 22: return this.WorldOrSessionId;
      case 23: return this.TotalAggregateActiveUsers;
      case 24: return this.TotalAggregateContacts;
      case 25: return this.Sessions;
      case 26: return this.Worlds;
      default: throw new ArgumentOutOfRangeException();
    }
  }

  public static MergedWorldDataItemInterface __New() => new MergedWorldDataItemInterface();
}
