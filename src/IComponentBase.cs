/*
 * Adds to its base interfaces an enabled flag and three ways to run an action later:
 * synchronously, after some seconds, or after some updates.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IComponentBase : IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	bool Enabled { get; set; }

	void RunSynchronously(Action action, bool immediatellyIfPossible = false);

	Coroutine RunInSeconds(float seconds, Action action);

	Coroutine RunInUpdates(int updates, Action action);
}
