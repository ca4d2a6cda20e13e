using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// One hand of a user: it reads the hand's interaction inputs and grabs (with the hand, or at the
/// point of its laser), presses what the laser points at, uses the tool it holds and opens the
/// context menu. It owns the hand's grabber and laser; the laser's state reaches the other users
/// through the stream driver.
/// </summary>
[Category("Interaction/Handlers")]
public class InteractionHandler : UserRootComponent, IVibrationDeviceComponent
{
	/// <summary>
	/// Seconds within which a second press counts as a double click.
	/// </summary>
	public static float DoubleClickInterval => 0.35f;

	/// <summary>
	/// Radius of a hand grab, at the user's scale.
	/// </summary>
	public const float GRAB_RADIUS = 0.05f;

	public readonly Sync<Chirality> Side;

	public readonly SyncRef<ContextMenu> ContextMenu;

	public readonly Sync<bool> ItemShelves;

	protected readonly SyncRef<Grabber> _grabber;

	protected readonly SyncRef<InteractionLaser> _laser;

	protected readonly SyncRef<InteractionHandlerStreamDriver> _streamDriver;

	protected readonly LinkRef<LinkTarget<ITool>> _toolLink;

	protected readonly SyncRef<Slot> _toolRoot;

	protected readonly SyncRef<Slot> _toolAnchor;

	protected readonly SyncRef<Slot> _grabberAnchor;

	protected readonly SyncRef<Slot> _toolshelfAnchor;

	private float? _laserGrabDistance;

	public Grabber Grabber => _grabber.Target;

	public InteractionLaser Laser => _laser.Target;

	public InteractionHandlerStreamDriver StreamDriver => _streamDriver.Target;

	/// <summary>
	/// The tool the hand holds: the component whose equip link this handler holds.
	/// </summary>
	public ITool ActiveTool => _toolLink.Target?.Parent as ITool;

	/// <summary>
	/// The hand's inputs, on the machine of the user the hand belongs to.
	/// </summary>
	public InteractionHandlerInputs Inputs { get; private set; }

	public User Owner => Slot.ActiveUser;

	public IStandardController Controller => InputInterface.GetControllerNode(Side.Value);

	public bool IsLaserGrabbing => _laserGrabDistance.HasValue;

	public bool IsContextMenuOpen => ContextMenu.Target != null && ContextMenu.Target.MenuState != FenrefenEngine.ContextMenu.MenuStateEnum.Closed;

	public Slot ToolshelfAnchor => _toolshelfAnchor.Target;

	public double ShortInterval => (Controller as IVibrationDevice)?.ShortInterval ?? 0.005;

	public double MediumInterval => (Controller as IVibrationDevice)?.MediumInterval ?? 0.03;

	public double LongInterval => (Controller as IVibrationDevice)?.LongInterval ?? 0.1;

	public void Vibrate(double time)
	{
		(Controller as IVibrationDevice)?.Vibrate(time);
	}

	/// <summary>
	/// Builds the hand: the grabber, the tool root and the laser under this slot, tied to the
	/// stream driver that carries the laser to others.
	/// </summary>
	public void InitializeTool(InteractionHandlerStreamDriver streamDriver, bool itemShelves, bool startDisabled)
	{
		_streamDriver.Target = streamDriver;
		ItemShelves.Value = itemShelves;
		Slot grabberSlot = Slot.AddSlot("Grabber");
		Grabber grabber = grabberSlot.AttachComponent<Grabber>();
		grabber.CorrespondingBodyNode.Value = Side.Value == Chirality.Left ? BodyNode.LeftHand : BodyNode.RightHand;
		grabber.AutoUpdateUser.Target = Slot.ActiveUser;
		_grabber.Target = grabber;
		_toolRoot.Target = Slot.AddSlot("Tool");
		InteractionLaser laser = Slot.AddSlot("Laser").AttachComponent<InteractionLaser>();
		laser.Setup(this);
		_laser.Target = laser;
		if (startDisabled)
		{
			EnabledField.Value = false;
		}
	}

