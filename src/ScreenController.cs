using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// Drives a user on a screen: one view targetting controller at a time (first person, third
/// person, freeform camera, a focused UI; the userspace one in userspace) places the view, and
/// the head simulator follows it. The screen inputs switch between the camera modes. It acts on
/// the machine of the user it belongs to, while the engine is in screen mode.
/// </summary>
[Category("Users/Common Avatar System/Screen")]
public partial class ScreenController : UserRootComponent
{
	public readonly SyncRef<IViewTargettingController> ActiveTargetting;

	public readonly SyncRef<HeadSimulator> Head;

	public readonly SyncRef<HandSimulator> Hands;

	public readonly SyncRef<FirstPersonTargettingController> FirstPerson;

	public readonly SyncRef<ThirdPersonTargettingController> ThirdPerson;

	public readonly SyncRef<FreeformTargettingController> Freeform;

	public readonly SyncRef<UI_TargettingController> UI;

	public readonly SyncRef<UserspaceTargettingController> Userspace;

	protected readonly SyncRef<IViewTargettingController> _lastNonUITargetting;

	private ScreenInputs _inputs;

	private bool _active;

	/// <summary>
	/// The view the head takes, in the view controller's space (the user root's, for the first and
	/// third person views).
	/// </summary>
	public float3 ActualHeadPosition { get; private set; }

	public floatQ ActualHeadRotation { get; private set; } = floatQ.Identity;

	public IViewTargettingController CurrentTargetting => ActiveTargetting.Target;

	/// <summary>
	/// Where the view is, in global space: the active controller's view, else the last head pose.
	/// </summary>
	public float3 ViewPosition => CurrentTargetting?.ViewPosition ?? ActualHeadPosition;

	public floatQ ViewRotation => CurrentTargetting?.ViewRotation ?? ActualHeadRotation;

	private bool IsLocalScreen => Slot.ActiveUser == LocalUser && LocalUser != null && InputInterface.ScreenActive;

	/// <summary>
	/// Makes the view controllers (and the head and hand simulators) under a slot of their own:
	/// the userspace controller in userspace, the camera modes elsewhere.
	/// </summary>
	protected override void OnAttach()
	{
		base.OnAttach();
		Slot root = Slot.AddSlot("Screen");
		Head.Target = root.AttachComponent<HeadSimulator>();
		Hands.Target = root.AttachComponent<HandSimulator>();
		if (World == FenrefenEngine.Userspace.UserspaceWorld)
		{
			Userspace.Target = root.AttachComponent<UserspaceTargettingController>();
		}
		else
		{
			FirstPerson.Target = root.AttachComponent<FirstPersonTargettingController>();
			ThirdPerson.Target = root.AttachComponent<ThirdPersonTargettingController>();
			Freeform.Target = root.AttachComponent<FreeformTargettingController>();
			UI.Target = root.AttachComponent<UI_TargettingController>();
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		bool active = IsLocalScreen;
		if (active != _active)
		{
			if (active)
			{
				Activate();
			}
			else
			{
				Deactivate();
			}
		}
		if (!_active)
		{
			return;
		}
		if (_inputs.ToggleFirstAndThirdPerson.Pressed)
		{
			SetTargetting(CurrentTargetting == FirstPerson.Target ? (IViewTargettingController)ThirdPerson.Target : FirstPerson.Target);
		}
		else if (_inputs.ToggleFreeformCamera.Pressed)
		{
			SetTargetting(CurrentTargetting == Freeform.Target ? _lastNonUITargetting.Target ?? FirstPerson.Target : Freeform.Target);
		}
		else if (_inputs.Unfocus.Pressed && CurrentTargetting == UI.Target)
		{
			UnfocusUI();
		}
		IViewTargettingController targetting = CurrentTargetting;
		if (targetting == null)
		{
			return;
		}
		targetting.OnBeforeHeadUpdate();
		ActualHeadPosition = targetting.ViewPosition;
		ActualHeadRotation = targetting.ViewRotation;
		targetting.OnAfterHeadUpdate();
	}

	private void Activate()
	{
		_active = true;
		_inputs = new ScreenInputs();
		World.Input.RegisterInputGroup(_inputs, this);
		Head.Target?.ScreenActivated(this);
		Hands.Target?.ScreenActivated(this);
		SetTargetting(CurrentTargetting ?? (IViewTargettingController)Userspace.Target ?? FirstPerson.Target);
	}

	private void Deactivate()
	{
		_active = false;
		CurrentTargetting?.DeactivateController();
		if (_inputs != null)
		{
			World.Input.UnregisterInputGroup(ref _inputs);
		}
		Head.Target?.ScreenDeactivated(this);
	}

	/// <summary>
	/// Hands the view to another controller, which starts from the current view.
	/// </summary>
	public void SetTargetting(IViewTargettingController targetting)
	{
		IViewTargettingController last = CurrentTargetting;
		if (targetting == null || targetting == last)
		{
			return;
		}
		float3 position = last?.ViewPosition ?? ActualHeadPosition;
		floatQ rotation = last?.ViewRotation ?? ActualHeadRotation;
		last?.DeactivateController();
		if (last != null && last != UI.Target)
		{
			_lastNonUITargetting.Target = last;
		}
		ActiveTargetting.Target = targetting;
		targetting.ActivateController(this, last, in position, in rotation);
	}

	/// <summary>
	/// Turns the view to a UI, which it then frames until unfocused.
	/// </summary>
	public void FocusUI(IUIInterface ui)
	{
		UI_TargettingController controller = UI.Target;
		if (controller == null || ui == null)
		{
			return;
		}
		controller.Target.Target = ui;
		SetTargetting(controller);
	}

	/// <summary>
	/// Back to the view the user had before focusing a UI.
	/// </summary>
	public void UnfocusUI()
	{
		if (CurrentTargetting != UI.Target)
		{
			return;
		}
		UI.Target.Target.Target = null;
		SetTargetting(_lastNonUITargetting.Target ?? FirstPerson.Target);
	}

	/// <summary>
	/// The distance of a point from the view, as the active controller measures it.
	/// </summary>
	public float? GetPointViewDistance(float3 point)
	{
		return CurrentTargetting?.ComputeWorldDistance(in point);
	}

	/// <summary>
	/// The world point a ray from the view reaches (at the distance, when given), as the active
	/// controller projects it.
	/// </summary>
	public float3? GetWorldPoint(float3 origin, float3 direction, float? distance)
	{
		return CurrentTargetting?.ComputeWorldPoint(in origin, in direction, distance);
	}

	protected override void OnDestroy()
	{
		if (_active)
		{
			Deactivate();
		}
		base.OnDestroy();
	}
}
