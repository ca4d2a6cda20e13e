using System.Collections.Generic;

namespace FenrefenEngine;

public partial class AssetManager
{
	/// <summary>The active texture settings, or null while none is active yet.</summary>
	public TextureQualitySettings TextureSettings => Settings.GetActiveSetting<TextureQualitySettings>();

	/// <summary>Adds the asset downloads now running to the list.</summary>
	public void GetActiveJobs(List<EngineGatherJob> jobs)
	{
		gatherer?.GetActiveJobs(jobs);
	}
}