	/// <summary>
	/// Where an equipped tool sits (an avatar's tool anchor); the hand itself without one.
	/// </summary>
	public void SetToolAnchor(Slot anchor)
	{
		_toolAnchor.Target = anchor;
		if (_toolRoot.Target != null)
		{
			_toolRoot.Target.SetParent(anchor ?? Slot, keepGlobalTransform: false);
			_toolRoot.Target.SetIdentityTransform();
		}
	}

	/// <summary>
	/// Where the hand grabs (an avatar's palm); the hand itself without one.
	/// </summary>
	public void SetGrabberAnchor(Slot anchor)
	{
		_grabberAnchor.Target = anchor;
		if (Grabber != null)
		{
			Grabber.Slot.SetParent(anchor ?? Slot, keepGlobalTransform: false);
			Grabber.Slot.SetIdentityTransform();
		}
	}

	public void SetToolshelfAnchor(Slot anchor)
	{
		_toolshelfAnchor.Target = anchor;
	}

	/// <summary>
	/// Takes the tool into the hand (dropping the one held before): the tool moves to the tool
	/// root and its equip link is held by this handler.
	/// </summary>
	public bool Equip(ITool tool)
	{
		if (tool == null || tool.IsRemoved || tool == ActiveTool)
		{
			return false;
		}
		if (tool.IsEquipped)
		{
			return false;
		}
		Dequip();
		Slot root = _toolRoot.Target ?? Slot;
		tool.Slot.SetParent(root, keepGlobalTransform: false);
		tool.Slot.SetIdentityTransform();
		_toolLink.Target = tool.EquipLink;
		tool.OnEquipped();
		return true;
	}

	/// <summary>
	/// Lets go of the tool: it stays where it is, in the world. Local only leaves the synced state
	/// as it is.
	/// </summary>
	public void Dequip(bool localOnly = false)
	{
		ITool tool = ActiveTool;
		if (tool == null)
		{
			return;
		}
		if (!localOnly)
		{
			_toolLink.Target = null;
			if (!tool.IsRemoved)
			{
				tool.Slot.SetParent(World.RootSlot, keepGlobalTransform: true);
			}
		}
		if (!tool.IsRemoved)
		{
			tool.OnDequipped();
		}
	}

	/// <summary>
	/// What the laser may hit: nothing this hand holds.
	/// </summary>
	public bool AcceptLaserHit(ICollider collider)
	{
		if (collider == null || collider.Slot == null)
		{
			return false;
		}
		Slot holder = Grabber?.HolderSlot;
		if (holder != null && collider.Slot.IsChildOf(holder, includeSelf: true))
		{
			return false;
		}
		ITool tool = ActiveTool;
		return tool == null || !collider.Slot.IsChildOf(tool.Slot, includeSelf: true);
	}

