// Replacement for Elements.Core: ImplementableClassAttribute, the mark on a class that the host
// program may supply its own implementation of.
using System;

namespace Elements.Core
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class ImplementableClassAttribute : Attribute
	{
	}
}
