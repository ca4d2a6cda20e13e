/*
 * Declares ObjectOrbExtensions as a static class with no members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Elements.Assets;
using Elements.Core;
using ProtoFlux.Runtimes.Execution;
using Renderite.Shared;

namespace FenrefenEngine;

public static class ObjectOrbExtensions
{
}
