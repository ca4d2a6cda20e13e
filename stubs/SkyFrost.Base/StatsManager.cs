// Stand-in for the cloud client library (SkyFrost.Base): statistics the service keeps. The
// stand-in has no supporters and no funding figures; what it can count, it counts from the
// in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum CreditType
{
	Basic,
	Prominent,
	Sponsor,
	Spoken
}

/// <summary>
/// A user named in the credits.
/// </summary>
public class CreditUser
{
	public string UserId { get; set; }

	public string Username { get; set; }

	public string IconURL { get; set; }
}

public class TierFundingStats
{
	public decimal TotalAmountUSD { get; set; }

	public decimal AverageAmountUSD { get; set; }

	public int TotalUniqueSupporters { get; set; }
}

public class FundingStats
{
	public TierFundingStats AllTiers { get; set; }
}

public class ServiceFundingStats
{
	public FundingStats Current { get; set; }

	public FundingStats Historical { get; set; }
}

public class GlobalFundingStats
{
	public DateTime LastUpdated { get; set; }

	public ServiceFundingStats Aggregate { get; set; }

	public ServiceFundingStats Patreon { get; set; }

	public ServiceFundingStats Stripe { get; set; }
}

public class StatsManager
{
	/// <summary>
	/// Users carry a credit with a tag "credit:" followed by the credit type.
	/// </summary>
	public const string CREDIT_TAG_PREFIX = "credit:";

	private readonly Dictionary<string, DateTime> _onlineInstances = new Dictionary<string, DateTime>();

	public SkyFrostInterface Cloud { get; }

	/// <summary>
	/// Messages users submitted for the exit screen.
	/// </summary>
	public ExitMessage[] ExitMessages { get; set; } = Array.Empty<ExitMessage>();

	public StatsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	/// <summary>
	/// Records that the machine is running now.
	/// </summary>
	public Task NotifyOnlineInstance(string machineId)
	{
		lock (_onlineInstances)
		{
			_onlineInstances[machineId] = DateTime.UtcNow;
		}
		return Task.CompletedTask;
	}

	/// <summary>
	/// The users credited with the given type, by their tags. This client grants no credits.
	/// </summary>
	public Task<List<CreditUser>> GetUserCreditsCached(CreditType type)
	{
		string tag = CREDIT_TAG_PREFIX + type.ToString().ToLowerInvariant();
		lock (Cloud.Store.Lock)
		{
			return Task.FromResult(Cloud.Store.Accounts.Values.Where((CloudAccount a) => a.User.Tags != null && a.User.Tags.Contains(tag)).Select((CloudAccount a) => new CreditUser
			{
				UserId = a.User.Id,
				Username = a.User.Username,
				IconURL = a.User.Profile?.IconUrl
			}).ToList());
		}
	}

	/// <summary>
	/// The funding figures; null, as only the payment services have them.
	/// </summary>
	public Task<GlobalFundingStats> GetFundingStats() => Task.FromResult<GlobalFundingStats>(null);
}
