using System;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// A streaming path made on the MediaMTX server. Whether a stream is live on it is asked of the
/// server once a second; disposing the path deletes it from the server.
/// </summary>
public class MediaMTX_Path : IDisposable
{
	public const int ONLINE_POLL_MILLISECONDS = 1000;

	public readonly MediaMTX_Interface Interface;

	public readonly string Name;

	public bool IsOnline { get; private set; }

	public bool IsDisposed { get; private set; }

	public MediaMTX_Path(MediaMTX_Interface mediaMTX, string name)
	{
		Interface = mediaMTX;
		Name = name;
		Task.Run(PollOnline);
	}

	private async Task PollOnline()
	{
		while (!IsDisposed && !Interface.IsDisposed)
		{
			try
			{
				IsOnline = await Interface.IsPathOnline(Name).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				IsOnline = false;
				UniLog.Warning($"Failed to check MediaMTX path {Name}: {ex.Message}");
			}
			await Task.Delay(ONLINE_POLL_MILLISECONDS).ConfigureAwait(continueOnCapturedContext: false);
		}
	}

	public void Dispose()
	{
		if (IsDisposed)
		{
			return;
		}
		IsDisposed = true;
		IsOnline = false;
		if (Interface.IsDisposed)
		{
			return;
		}
		Task.Run(async () =>
		{
			try
			{
				await Interface.DeleteVideoStreamingPath(Name).ConfigureAwait(continueOnCapturedContext: false);
			}
			catch (Exception ex)
			{
				UniLog.Warning($"Failed to delete MediaMTX path {Name}: {ex.Message}");
			}
		});
	}
}
