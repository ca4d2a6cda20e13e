using SkyFrost.Base;
using System;
using System.Collections.Generic;

#nullable disable

namespace FenrefenEngine;

/// <summary>
/// Binds one merged world entry, with its grouped sessions and worlds, to linked display fields.
/// </summary>
public class MergedWorldDataItemInterface : FeedItemInterface
{
  public SyncRef<IField<bool>> IsMerged;
  public SyncRef<IField<int>> SessionCount;
  public SyncRef<IField<int>> WorldCount;
  public SyncRef<IField<string>> MainName;
  public SyncRef<IField<Uri>> MainThumbnail;
  public SyncRef<IField<string>> WorldOrSessionId;
  public SyncRef<IField<int>> TotalAggregateActiveUsers;
  public SyncRef<IField<int>> TotalAggregateContacts;
  public FeedSubTemplate<DataFeedEntity<SkyFrost.Base.SessionInfo>, SessionInfoItemInterface> Sessions;
  public FeedSubTemplate<DataFeedEntity<World>, WorldItemInterface> Worlds;

  public override void Set(IDataFeedView view, DataFeedItem item)
  {
    base.Set(view, item);
    // Items of any other type get only the base fields set, and the merged fields keep whatever
    // they were bound to before.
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
    // Passing the same view lets the nested session and world entries fill in against the view
    // that is showing this entry.
    this.Sessions.Set((IList<DataFeedEntity<SkyFrost.Base.SessionInfo>>) feedItem.Sessions, view);
    this.Worlds.Set((IList<DataFeedEntity<World>>) feedItem.Worlds, view);
  }

  /// <summary>
  /// The base members are created first, and each field here gets a fresh instance, so none of them
  /// is null by the time Set runs.
  /// </summary>
  protected override void InitializeSyncMembers()
  {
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

  /// <summary>
  /// Indices 0 to 16 return the base members and this class's own members follow from 17 in field
  /// order, so a new field needs its own case here and must keep that order.
  /// </summary>
  public override ISyncMember GetSyncMember(int index)
  {
    switch (index)
    {
      case 0: return (ISyncMember) this.persistent;
      case 1: return (ISyncMember) this.updateOrder;
      case 2: return (ISyncMember) this.EnabledField;
      case 3: return (ISyncMember) this.HasData;
      case 4: return (ISyncMember) this.ItemName;
      case 5: return (ISyncMember) this.ItemKey;
      case 6: return (ISyncMember) this.ItemDescription;
      case 7: return (ISyncMember) this.HasDescription;
      case 8: return (ISyncMember) this.DescriptionCleanup;
      case 9: return (ISyncMember) this.ItemIcon;
      case 10: return (ISyncMember) this.HasIcon;
      case 11: return (ISyncMember) this.IconCleanup;
      case 12: return (ISyncMember) this.View;
      case 13: return (ISyncMember) this.ParentContainer;
      case 14: return (ISyncMember) this.ChildContainer;
      case 15: return (ISyncMember) this.NestedItems;
      case 16: return (ISyncMember) this.EnabledState;
      case 17: return (ISyncMember) this.IsMerged;
      case 18: return (ISyncMember) this.SessionCount;
      case 19: return (ISyncMember) this.WorldCount;
      case 20: return (ISyncMember) this.MainName;
      case 21: return (ISyncMember) this.MainThumbnail;
      case 22: return (ISyncMember) this.WorldOrSessionId;
      case 23: return (ISyncMember) this.TotalAggregateActiveUsers;
      case 24: return (ISyncMember) this.TotalAggregateContacts;
      case 25: return (ISyncMember) this.Sessions;
      case 26: return (ISyncMember) this.Worlds;
      default: throw new ArgumentOutOfRangeException();
    }
  }

  public static MergedWorldDataItemInterface __New() => new MergedWorldDataItemInterface();
}
