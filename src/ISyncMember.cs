/*
 * A named sync member: Initialize attaches it to a world and a parent element, Dispose ends it,
 * and CopyValues copies its values onto another member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

public interface ISyncMember : IChangeable, IWorldElement, ILinkable, IInitializable
{
	string Name { get; }

	bool IsDrivable { get; }

	void Initialize(World world, IWorldElement parent);

	void Dispose();

	void CopyValues(ISyncMember target);

	void CopyValues(ISyncMember target, Action<ISyncMember, ISyncMember> copy);
}
