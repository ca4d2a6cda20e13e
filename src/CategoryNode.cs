using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A category in a tree of named categories, holding elements in the order they were added.
/// Paths name nested categories separated by '/' or '\'.
/// </summary>
public class CategoryNode<T>
{
	private readonly Func<T, string> elementName;

	private readonly List<CategoryNode<T>> subcategories = new List<CategoryNode<T>>();

	private readonly List<T> elements = new List<T>();

	public string Name { get; private set; }

	public CategoryNode<T> Parent { get; private set; }

	public IEnumerable<CategoryNode<T>> Subcategories => subcategories;

	public IEnumerable<T> Elements => elements;

	public int ElementCount => elements.Count;

	/// <summary>
	/// The elements of this category and all categories under it.
	/// </summary>
	public int TotalElementCount
	{
		get
		{
			int count = elements.Count;
			foreach (CategoryNode<T> subcategory in subcategories)
			{
				count += subcategory.TotalElementCount;
			}
			return count;
		}
	}

	public bool IsEmpty => TotalElementCount == 0;

	/// <summary>
	/// The name getter lets a category skip an element whose name it already holds; elements
	/// without a name are always added.
	/// </summary>
	public CategoryNode(Func<T, string> elementName = null)
		: this(null, null, elementName)
	{
	}

	private CategoryNode(string name, CategoryNode<T> parent, Func<T, string> elementName)
	{
		Name = name;
		Parent = parent;
		this.elementName = elementName;
	}

	public T GetElement(int index)
	{
		return elements[index];
	}

	public void AddElement(T element)
	{
		string name = elementName?.Invoke(element);
		if (name != null && elements.Exists((T e) => elementName(e) == name))
		{
			return;
		}
		elements.Add(element);
	}

	/// <summary>
	/// The category at the path under this one, made on the way where missing. An empty path is
	/// this category.
	/// </summary>
	public CategoryNode<T> GetSubcategory(string path)
	{
		CategoryNode<T> node = this;
		foreach (string name in path.Split(new char[2] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
		{
			CategoryNode<T> next = node.subcategories.Find((CategoryNode<T> c) => c.Name == name);
			if (next == null)
			{
				next = new CategoryNode<T>(name, node, elementName);
				node.subcategories.Add(next);
			}
			node = next;
		}
		return node;
	}

	/// <summary>
	/// The names from the root down to this category, joined with '/'; empty for the root.
	/// </summary>
	public string GetPath()
	{
		if (Parent == null)
		{
			return "";
		}
		string parentPath = Parent.GetPath();
		return parentPath.Length == 0 ? Name : parentPath + "/" + Name;
	}
}
