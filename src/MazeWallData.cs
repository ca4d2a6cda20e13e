/*
 * Stores a maze grid as per-cell bit flags for four walls plus a visited mark. This is the state a
 * carving walk needs: cells start fully walled, and the walk marks cells visited, collects
 * in-bounds unvisited neighbors and removes the shared wall on both sides.
 */
using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

public class MazeWallData
{
	[Flags]
	public enum Wall : byte
	{
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		Visited = 0x10
	}

	public readonly int2 Size;

	public readonly Wall[,] Cells;

	public MazeWallData(int2 size)
	{
		Size = size;
		Cells = new Wall[size.x, size.y];
		for (int y = 0; y < size.y; y++)
		{
			for (int x = 0; x < size.x; x++)
			{
				// Every cell starts with all four walls and no visited flag, which is value 15.
				Cells[x, y] = Wall.Left | Wall.Top | Wall.Right | Wall.Bottom;
			}
		}
	}

	public bool HasWall(int x, int y, Wall wall)
	{
		return (Cells[x, y] & wall) != 0;
	}

	public void RemoveWall(int x, int y, Wall wall)
	{
		ref Wall reference = ref Cells[x, y];
		// Clears only the given bits. Removing Top from 15 leaves 13, which is Left, Right and
		// Bottom.
		reference = (Wall)(byte)(reference & (Wall)(byte)(~(byte)wall));
	}

	public void MarkVisited(int x, int y)
	{
		ref Wall reference = ref Cells[x, y];
		reference |= Wall.Visited;
	}

	public bool IsVisited(int x, int y)
	{
		return (Cells[x, y] & Wall.Visited) != 0;
	}

	/// <summary>
	/// Assumes a and b are orthogonal neighbors. When x differs, y is ignored; a cell paired with
	/// itself falls to the last branch.
	/// </summary>
	public void RemoveWallBetween(in int2 a, in int2 b)
	{
		if (a.x != b.x)
		{
			// For a=(2,3) and b=(3,3), this clears a's Right and b's Left, so both cells agree.
			if (b.x > a.x)
			{
				RemoveWall(a.x, a.y, Wall.Right);
				RemoveWall(b.x, b.y, Wall.Left);
			}
			else
			{
				RemoveWall(a.x, a.y, Wall.Left);
				RemoveWall(b.x, b.y, Wall.Right);
			}
		}
		else if (b.y > a.y)
		{
			RemoveWall(a.x, a.y, Wall.Bottom);
			RemoveWall(b.x, b.y, Wall.Top);
		}
		else
		{
			RemoveWall(a.x, a.y, Wall.Top);
			RemoveWall(b.x, b.y, Wall.Bottom);
		}
	}

	public void GetUnvisitedNeighbors(int x, int y, List<int2> neighbors)
	{
		AddUnvisitedNeighbor(x - 1, y, neighbors);
		AddUnvisitedNeighbor(x + 1, y, neighbors);
		AddUnvisitedNeighbor(x, y + 1, neighbors);
		AddUnvisitedNeighbor(x, y - 1, neighbors);
	}

	private void AddUnvisitedNeighbor(int x, int y, List<int2> neighbors)
	{
		// Out-of-range coordinates are dropped here, so edge cells need no bounds checks by the
		// caller.
		if (y >= 0 && y < Size.y && x >= 0 && x < Size.x && !IsVisited(x, y))
		{
			neighbors.Add(new int2(x, y));
		}
	}
}
