using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The interface of a progress bar entity: the fields it shows the stage, the progress (0 to 1,
/// below zero when unknown) and the two lines of text in.
/// </summary>
public class ProgressBarInterface : EntityInterface, IProgressIndicator
{
	public readonly SyncRef<IField<ProgressStage>> Stage;

	public readonly SyncRef<IField<float>> Progress;

	public readonly SyncRef<IField<string>> ProgressText;

	public readonly SyncRef<IField<string>> DetailText;

	protected override string ItemTag => null;

	public void Initialize()
	{
		SyncFieldHelper.TrySetTarget(Stage, ProgressStage.Waiting);
	}

	public void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo = default)
	{
		RunSynchronously(delegate
		{
			SyncFieldHelper.TrySetTarget(Stage, ProgressStage.Progressing);
			SyncFieldHelper.TrySetTarget(Progress, percent);
			ProgressText.Target?.SetLocalized(progressInfo);
			DetailText.Target?.SetLocalized(detailInfo);
		});
	}

	public void ProgressDone(LocaleString message)
	{
		Finish(ProgressStage.Completed, message);
	}

	public void ProgressFail(LocaleString message)
	{
		Finish(ProgressStage.Failed, message);
	}

	private void Finish(ProgressStage stage, LocaleString message)
	{
		RunSynchronously(delegate
		{
			SyncFieldHelper.TrySetTarget(Stage, stage);
			SyncFieldHelper.TrySetTarget(Progress, 1f);
			ProgressText.Target?.SetLocalized(message);
		});
	}
}
