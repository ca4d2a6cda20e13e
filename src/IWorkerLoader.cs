/*
 * The steps a loader offers for saved worker data: saying whether it can handle the data,
 * resolving the Type to create, and filling a worker from its data tree node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

internal interface IWorkerLoader
{
	bool CanLoad(WorkerSaveLoad.WorkerData data);

	Type FindType(WorkerSaveLoad.WorkerData data, LoadControl loadControl);

	void LoadWorker(IWorker worker, DataTreeNode node, LoadControl loadControl);
}
