/*
 * Lets a world element announce a change by passing itself to every Changed handler.
 */
using Elements.Core;
using Elements.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IChangeable : IWorldElement
{
	event Action<IChangeable> Changed;
}
