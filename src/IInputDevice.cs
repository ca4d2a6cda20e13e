/*
 * Input device initialized with an input interface, an index and a name; it holds controller
 * properties that RegisterProperty adds and GetProperty fetches by index or by name.
 */
using Elements.Data;

namespace FenrefenEngine;

[DataModelType]
public interface IInputDevice
{
	bool IsDeviceActive { get; }

	int DeviceIndex { get; }

	string Name { get; }

	int PropertyCount { get; }

	T GetProperty<T>(int index) where T : ControllerProperty;

	T GetProperty<T>(string name) where T : ControllerProperty;

	void Initialize(InputInterface input, int deviceIndex, string name);

	void RegisterProperty(ControllerProperty property);
}
