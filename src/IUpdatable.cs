/*
 * Hooks through which an element is started, updated, has the changes of a numbered change pass
 * applied, and is destroyed, plus the state a scheduler reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface IUpdatable : IChangeable, IWorldElement
{
	bool IsStarted { get; }

	bool IsChangeDirty { get; }

	int LastChangeUpdateIndex { get; }

	int UpdateOrder { get; }

	void InternalRunStartup();

	void InternalRunUpdate();

	void InternalRunApplyChanges(int changeUpdateIndex);

	void InternalRunDestruction();
}