	public void CloseContextMenu()
	{
		ContextMenu menu = ContextMenu.Target;
		if (menu != null && menu.MenuState != FenrefenEngine.ContextMenu.MenuStateEnum.Closed && menu.CurrentSummoner == this)
		{
			menu.Close();
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (Owner != LocalUser || LocalUser == null)
		{
			return;
		}
		if (Inputs == null)
		{
			Inputs = new InteractionHandlerInputs(Side.Value);
			World.Input.RegisterInputGroup(Inputs, this);
			return;
		}
		UpdateLaser();
		UpdateGrab();
		UpdateInteraction();
	}

	/// <summary>
	/// The laser starts where the user's view controller says this hand interacts from (the
	/// cursor ray on a screen), else at the laser's own slot, pointing along it. It is off while
	/// the hand holds something with the hand itself.
	/// </summary>
	private void UpdateLaser()
	{
		InteractionLaser laser = Laser;
		if (laser == null)
		{
			return;
		}
		InteractionOrigin? origin = LocalUserRoot?.GetRegisteredComponent<IInteractionOriginSource>()?.GetInteractionOrigin(Side.Value);
		float3 start = origin?.origin ?? laser.Slot.GlobalPosition;
		float3 direction = origin?.direction ?? laser.Slot.Forward;
		bool holdingPhysically = Grabber != null && Grabber.IsHoldingObjects && !IsLaserGrabbing;
		bool active = Enabled && !holdingPhysically && (ActiveTool?.UsesLaser ?? true);
		laser.UpdateLaser(in start, in direction, active, _laserGrabDistance);
	}

	/// <summary>
	/// A grab press first offers the grab to the held tool; otherwise what the laser points at is
	/// grabbed at the laser's point (and moves with it, at that distance), else what is within
	/// reach of the hand. Releasing lets everything go.
	/// </summary>
	private void UpdateGrab()
	{
		Grabber grabber = Grabber;
		if (grabber == null)
		{
			return;
		}
		if (Inputs.Grab.Pressed)
		{
			List<ICollider> colliders = Pool.BorrowList<ICollider>();
			float radius = GRAB_RADIUS * grabber.Slot.GlobalScale.x;
			float3 point = grabber.Slot.GlobalPosition;
			World.Physics.SphereOverlap(in point, radius, colliders);
			InteractionLaser laser = Laser;
			bool laserGrab = colliders.Count == 0 && laser != null && laser.CurrentInteractionTarget is IGrabbable;
			bool handled = ActiveTool?.OnGrabbing(laserGrab, colliders) ?? false;
			if (!handled)
			{
				if (laserGrab)
				{
					IGrabbable grabbable = (IGrabbable)laser.CurrentInteractionTarget;
					grabber.HolderSlot.SetParent(laser.PointSlot, keepGlobalTransform: false);
					grabber.HolderSlot.SetIdentityTransform();
					float distance = laser.CurrentPointDistance * laser.Slot.GlobalScale.x;
					if (grabber.Grab(grabbable))
					{
						_laserGrabDistance = distance;
					}
					else
					{
						grabber.ResetHolderSlot();
					}
				}
				else
				{
					grabber.Grab(colliders);
				}
			}
			Pool.Return(ref colliders);
		}
		else if (Inputs.Grab.Released)
		{
			grabber.Release();
			if (_laserGrabDistance.HasValue)
			{
				_laserGrabDistance = null;
				grabber.ResetHolderSlot();
			}
		}
	}

	/// <summary>
	/// With a tool, the primary and secondary buttons are the tool's; without one, the primary
	/// button presses what the laser points at. The menu button opens the context menu with the
	/// tool's items.
	/// </summary>
	private void UpdateInteraction()
	{
		ITool tool = ActiveTool;
		if (tool != null)
		{
			DigitalAction primary = Inputs.Interact;
			DigitalAction secondary = Inputs.Secondary;
			tool.Update(Inputs.Strength.CurrentValue, Inputs.Axis.CurrentValue, primary.Value, secondary.Value);
			if (primary.Pressed)
			{
				tool.OnPrimaryPress();
			}
			else if (primary.Held)
			{
				tool.OnPrimaryHold();
			}
			else if (primary.Released)
			{
				tool.OnPrimaryRelease();
			}
			if (secondary.Pressed)
			{
				tool.OnSecondaryPress();
			}
			else if (secondary.Held)
			{
				tool.OnSecondaryHold();
			}
			else if (secondary.Released)
			{
				tool.OnSecondaryRelease();
			}
		}
		if (Laser != null && Laser.TouchSource != null)
		{
			Laser.Touch = tool == null && Inputs.Interact.Held;
		}
		if (Inputs.Menu.Pressed)
		{
			ToggleMenu();
		}
	}

	private void ToggleMenu()
	{
		Slot pointer = Laser?.PointSlot ?? Slot;
		StartTask(async delegate
		{
			ContextMenu menu = await LocalUser.ToggleContextMenu(this, pointer);
			if (menu != null)
			{
				ActiveTool?.GenerateMenuItems(this, menu);
			}
		});
	}

	protected override void OnDestroy()
	{
		if (Inputs != null)
		{
			InteractionHandlerInputs inputs = Inputs;
			World.Input.UnregisterInputGroup(ref inputs);
			Inputs = null;
		}
		Dequip(localOnly: true);
		base.OnDestroy();
	}
}
