/*
 * Holds the metadata of an input binding: its name, implicit device and priority. A generic
 * subclass adds the typed node that produces the binding's value.
 */
namespace FenrefenEngine;

public abstract class InputBinding
{
	/// <summary>
	/// Each property is set once in the constructor and cannot be changed from outside.
	/// </summary>
	public string Name { get; private set; }
	public IInputDevice ImplicitDevice { get; private set; }

	public int Priority { get; private set; }
	
	public InputBinding(IInputDevice implicitDevice, string name, int priority)
	{
		Name = name;
		ImplicitDevice = implicitDevice;
		Priority = priority;
	}
}

public class InputBinding<T> : InputBinding where T : struct
{
	public IInputNode<T> Node { get; private set; }
	
	public InputBinding(IInputNode<T> node, IInputDevice implicitDevice, string name, int priority) : base(implicitDevice, name, priority)
	{
		Node = node;
	}
}
