using System;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Shows the progress of a long task (an import, a save) to the user. As an IProgress&lt;float&gt;
/// it takes the bare progress of code that can't name it (the asset libraries).
/// </summary>
public interface IProgressIndicator : IProgress<float>
{
	void IProgress<float>.Report(float value) => UpdateProgress(value, default);

	/// <summary>
	/// A percent below zero shows work of unknown length.
	/// </summary>
	void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo = default);

	void ProgressDone(LocaleString message);

	void ProgressFail(LocaleString message);
}
