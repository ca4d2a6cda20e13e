/*
 * Base for a per-user component that mirrors one hand's controller. Only on the local user, each
 * common update asks the input interface for the controller node on Side. When that node changes,
 * it records the node's type, rebinds the battery streams, lets the subclass bind its own streams
 * in Setup, then sets IsControllerActive.
 */
using Renderite.Shared;

namespace FenrefenEngine;

public abstract class ControllerProxy<C> : UserComponent where C : class, IStandardController
{
	public SyncType ControllerType;

	public Sync<Chirality> Side;

	public Sync<bool> IsControllerActive;

	public SyncRef<ValueStream<float>> BatteryLevel;

	public SyncRef<ValueStream<bool>> BatteryCharging;

	private C _currentController;

	protected abstract void Setup(C controller);

	protected override void OnAwake()
	{
		base.OnAwake();
		Side.Value = (Chirality)(-1);
	}

	protected override void OnCommonUpdate()
	{
		if (!base.User.IsLocalUser)
		{
			return;
		}
		// A node of another controller type fails the cast and counts as no controller, which
		// clears every binding.
		C c = InputInterface.GetControllerNode(Side.Value) as C;
		if (c != _currentController)
		{
			ControllerType.Value = c?.GetType();
			BatteryLevel.Target = c?.BatteryLevel.GetStream(base.World);
			BatteryCharging.Target = c?.BatteryCharging.GetStream(base.World);
			// Setup also gets null here, so overrides must accept it.
			Setup(c);
			IsControllerActive.Value = c != null;
			_currentController = c;
		}
	}

	protected override void OnDispose()
	{
		base.OnDispose();
		_currentController = null;
	}

	protected override void InitializeSyncMembers()
	{
		base.InitializeSyncMembers();
		ControllerType = new SyncType();
		Side = new Sync<Chirality>();
		IsControllerActive = new Sync<bool>();
		BatteryLevel = new SyncRef<ValueStream<float>>();
		BatteryCharging = new SyncRef<ValueStream<bool>>();
	}
}
