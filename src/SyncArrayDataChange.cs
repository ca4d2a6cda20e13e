/*
 * Generic delegate receiving an array sender plus an index and a length.
 */
using System;
using Elements.Core;

namespace FenrefenEngine
{
	public delegate void SyncArrayDataChange<T>(SyncArrayBase<T> sender, int index, int length) where T : IEquatable<T>;
}
