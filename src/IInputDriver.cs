/*
 * Driver that registers inputs, updates them with a delta time, has an update order, and reports
 * device info into a data tree list.
 */
using Elements.Core;

namespace FenrefenEngine;

public interface IInputDriver
{
	void RegisterInputs(InputInterface inputInterface);

	void UpdateInputs(float deltaTime);

	int UpdateOrder { get; }

	void CollectDeviceInfos(DataTreeList list);
}
