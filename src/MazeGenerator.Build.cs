using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

public partial class MazeGenerator
{
	/// <summary>
	/// Carves a maze of Cells from Point0 (depth first, in the order Seed gives), opens Point0 and
	/// Point1 to the outside where they lie on the edge, and builds it under a child "Maze" (which
	/// replaces the last one): a grid of wall blocks WallSize wide and high, two blocks per cell
	/// plus the outer row, each with a collider. With Bake the blocks are baked into one mesh.
	/// </summary>
	private async Task Generate(IButton button, ButtonEventData eventData)
	{
		MazeWallData maze = new MazeWallData(Cells.Value);
		Carve(maze, Point0.Value, new Random(Seed.Value));
		OpenToOutside(maze, Point0.Value);
		OpenToOutside(maze, Point1.Value);
		base.Slot.FindChild("Maze")?.Destroy();
		Slot root = base.Slot.AddSlot("Maze");
		BoxMesh block = root.AttachComponent<BoxMesh>();
		float2 size = WallSize.Value;
		for (int y = 0; y <= maze.Size.y * 2; y++)
		{
			for (int x = 0; x <= maze.Size.x * 2; x++)
			{
				if (IsWall(maze, x, y))
				{
					Slot wall = root.AddSlot("Wall");
					wall.LocalPosition = new float3(x * size.x, size.y * 0.5f, y * size.x);
					wall.LocalScale = new float3(size.x, size.y, size.x);
					wall.AttachMesh(block, Material.Target);
					wall.AttachComponent<BoxCollider>();
				}
			}
		}
		if (Bake.Value)
		{
			await root.BakeMeshes(destroyOriginal: true, undoable: false);
		}
	}

	private static void Carve(MazeWallData maze, int2 start, Random random)
	{
		List<int2> neighbors = new List<int2>();
		Stack<int2> path = new Stack<int2>();
		maze.MarkVisited(start.x, start.y);
		path.Push(start);
		while (path.Count > 0)
		{
			int2 cell = path.Peek();
			neighbors.Clear();
			maze.GetUnvisitedNeighbors(cell.x, cell.y, neighbors);
			if (neighbors.Count == 0)
			{
				path.Pop();
				continue;
			}
			int2 next = neighbors[random.Next(neighbors.Count)];
			maze.RemoveWallBetween(in cell, in next);
			maze.MarkVisited(next.x, next.y);
			path.Push(next);
		}
	}

	private static void OpenToOutside(MazeWallData maze, int2 cell)
	{
		if (cell.x == 0)
		{
			maze.RemoveWall(cell.x, cell.y, MazeWallData.Wall.Left);
		}
		else if (cell.x == maze.Size.x - 1)
		{
			maze.RemoveWall(cell.x, cell.y, MazeWallData.Wall.Right);
		}
		else if (cell.y == 0)
		{
			maze.RemoveWall(cell.x, cell.y, MazeWallData.Wall.Top);
		}
		else if (cell.y == maze.Size.y - 1)
		{
			maze.RemoveWall(cell.x, cell.y, MazeWallData.Wall.Bottom);
		}
	}

	/// <summary>
	/// Block (x, y) of the grid: cell (x, y) sits at (2x + 1, 2y + 1), the walls between cells at
	/// the blocks between them and the corners between four cells are always walls.
	/// </summary>
	private static bool IsWall(MazeWallData maze, int x, int y)
	{
		bool cellColumn = (x & 1) == 1;
		bool cellRow = (y & 1) == 1;
		if (cellColumn && cellRow)
		{
			return false;
		}
		if (!cellColumn && !cellRow)
		{
			return true;
		}
		if (cellColumn)
		{
			int cx = x / 2;
			return y < maze.Size.y * 2 ? maze.HasWall(cx, y / 2, MazeWallData.Wall.Top) : maze.HasWall(cx, maze.Size.y - 1, MazeWallData.Wall.Bottom);
		}
		int cy = y / 2;
		return x < maze.Size.x * 2 ? maze.HasWall(x / 2, cy, MazeWallData.Wall.Left) : maze.HasWall(maze.Size.x - 1, cy, MazeWallData.Wall.Right);
	}
}
