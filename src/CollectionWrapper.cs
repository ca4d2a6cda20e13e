/*
 * Presents an ICollection<I> as an ICollection<O> without copying it. Enumeration and CopyTo pass
 * each stored item through toConverter on demand. Add, Contains and Remove first map their
 * argument back through fromConverter, then forward the call to the wrapped collection. The struct
 * holds only three references, so copies of it share one underlying collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// Usage:
///  myCollection.WrapCollection(i => new O(), o => (I)o.input);
/// </summary>
public readonly struct CollectionWrapper<I, O> : ICollection<O> {
	public readonly ICollection<I> collection;
	public readonly Func<I, O> toConverter;
	public readonly Func<O, I> fromConverter;
	
	public CollectionWrapper(ICollection<I> collection, Func<I, O> toConverter, Func<O, I> fromConverter) {
		this.collection = collection;
		this.toConverter = toConverter;
		this.fromConverter = fromConverter;
	}
	
	public int Count => this.collection.Count;
			
	/// <summary>
	/// A null fromConverter makes the wrapper report read-only, since Add, Contains and Remove all
	/// need it.
	/// </summary>
	public bool IsReadOnly => this.collection.IsReadOnly || this.fromConverter == null;
	
	public void Add(O item) {
		this.collection.Add(this.fromConverter(item));
	}

	public void Clear() {
		this.collection.Clear();
	}

	public bool Contains(O item) {
		return this.collection.Contains(this.fromConverter(item));
	}

	/// <summary>
	/// For example, arrayIndex 2 over three stored items fills slots 2, 3 and 4.
	/// </summary>
	public void CopyTo(O[] array, int arrayIndex) {
		int i = arrayIndex;
		foreach (var element in this.collection) {
			array[i++] = this.toConverter(element);
		}
	}

	/// <summary>
	/// Conversion runs during each enumeration, so every pass calls toConverter again for each
	/// item.
	/// </summary>
	public IEnumerator<O> GetEnumerator() {
		foreach (var element in this.collection) {
			yield return this.toConverter(element); 
		}
	}

	public bool Remove(O item) {
		return this.collection.Remove(this.fromConverter(item));
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return this.GetEnumerator();
	}
}

public static class CollectionWrapperHelper {
	public static CollectionWrapper<I, O> WrapCollection<I, O>(this ICollection<I> collection, Func<I, O> toConverter, Func<O, I> fromConverter) {
		return new CollectionWrapper<I, O>(collection, toConverter, fromConverter);
	}
}
