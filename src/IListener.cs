/*
 * Disposable network listener with local and global URIs, a readiness flag for the global URIs, an
 * announce refresh, data and stats events, and Close.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public interface IListener : IDisposable
{
	bool IsActive { get; }

	void GlobalAnnounceRefresh();

	IEnumerable<Uri> LocalUris { get; }

	IEnumerable<Uri> GlobalUris { get; }

	bool GlobalUrisReady { get; }

	event DataEvent NewData;

	event StatsEvent StatsUpdated;

	void Close();
}
