// Stand-in for the cloud client library (SkyFrost.Base): fetching assets to local files. The
// stand-in serves asset DB URIs from the in-memory store and local files; nothing is downloaded
// from a network, so other URLs fail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SkyFrost.Base;

/// <summary>
/// Stages of a gather job, in the order a job passes them.
/// </summary>
public enum GatherJobState
{
	Waiting,
	Starting,
	Running,
	Downloading,
	Finishing,
	Success,
	Failed
}

public class GatherJob
{
	/// <summary>
	/// The category of cloud downloads.
	/// </summary>
	public static readonly object DEFAULT_CATEGORY = new object();

	private readonly TaskCompletionSource<bool> _completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

	private bool _gathered;

	public SkyFrostInterface BaseCloud { get; private set; }

	internal string TemporaryPath { get; private set; }

	internal bool Scheduled;

	public Uri URL { get; private set; }

	public float Priority { get; internal set; }

	public GatherJobState State { get; protected set; }

	/// <summary>
	/// The gathered file once the job finished.
	/// </summary>
	public string FilePath { get; private set; }

	public string FailReason { get; private set; }

	/// <summary>
	/// Set on a failure after which gathering through a world may still work.
	/// </summary>
	public bool AllowWorldFallback { get; private set; }

	public long TotalBytes { get; private set; }

	public long ReceivedBytes { get; private set; }

	public float Progress => TotalBytes > 0 ? (float)ReceivedBytes / TotalBytes : (State == GatherJobState.Success ? 1f : 0f);

	public event Action<float> ProgressUpdated;

	/// <summary>
	/// Completes when the job succeeded or failed.
	/// </summary>
	public Task Task => _completion.Task;

	/// <summary>
	/// Jobs of one category share a limit of how many run at once.
	/// </summary>
	public virtual object CategoryKey => DEFAULT_CATEGORY;

	internal void Setup(SkyFrostInterface cloud, Uri url, float priority, string temporaryPath)
	{
		BaseCloud = cloud;
		URL = url;
		Priority = priority;
		TemporaryPath = temporaryPath;
	}

	internal async Task Run()
	{
		try
		{
			State = GatherJobState.Starting;
			await RunDownload().ConfigureAwait(false);
			if (State != GatherJobState.Failed && _gathered)
			{
				State = GatherJobState.Finishing;
				string final = await FinishGather().ConfigureAwait(false);
				if (final != null)
				{
					FilePath = final;
				}
				State = GatherJobState.Success;
			}
			else if (State != GatherJobState.Failed)
			{
				Fail("Nothing was gathered");
			}
		}
		catch (Exception ex)
		{
			Fail("Exception gathering: " + ex.Message);
		}
		ProgressUpdated?.Invoke(Progress);
		_completion.TrySetResult(State == GatherJobState.Success);
	}

	/// <summary>
	/// Fetches the data and calls <see cref="FinishGathering"/> with the file, or
	/// <see cref="Fail"/>. DB URIs are written from the store to the temporary folder, and file
	/// URIs copied there: the gathered file is moved on to where it is kept.
	/// </summary>
	protected virtual async Task RunDownload()
	{
		State = GatherJobState.Running;
		if (URL.IsFile)
		{
			if (File.Exists(URL.LocalPath))
			{
				Directory.CreateDirectory(TemporaryPath);
				string copy = Path.Combine(TemporaryPath, Guid.NewGuid().ToString("N") + Path.GetExtension(URL.LocalPath));
				File.Copy(URL.LocalPath, copy);
				FinishGathering(copy);
			}
			else
			{
				Fail("File not found: " + URL.LocalPath);
			}
			return;
		}
		if (URL.Scheme != BaseCloud.Assets.DBScheme)
		{
			Fail("No network: cannot download " + URL.Scheme + " URLs", allowWorldFallback: true);
			return;
		}
		string signature = BaseCloud.Assets.DBSignature(URL);
		string variant = string.IsNullOrEmpty(URL.Query) ? null : URL.Query.TrimStart('?');
		byte[] data = BaseCloud.Assets.GetData(signature, variant);
		if (data == null)
		{
			Fail("Asset not found: " + signature, allowWorldFallback: true);
			return;
		}
		StartGathering();
		UpdateBytes(data.LongLength, 0);
		Directory.CreateDirectory(TemporaryPath);
		string path = Path.Combine(TemporaryPath, Guid.NewGuid().ToString("N") + Path.GetExtension(BaseCloud.Assets.DBFilename(URL)));
		await File.WriteAllBytesAsync(path, data).ConfigureAwait(false);
		UpdateBytes(data.LongLength, data.LongLength);
		FinishGathering(path);
	}

