namespace FenrefenEngine;

public partial class InputInterface
{
	private ActivityHeuristicTracker _activityHeuristic;

	/// <summary>
	/// Tracks when the user was last active, for the away status.
	/// </summary>
	public ActivityHeuristicTracker ActivityHeuristic => _activityHeuristic ??= new ActivityHeuristicTracker(this);

	public float LastActiveSecondsAgo => ActivityHeuristic.LastActiveSecondsAgo;
}
