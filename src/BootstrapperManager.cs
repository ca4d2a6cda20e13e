using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace FenrefenEngine;

/// <summary>
/// Stand-in for the launcher (bootstrapper) that can start the engine: it starts processes for the
/// engine and ends the ones it was asked to when the engine's process exits. This program starts
/// without a launcher, so <see cref="Engine.BootstrapperManager"/> is null.
/// </summary>
public class BootstrapperManager
{
	public Task<Process> StartProcess(ProcessStartInfo info, bool killProcessOnExit)
	{
		Process process = Process.Start(info);
		if (process != null && killProcessOnExit)
		{
			KillProcessOnExit(process.Id);
		}
		return Task.FromResult(process);
	}

	public void KillProcessOnExit(int processId)
	{
		AppDomain.CurrentDomain.ProcessExit += delegate
		{
			try
			{
				Process.GetProcessById(processId).Kill();
			}
			catch (Exception)
			{
				// Already gone.
			}
		};
	}
}