	/// <summary>
	/// Moves the gathered file where it is kept; returns its final path (null keeps it).
	/// </summary>
	protected virtual Task<string> FinishGather() => Task.FromResult<string>(null);

	protected void StartGathering()
	{
		State = GatherJobState.Downloading;
	}

	protected void UpdateBytes(long totalBytes, long receivedBytes)
	{
		TotalBytes = totalBytes;
		ReceivedBytes = receivedBytes;
		ProgressUpdated?.Invoke(Progress);
	}

	protected void FinishGathering(string filePath)
	{
		FilePath = filePath;
		_gathered = true;
	}

	protected void Fail(string reason, bool allowWorldFallback = false)
	{
		FailReason = reason;
		AllowWorldFallback = allowWorldFallback;
		State = GatherJobState.Failed;
	}

	public override string ToString() => $"GatherJob {URL} - {State}" + (FailReason == null ? "" : ": " + FailReason);
}

/// <summary>
/// Runs gather jobs, one per URL at a time, with a limit of parallel jobs per category; the
/// highest priority waiting job starts first.
/// </summary>
public class AssetGatherer<T> where T : GatherJob, new()
{
	private readonly object _lock = new object();

	private readonly Dictionary<Uri, T> _jobs = new Dictionary<Uri, T>();

	private readonly Dictionary<object, int> _parallelism = new Dictionary<object, int>();

	private readonly Dictionary<object, int> _running = new Dictionary<object, int>();

	private long _completedBytes;

	private long _bytesAtLastSample;

	private DateTime _lastSample = DateTime.UtcNow;

	private long _bytesPerSecond;

	public SkyFrostInterface Cloud { get; }

	/// <summary>
	/// Where gathered files are written before they are kept.
	/// </summary>
	public string TemporaryPath { get; set; } = Path.Combine(Path.GetTempPath(), "Gather");

	public AssetGatherer(SkyFrostInterface cloud)
	{
		Cloud = cloud;
	}

	public void SetCategoryParallelism(object category, int parallelism)
	{
		lock (_lock)
		{
			_parallelism[category] = Math.Max(1, parallelism);
		}
		StartWaiting();
	}

	/// <summary>
	/// The job for the URL: the running one if there is one, or a new one set up by
	/// <paramref name="init"/>. A repeated request raises the job's priority.
	/// </summary>
	public T Gather(Uri url, float priority, Action<T> init)
	{
		T job;
		lock (_lock)
		{
			if (_jobs.TryGetValue(url, out job))
			{
				job.Priority = Math.Max(job.Priority, priority);
				return job;
			}
			job = new T();
			job.Setup(Cloud, url, priority, TemporaryPath);
			init?.Invoke(job);
			_jobs.Add(url, job);
		}
		StartWaiting();
		return job;
	}

	private void StartWaiting()
	{
		List<T> toStart = new List<T>();
		lock (_lock)
		{
			foreach (T job in _jobs.Values.Where((T j) => !j.Scheduled).OrderByDescending((T j) => j.Priority).ToList())
			{
				object category = job.CategoryKey;
				int limit = _parallelism.TryGetValue(category, out int p) ? p : 8;
				_running.TryGetValue(category, out int running);
				if (running >= limit)
				{
					continue;
				}
				_running[category] = running + 1;
				job.Scheduled = true;
				toStart.Add(job);
			}
		}
		foreach (T job in toStart)
		{
			Task.Run(async delegate
			{
				await job.Run().ConfigureAwait(false);
				lock (_lock)
				{
					_running[job.CategoryKey]--;
					_jobs.Remove(job.URL);
					_completedBytes += job.ReceivedBytes;
				}
				StartWaiting();
			});
		}
	}

	public void GetAllJobs(List<T> jobs)
	{
		lock (_lock)
		{
			jobs.AddRange(_jobs.Values);
		}
	}

	public void GetActiveJobs(List<T> jobs)
	{
		lock (_lock)
		{
			jobs.AddRange(_jobs.Values.Where((T j) => j.Scheduled));
		}
	}

	/// <summary>
	/// Bytes received per second by the running jobs, sampled at most once a second.
	/// </summary>
	public long TotalBytesPerSecond
	{
		get
		{
			lock (_lock)
			{
				double seconds = (DateTime.UtcNow - _lastSample).TotalSeconds;
				if (seconds >= 1.0)
				{
					long bytes = _completedBytes + _jobs.Values.Sum((T j) => j.ReceivedBytes);
					_bytesPerSecond = (long)(Math.Max(0, bytes - _bytesAtLastSample) / seconds);
					_bytesAtLastSample = bytes;
					_lastSample = DateTime.UtcNow;
				}
				return _bytesPerSecond;
			}
		}
	}
}
