using System.Collections.Generic;

namespace FenrefenEngine;

public partial class AssetManager
{
	/// <summary>
	/// Adds every gather job the asset manager has started to the list.
	/// </summary>
	public void GetGatherJobs(List<EngineGatherJob> jobs)
	{
		gatherer?.GetAllJobs(jobs);
	}
}
