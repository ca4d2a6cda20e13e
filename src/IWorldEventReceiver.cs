/*
 * An updatable element that is told about focus changes, world destruction and saving, and users
 * joining, leaving or spawning; HasEventHandler reports which WorldEvent it handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface IWorldEventReceiver : IUpdatable, IChangeable, IWorldElement
{
	void OnFocusChanged(World.WorldFocus focus);

	void OnWorldDestroy();

	void OnUserJoined(User user);

	void OnUserLeft(User user);

	void OnUserSpawn(User user);

	void OnWorldSaved();

	bool HasEventHandler(World.WorldEvent worldEvent);
}
