using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

/// <summary>
/// Interface that is, in theory, implemented by all lists (hence the name "ref list")
/// with the relevant interfaces added.
/// 
/// It combines ISync(Ref)List with IDataModelExposedList.
/// Implementing IDataModelExposedList is theoretically to enable some base code reuse.
/// </summary>
/// <typeparam name="T"></typeparam>
public interface ISyncRefList<T> : IWorldElement, ILinkable, IDataModelExposedList<T>, IDataModelExposedReadOnlyList<T>, IReadOnlyList<T>, IEnumerable<T>, IEnumerable, IReadOnlyCollection<T>, IList<T>, ICollection<T> where T : class, IWorldElement
{
	/// <summary>
	/// The members marked new hide the IList&lt;T&gt;, ICollection&lt;T&gt; and
	/// IReadOnlyCollection&lt;T&gt; members with the same names. Add and Contains also share
	/// ICollection&lt;T&gt; signatures. Which member a caller reaches depends on the static type it
	/// holds, so an implementation has to make every view behave the same.
	/// </summary>
	new int Count { get; }

	new T this[int index] { get; set; }

	void Add(T target);

	new void Insert(int index, T target);

	new bool Remove(T target);

	new void RemoveAt(int index);

	bool Contains(T target);
}
