using Elements.Core;
using Elements.Data;
using Elements.Quantity;
using Renderite.Shared;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

namespace FenrefenEngine;

/// <summary>
/// A parent and/or order index changed handler
/// </summary>
/// <param name="affectedSlot">Affected child slot</param>
/// <param name="changedParent">New/current parent slot</param>
public delegate void HierarchyChangedHandler(Slot affectedSlot, Slot changedParent);
