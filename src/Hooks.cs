/*
 * Declares setter delegates for a typed field and for a sync reference, the second limited to
 * world element classes.
 */
using Elements.Data;

namespace FenrefenEngine;

public delegate void HookFieldSetter<T>(IField<T> field, T value);

public delegate void HookRefSetter<T>(SyncRef<T> reference, T target) where T : class, IWorldElement;
