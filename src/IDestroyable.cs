/*
 * A destroyable world element with Destroy, an IsDestroyed flag and a Destroyed event carrying an
 * IDestroyable.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IDestroyable : IWorker, IWorldElement
{
	void Destroy();

	bool IsDestroyed { get; }

	event Action<IDestroyable> Destroyed;
}
