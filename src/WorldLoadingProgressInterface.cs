using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The interface of a world load indicator: the fields it shows the world's name, the load stage
/// and the current phase with its detail in.
/// </summary>
public class WorldLoadingProgressInterface : Component
{
	public readonly SyncRef<IField<string>> WorldName;

	public readonly SyncRef<IField<ProgressStage>> Stage;

	public readonly SyncRef<IField<string>> PhaseText;

	public readonly SyncRef<IField<string>> DetailText;

	public void UpdateName(LocaleString name)
	{
		RunSynchronously(delegate
		{
			WorldName.Target?.SetLocalized(name);
		});
	}

	public void UpdatePhase(LocaleString phase, LocaleString detail)
	{
		Show(ProgressStage.Progressing, phase, detail);
	}

	public void Loaded(LocaleString message)
	{
		Show(ProgressStage.Completed, message, default(LocaleString));
	}

	public void Failed(LocaleString message)
	{
		Show(ProgressStage.Failed, message, default(LocaleString));
	}

	private void Show(ProgressStage stage, LocaleString phase, LocaleString detail)
	{
		RunSynchronously(delegate
		{
			Stage.TrySetTarget(stage);
			PhaseText.Target?.SetLocalized(phase);
			DetailText.Target?.SetLocalized(detail);
		});
	}
}
