/*
 * Enum of eleven sync loop stages, numbered from 0 for WaitingForSyncThreadEvent to 10 for
 * Finished in declared order.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
	public enum SyncLoopStage
	{
		WaitingForSyncThreadEvent,
		RunningMessageProcessing,
		ExitedMessageProcessing,
		ProcessingStopped,
		ContinuingAfterRefreshFinished,
		GeneratingDeltaBatch,
		GeneratingCorrections,
		EncodingStreams,
		FinishingSyncCycle,
		InitializingNewUsers,
		Finished
	}
}
