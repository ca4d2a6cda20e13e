// Stand-in for the cloud client library (SkyFrost.Base): the signed-in user's storage use,
// counted from the assets of the records the user owns in the in-memory store.
using System.Collections.Generic;
using System.Linq;

namespace SkyFrost.Base;

public class StorageManager
{
	/// <summary>
	/// Storage each user has: 1 GiB.
	/// </summary>
	public const long UserQuotaBytes = 1L << 30;

	public SkyFrostInterface Cloud { get; }

	public StorageManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Bytes of the distinct assets the user's records refer to.
	/// </summary>
	public long? CurrentStorageUsed
	{
		get
		{
			string user = Cloud.CurrentUserID;
			if (user == null)
			{
				return null;
			}
			lock (Cloud.Store.Lock)
			{
				Dictionary<string, long> assets = new Dictionary<string, long>();
				foreach (Record record in Cloud.Store.Records.Values.Where((Record r) => r.OwnerId == user && !r.IsDeleted && r.AssetManifest != null))
				{
					foreach (DBAsset asset in record.AssetManifest)
					{
						assets[asset.Hash] = asset.Bytes;
					}
				}
				return assets.Values.Sum();
			}
		}
	}

	/// <summary>
	/// What is left of the quota; null while signed out.
	/// </summary>
	public long? CurrentStorageFree => UserQuotaBytes - CurrentStorageUsed;
}
