/*
 * Keeps a named set of spatial variables in a 3D spatial collection and finds the ones that
 * contain a given point. The tree is rebuilt lazily. Registering a variable or a bounds-change
 * callback marks it dirty. UpdateTree, which GetVariables calls before each query, then applies
 * the queued bounds and refits the collection only when something changed.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public abstract class SpatialVariableSpace
{
	public string Name { get; private set; }

	public abstract int VariableCount { get; }

	public bool IsTreeDirty { get; private set; }

	public SpatialVariableSpace(string name)
	{
		Name = name;
	}

	public void UpdateTree()
	{
		if (IsTreeDirty)
		{
			UpdateVariableBounds();
			IsTreeDirty = false;
		}
	}

	protected abstract void UpdateVariableBounds();

	protected void MarkTreeDirty()
	{
		if (!IsTreeDirty)
		{
			IsTreeDirty = true;
		}
	}
}
public class SpatialVariableSpace<T> : SpatialVariableSpace
{
	private SpatialCollection3D<ISpatialVariable<T>> variables = new SpatialCollection3D<ISpatialVariable<T>>();

	private bool variablesAdded;

	private List<ISpatialVariable<T>> dirtyVariables;

	public override int VariableCount => variables.Count;

	public SpatialVariableSpace(string name)
		: base(name)
	{
	}

	public int GetVariables(float3 point, List<ISpatialVariable<T>> list)
	{
		UpdateTree();
		// The query box has zero size at the point, and the predicate keeps only overlaps whose
		// shape contains the point; returns the count.
		return variables.GetOverlaps(BoundingBox.CenterSize(in point, in float3.Zero), list, (ISpatialVariable<T> v) => v.ContainsPoint(point));
	}

	public void RegisterVariable(ISpatialVariable<T> variable)
	{
		variables.Add(variable, variable.Bounds);
		variablesAdded = true;
		// The callback sends later bounds changes into the dirty queue, and the dirty flag is
		// cleared because the current bounds were just stored.
		variable.BoundsChanged = VariableBoundsChanged;
		variable.ClearBoundsDirty();
		MarkTreeDirty();
	}

	public void UnregisterVariable(ISpatialVariable<T> variable)
	{
		if (!variables.Remove(variable))
		{
			throw new InvalidOperationException("This variable does not exist");
		}
		// Detaching the callback stops a removed variable from adding itself to the queue.
		variable.BoundsChanged = null;
	}

	protected override void UpdateVariableBounds()
	{
		// New additions force a refit even when no bounds changed.
		bool needsRefit = variablesAdded;
		variablesAdded = false;
		if (dirtyVariables != null)
		{
			foreach (ISpatialVariable<T> dirtyVariable in dirtyVariables)
			{
				// Variables that are removed or not in the collection are skipped, and their dirty
				// flag stays set.
				if (!dirtyVariable.IsRemoved && variables.UpdateBoundsIfExists(dirtyVariable, dirtyVariable.Bounds))
				{
					dirtyVariable.ClearBoundsDirty();
					needsRefit = true;
				}
			}
			Pool.Return(ref dirtyVariables);
		}
		if (needsRefit)
		{
			variables.RefitAndRefine();
		}
	}

	private void VariableBoundsChanged(ISpatialVariable<T> variable)
	{
		if (dirtyVariables == null)
		{
			// The queue list is borrowed only when the first change arrives, and it goes back to
			// the pool after it is applied.
			dirtyVariables = Pool.BorrowList<ISpatialVariable<T>>();
		}
		dirtyVariables.Add(variable);
		MarkTreeDirty();
	}
}
