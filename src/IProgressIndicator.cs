using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows the progress of a long task (an import, a save) to the user.
/// </summary>
public interface IProgressIndicator
{
	/// <summary>
	/// A percent below zero shows work of unknown length.
	/// </summary>
	void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo = default);

	void ProgressDone(LocaleString message);

	void ProgressFail(LocaleString message);
}
