/*
 * Tracks how far every user in the world has loaded one asset and publishes counts of users per
 * load state. In OnChanges each user writes only their own entry in the synced ProgressInfo list,
 * then tallies all entries against the current user list. GetProgressForUser finds or creates an
 * entry and caches it for fast local lookups.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

[Category("Assets/Loading")]
[GenericTypes(GenericTypesAttribute.Group.Assets)]
public class UsersAssetLoadProgress<A> : Component where A : class, IAsset
{
	public class LoadProgress : SyncObject
	{
		public readonly UserRef User;

		[Range(0f, 1f, "0.00")]
		public readonly Sync<float?> DownloadProgress;

		public readonly Sync<AssetLoadState> LoadState;
	}

	public readonly AssetRef<A> Asset;

	[NonPersistent]
	public readonly SyncList<LoadProgress> ProgressInfo;

	public readonly RawOutput<int> TotalUsers;

	public readonly RawOutput<int> UsersNotLoaded;

	public readonly RawOutput<int> UsersLoading;

	public readonly RawOutput<int> UsersPartiallyLoaded;

	public readonly RawOutput<int> UsersFullyLoaded;

	public readonly RawOutput<int> UsersFailedToLoad;

	private LoadProgress _cachedProgress;

	protected override void OnAwake()
	{
		base.OnAwake();
		Asset.ListenToAssetUpdates = true;
	}

	protected override void OnChanges()
	{
		LoadProgress progressForUser = GetProgressForUser(base.LocalUser);
		A asset = Asset.Asset;
		IAsset asset2 = asset;
		// A missing asset is reported as Failed, and its download progress below becomes null.
		progressForUser.LoadState.Value = ((asset2 == null) ? AssetLoadState.Failed : asset2.LoadState);
		if (progressForUser.LoadState.Value == AssetLoadState.FullyLoaded)
		{
			progressForUser.DownloadProgress.Value = 1f;
		}
		else
		{
			progressForUser.DownloadProgress.Value = asset?.DownloadProgress;
			if (asset != null)
			{
				// While the asset is present but not fully loaded, OnChanges runs again every half
				// second to refresh the progress.
				RunInSeconds(0.5f, MarkChangeDirty);
			}
		}
		Dictionary<User, LoadProgress> dictionary = Pool.BorrowDictionary<User, LoadProgress>();
		foreach (LoadProgress item in ProgressInfo)
		{
			if (item.User.Target != null)
			{
				// If one user has several entries, the last one in the list wins.
				dictionary[item.User.Target] = item;
			}
		}
		int userCount = 0;
		int notLoadedCount = 0;
		int loadingCount = 0;
		int partiallyLoadedCount = 0;
		int fullyLoadedCount = 0;
		int failedCount = 0;
		foreach (User user in base.World.AllUsers)
		{
			userCount++;
			if (dictionary.TryGetValue(user, out var progress))
			{
				switch (progress.LoadState.Value)
				{
				case AssetLoadState.Created:
				case AssetLoadState.LoadStarted:
					loadingCount++;
					break;
				case AssetLoadState.PartiallyLoaded:
					partiallyLoadedCount++;
					break;
				case AssetLoadState.FullyLoaded:
					fullyLoadedCount++;
					break;
				case AssetLoadState.Failed:
					failedCount++;
					break;
				default:
					notLoadedCount++;
					break;
				}
			}
			else
			{
				// Users with no entry count as not loaded, and entries for users who left are
				// never counted; three users with one FullyLoaded, one LoadStarted and one without
				// an entry give Total 3, Fully 1, Loading 1, NotLoaded 1.
				notLoadedCount++;
			}
		}
		Pool.Return(ref dictionary);
		TotalUsers.Value = userCount;
		UsersNotLoaded.Value = notLoadedCount;
		UsersLoading.Value = loadingCount;
		UsersPartiallyLoaded.Value = partiallyLoadedCount;
		UsersFullyLoaded.Value = fullyLoadedCount;
		UsersFailedToLoad.Value = failedCount;
	}

	public LoadProgress GetProgressForUser(User user, bool addIfNotExists = true)
	{
		// For the local user, the last entry this method found or added is returned directly as
		// long as it is still in the list.
		if (user.IsLocalUser && _cachedProgress != null && !_cachedProgress.IsRemoved)
		{
			return _cachedProgress;
		}
		foreach (LoadProgress item in ProgressInfo)
		{
			if (item.User.Target == user)
			{
				_cachedProgress = item;
				return item;
			}
		}
		if (addIfNotExists)
		{
			_cachedProgress = ProgressInfo.Add();
			_cachedProgress.User.Target = user;
			return _cachedProgress;
		}
		return null;
	}
}
