/*
 * Exposes a worker's type, its fields looked up by name with or without a type, and the world
 * elements it references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface IWorker : IWorldElement
{
	Type WorkerType { get; }

	string WorkerTypeName { get; }

	IField TryGetField(string name);

	IField<T> TryGetField<T>(string name);

	/// <summary>
	/// The caller supplies the list that receives the found elements; persistentOnly defaults to
	/// true and skipDontCopy to false.
	/// </summary>
	void GetReferencedObjects(List<IWorldElement> referencedObjects, bool assetRefOnly, bool persistentOnly = true, bool skipDontCopy = false);
}
