/*
 * Lists the actions for an exception, from ignoring it to disabling, deactivating the slot, or
 * destroying the component, its slot or its user root.
 */
using Elements.Data;
using FenrefenEngine.Store;

namespace FenrefenEngine;

public enum ExceptionAction
{
	Ignore,
	Disable,
	DeactivateSlot,
	Destroy,
	DestroySlot,
	DestroyUserRoot
}
