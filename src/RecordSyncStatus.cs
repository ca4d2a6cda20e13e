/*
 * Mirrors the engine's record-sync queue into outputs and a localized, colour-tagged status line.
 * Each update in the userspace world copies queue counts, last failure and upload progress, and
 * rebuilds StatusMessage through SyncString only when one of those outputs or the core locale
 * changed. SyncString picks one state in priority order: records syncing, asset variants
 * uploading, a failure (out of space or generic), or fully synced.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	[Category(new string[] { "Cloud/Indicators" })]
	public class RecordSyncStatus : Component
	{
		public readonly RawOutput<int> RecordQueueCount;

		public readonly RawOutput<int> AssetVariantQueueCount;

		public readonly RawOutput<float> CurrentTaskProgress;

		public readonly RawOutput<string> LastError;

		public readonly RawOutput<string> StatusMessage;

		public readonly Sync<colorX> FullySyncedColor;

		public readonly Sync<colorX> ErrorColor;

		public readonly Sync<colorX> SyncingRecordsColor;

		public readonly Sync<colorX> UploadingAssetVariantsColor;

		private LocaleResource _lastLocale;

		public string SyncString
		{
			get
			{
				if (Engine.RecordManager.SyncingRecordsCount == 0)
				{
					if (Engine.RecordManager.UploadingVariantsCount > 0)
					{
						return LocaleHelper.GetLocalized(this, "Indicator.Sync.UploadingVariants", "<color=" + UploadingAssetVariantsColor.Value.ToHexString() + ">{0}", new Dictionary<string, object> { { "variant_count", Engine.RecordManager.UploadingVariantsCount } });
					}
					// Failure states are reached only when nothing is syncing or uploading, so a
					// stored failure reason stays hidden while work is in progress.
					if (Engine.RecordManager.LastFailReason != null)
					{
						long? currentStorageFree = Cloud.Storage.CurrentStorageFree;
						long outOfSpaceThreshold = 10485760L;
						// The threshold is 10 MiB (10 × 1024 × 1024 bytes); when free storage is
						// unknown, HasValue is false and the generic sync error is shown instead.
						if (currentStorageFree.GetValueOrDefault() < outOfSpaceThreshold && currentStorageFree.HasValue)
						{
							return LocaleHelper.GetLocalized(this, "Indicator.Sync.OutOfSpace", "<color=" + ErrorColor.Value.ToHexString() + "><b>{0}");
						}
						return LocaleHelper.GetLocalized(this, "Indicator.Sync.SyncError", "<color=" + ErrorColor.Value.ToHexString() + "><b>{0}");
					}
					return LocaleHelper.GetLocalized(this, "Indicator.Sync.AllSynced", "<color=" + FullySyncedColor.Value.ToHexString() + ">{0}");
				}
				// Progress is a fraction scaled to percent with one decimal, e.g. 0.4567 becomes
				// 45.7; with no current task it reads 0.0.
				string status = ((Engine.RecordManager.CurrentUploadTask?.Progress ?? 0f) * 100f).ToString("F1");
				return LocaleHelper.GetLocalized(this, "Indicator.Sync.SyncingItems", "<color=" + SyncingRecordsColor.Value.ToHexString() + ">{0}", new Dictionary<string, object>
				{
					{ "item_count", Engine.RecordManager.SyncingRecordsCount },
					{ "item_percent", status }
				});
			}
		}

		protected override void OnAwake()
		{
			// Default colours, turned into hex colour tags inside SyncString.
			FullySyncedColor.Value = colorX.FromHexCode("#6f6");
			ErrorColor.Value = colorX.FromHexCode("#f00");
			SyncingRecordsColor.Value = colorX.FromHexCode("#6ff");
			UploadingAssetVariantsColor.Value = colorX.FromHexCode("#0fd");
		}

		protected override void OnCommonUpdate()
		{
			// Outside the userspace world the outputs and message are left untouched.
			if (base.World != Userspace.UserspaceWorld)
			{
				return;
			}
			RecordQueueCount.Value = Engine.RecordManager.SyncingRecordsCount;
			AssetVariantQueueCount.Value = Engine.RecordManager.UploadingVariantsCount;
			LastError.Value = Engine.RecordManager.LastFailReason;
			CurrentTaskProgress.Value = Engine.RecordManager.CurrentUploadTask?.Progress ?? 0f;
			LocaleResource asset = LocaleHelper.GetCoreLocale(this)?.Asset;
			if (RecordQueueCount.WasChanged || AssetVariantQueueCount.WasChanged || LastError.WasChanged || CurrentTaskProgress.WasChanged || asset != _lastLocale)
			{
				_lastLocale = asset;
				// The change flags are reset by hand so the next frame's check reacts only to
				// later changes.
				RecordQueueCount.WasChanged = false;
				AssetVariantQueueCount.WasChanged = false;
				LastError.WasChanged = false;
				CurrentTaskProgress.WasChanged = false;
				StatusMessage.Value = SyncString;
			}
		}
	}
}
