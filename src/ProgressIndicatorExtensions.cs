using Elements.Core;

namespace FenrefenEngine;

public static class ProgressIndicatorExtensions
{
	/// <summary>
	/// An indicator for one stage of a longer task: its progress 0..1 shows as from..to on the
	/// indicator, and its end as reaching to (only a failure ends the whole task). Null stays null.
	/// </summary>
	public static IProgressIndicator Remap(this IProgressIndicator indicator, float from, float to)
	{
		return indicator == null ? null : new RemappedProgressIndicator(indicator, from, to);
	}

	private class RemappedProgressIndicator : IProgressIndicator
	{
		private readonly IProgressIndicator _indicator;

		private readonly float _from;

		private readonly float _to;

		public RemappedProgressIndicator(IProgressIndicator indicator, float from, float to)
		{
			_indicator = indicator;
			_from = from;
			_to = to;
		}

		public void UpdateProgress(float percent, LocaleString progressInfo, LocaleString detailInfo = default)
		{
			// Work of unknown length stays unknown.
			_indicator.UpdateProgress(percent < 0f ? percent : MathX.Lerp(_from, _to, percent), progressInfo, detailInfo);
		}

		public void ProgressDone(LocaleString message)
		{
			_indicator.UpdateProgress(_to, message);
		}

		public void ProgressFail(LocaleString message)
		{
			_indicator.ProgressFail(message);
		}
	}
}
