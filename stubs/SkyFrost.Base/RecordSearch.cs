// Stand-in for the cloud client library (SkyFrost.Base): searching records. The search runs over
// the records of the in-memory store that the signed-in user can read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SkyFrost.Base;

public enum SearchSortParameter
{
	CreationDate,
	LastUpdateDate,
	FirstPublishTime,
	TotalVisits,
	Name,
	Random
}

public enum SearchSortDirection
{
	Ascending,
	Descending
}

public class SearchParameters
{
	public string RecordType { get; set; }

	/// <summary>
	/// Search the signed-in user's own records (public or not) instead of public ones.
	/// </summary>
	public bool Private { get; set; }

	/// <summary>
	/// Only records listed in this group.
	/// </summary>
	public string SubmittedTo { get; set; }

	public bool OnlyFeatured { get; set; }

	/// <summary>
	/// Only records whose owner has this id or name.
	/// </summary>
	public string ByOwner { get; set; }

	public OwnerType OwnerType { get; set; } = OwnerType.INVALID;

	public DateTime? MinDate { get; set; }

	public DateTime? MaxDate { get; set; }

	public List<string> RequiredTags { get; set; } = new List<string>();

	public List<string> OptionalTags { get; set; } = new List<string>();

	public List<string> ExcludedTags { get; set; } = new List<string>();

	public SearchSortParameter SortBy { get; set; }

	public SearchSortDirection SortDirection { get; set; }

	public bool Equals(SearchParameters other)
	{
		return other != null && RecordType == other.RecordType && Private == other.Private && SubmittedTo == other.SubmittedTo && OnlyFeatured == other.OnlyFeatured && ByOwner == other.ByOwner && OwnerType == other.OwnerType && MinDate == other.MinDate && MaxDate == other.MaxDate && SortBy == other.SortBy && SortDirection == other.SortDirection && RequiredTags.SequenceEqual(other.RequiredTags) && OptionalTags.SequenceEqual(other.OptionalTags) && ExcludedTags.SequenceEqual(other.ExcludedTags);
	}

	/// <summary>
	/// Whether a record passes every filter. A term matches a tag it equals, or a word of the
	/// name or description it is part of.
	/// </summary>
	public bool Matches(Record record, string currentUserId)
	{
		if (RecordType != null && !string.Equals(record.RecordType, RecordType, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		if (Private ? record.OwnerId != currentUserId : !record.IsPublic)
		{
			return false;
		}
		if (SubmittedTo != null && (record.Submissions == null || !record.Submissions.Any((Submission s) => string.Equals(s.GroupId, SubmittedTo, StringComparison.OrdinalIgnoreCase) && (!OnlyFeatured || s.Featured))))
		{
			return false;
		}
		if (ByOwner != null && !string.Equals(record.OwnerId, ByOwner, StringComparison.OrdinalIgnoreCase) && !string.Equals(record.OwnerName, ByOwner, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		if (OwnerType != OwnerType.INVALID && IdUtil.GetOwnerType(record.OwnerId) != OwnerType)
		{
			return false;
		}
		DateTime date = record.FirstPublishTime ?? record.CreationTime;
		if ((MinDate.HasValue && date < MinDate.Value) || (MaxDate.HasValue && date > MaxDate.Value))
		{
			return false;
		}
		if (ExcludedTags.Any((string t) => MatchesTerm(record, t)) || !RequiredTags.All((string t) => MatchesTerm(record, t)))
		{
			return false;
		}
		return OptionalTags.Count == 0 || RequiredTags.Count > 0 || OptionalTags.Any((string t) => MatchesTerm(record, t));
	}

	private static bool MatchesTerm(Record record, string term)
	{
		if (string.IsNullOrEmpty(term))
		{
			return true;
		}
		if (record.Tags != null && record.Tags.Any((string tag) => string.Equals(tag, term, StringComparison.OrdinalIgnoreCase)))
		{
			return true;
		}
		return (record.Name?.Contains(term, StringComparison.OrdinalIgnoreCase) ?? false) || (record.Description?.Contains(term, StringComparison.OrdinalIgnoreCase) ?? false);
	}

	public IOrderedEnumerable<Record> Sort(IEnumerable<Record> records)
	{
		Func<Record, object> key = SortBy switch
		{
			SearchSortParameter.CreationDate => (Record r) => r.CreationTime,
			SearchSortParameter.LastUpdateDate => (Record r) => r.LastModificationTime,
			SearchSortParameter.FirstPublishTime => (Record r) => r.FirstPublishTime ?? DateTime.MinValue,
			SearchSortParameter.TotalVisits => (Record r) => r.Visits,
			SearchSortParameter.Name => (Record r) => r.Name ?? "",
			_ => (Record r) => r.RandomOrder
		};
		return SortDirection == SearchSortDirection.Ascending ? records.OrderBy(key) : records.OrderByDescending(key);
	}
}

/// <summary>
/// A search whose results are fetched in batches as more are asked for.
/// </summary>
public class RecordSearch<R> : IDisposable where R : Record, new()
{
	private readonly SkyFrostInterface _cloud;

	private readonly bool _keepResultsAfterDispose;

	private List<R> _allResults;

	public SearchParameters Parameters { get; }

	public int BatchSize { get; set; } = 100;

	public List<R> Records { get; } = new List<R>();

	public bool HasMoreResults => _allResults == null || Records.Count < _allResults.Count;

	public RecordSearch(SearchParameters parameters, SkyFrostInterface cloud, bool keepResultsAfterDispose = false)
	{
		Parameters = parameters;
		_cloud = cloud;
		_keepResultsAfterDispose = keepResultsAfterDispose;
	}

	public bool EqualsParameters(SearchParameters parameters) => Parameters.Equals(parameters);

	/// <summary>
	/// Fetches batches until there are at least <paramref name="count"/> results or no more;
	/// true when results were added.
	/// </summary>
	public Task<bool> EnsureResults(int count)
	{
		if (_allResults == null)
		{
			string user = _cloud.CurrentUserID;
			_allResults = Parameters.Sort(_cloud.Records.GetReadableRecords().Where((Record r) => Parameters.Matches(r, user))).Select((Record r) => r.Clone<R>()).ToList();
		}
		bool added = false;
		while (Records.Count < count && Records.Count < _allResults.Count)
		{
			int take = Math.Min(Math.Max(BatchSize, 1), _allResults.Count - Records.Count);
			Records.AddRange(_allResults.GetRange(Records.Count, take));
			added = true;
		}
		return Task.FromResult(added);
	}

	public void Dispose()
	{
		if (!_keepResultsAfterDispose)
		{
			Records.Clear();
		}
		_allResults = null;
	}
}
