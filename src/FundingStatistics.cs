/*
 * Publishes cloud funding statistics as outputs: once started, a background loop fetches global
 * figures and copies the overall, Patreon and Stripe numbers into nested sync objects, refreshing
 * every six hours until the component is removed.
 */
using System;
using System.Threading.Tasks;
using SkyFrost.Base;

namespace FenrefenEngine
{
	[Category(new string[] { "Cloud/Indicators" })]
	public class FundingStatistics : Component
	{
		public class ServiceStats : SyncObject
		{
			public readonly FundingStats Current;

			public readonly FundingStats Historical;

			public void Assign(ServiceFundingStats stats)
			{
				Current.Assign(stats.Current);
				Historical.Assign(stats.Historical);
			}
		}

		public class FundingStats : SyncObject
		{
			public readonly RawOutput<decimal> TotalAmountUSD;

			public readonly RawOutput<decimal> AverageAmountUSD;

			public readonly RawOutput<int> TotalUniqueSupporters;

			/// <summary>
			/// Only the all-tiers totals are copied, so per-tier figures are not exposed here.
			/// </summary>
			public void Assign(SkyFrost.Base.FundingStats numbers)
			{
				TotalAmountUSD.Value = numbers.AllTiers.TotalAmountUSD;
				AverageAmountUSD.Value = numbers.AllTiers.AverageAmountUSD;
				TotalUniqueSupporters.Value = numbers.AllTiers.TotalUniqueSupporters;
			}
		}

		public readonly Sync<DateTime> Timestamp;

		public readonly ServiceStats Aggregate;

		public readonly ServiceStats Patreon;

		public readonly ServiceStats Stripe;

		protected override void OnStart()
		{
			StartTask(UpdateStats);
		}

		private async Task UpdateStats()
		{
			// Removal is checked once per pass, so a component removed mid-wait still completes
			// that wait before the loop ends.
			while (!base.IsRemoved)
			{
				GlobalFundingStats globalFundingStats = await Cloud.Stats.GetFundingStats();
				// A null response leaves the previous values and timestamp in place until the next
				// pass.
				if (globalFundingStats != null)
				{
					Timestamp.Value = globalFundingStats.LastUpdated;
					Aggregate.Assign(globalFundingStats.Aggregate);
					Patreon.Assign(globalFundingStats.Patreon);
					Stripe.Assign(globalFundingStats.Stripe);
				}
				await Task.Delay(TimeSpan.FromHours(6.0));
			}
		}
	}
}
