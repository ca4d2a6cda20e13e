/*
 * Tagged, settable data of type T, with register and unregister for change callbacks.
 */
using System;

namespace FenrefenEngine;

public interface IParentData<T>
{
	string Tag { get; }

	T Data { get; set; }

	void RegisterChanged(Action<IChangeable> callback);

	void UnregisterChanged(Action<IChangeable> callback);
}
