// Stand-in for the cloud client library (SkyFrost.Base): world visits, logged to the in-memory
// store; a visit to a stored world record counts towards its visits.
using System;
using System.Net;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public class Visit
{
	public string URL { get; set; }

	public string UserId { get; set; }

	public int RecordVersion { get; set; }

	public DateTime Start { get; set; }

	public DateTime End { get; set; }

	/// <summary>
	/// Seconds the world had focus.
	/// </summary>
	public long Duration { get; set; }
}

public class VisitsManager
{
	public SkyFrostInterface Cloud { get; }

	public VisitsManager(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public Task<CloudResult> LogVisit(Visit visit)
	{
		if (visit?.URL == null || !Uri.TryCreate(visit.URL, UriKind.Absolute, out Uri url) || !Cloud.Records.ExtractRecordID(url, out string ownerId, out string recordId))
		{
			return Task.FromResult(CloudResult.Fail(HttpStatusCode.BadRequest, "Visit has no world record URL"));
		}
		lock (Cloud.Store.Lock)
		{
			Cloud.Store.Visits.Add(visit);
			if (Cloud.Store.Records.TryGetValue(new RecordId(ownerId, recordId), out Record record))
			{
				record.Visits++;
			}
		}
		return Task.FromResult(CloudResult.OK());
	}
}
