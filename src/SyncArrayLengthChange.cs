/*
 * Generic delegate receiving an array sender with its original and new lengths.
 */
using System;
using Elements.Core;

namespace FenrefenEngine
{
	public delegate void SyncArrayLengthChange<T>(SyncArrayBase<T> sender, int originalLength, int newLength) where T : IEquatable<T>;
}
