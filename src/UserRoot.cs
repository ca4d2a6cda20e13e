using System;
using System.Collections.Generic;
using Elements.Core;
using FenrefenEngine.CommonAvatar;

namespace FenrefenEngine;

/// <summary>
/// Marks the root slot of a user's presence in the world (their avatar and everything they
/// carry); the slots under it belong to <see cref="ActiveUser"/>. The user components under it
/// register with it, and it tells where the user's head, view and feet are.
/// </summary>
[SingleInstancePerSlot]
public partial class UserRoot : Component
{
	/// <summary>
	/// The points of the user that things are placed at.
	/// </summary>
	public enum UserNode
	{
		Root,
		Head,
		View,
		Feet
	}

	protected readonly SyncRef<User> _activeUser;

	protected readonly SyncRef<Slot> _headSlot;

	/// <summary>
	/// Where the user's view is, when it isn't their head (e.g. a camera they look through).
	/// </summary>
	public readonly SyncRef<Slot> OverrideView;

	/// <summary>
	/// Where the user's root is moved to, when it isn't this slot.
	/// </summary>
	public readonly SyncRef<Slot> OverrideRoot;

	/// <summary>
	/// The listener the user hears the world through.
	/// </summary>
	public readonly SyncRef<AudioListener> PrimaryListener;

	public readonly SyncRef<IRenderSettingsSource> RenderSettings;

	public readonly SyncRef<ScreenController> ScreenController;

	protected readonly Sync<float> _desktopFOV;

	private readonly List<UserRootComponent> registeredComponents = new List<UserRootComponent>();

	private User registeredUser;

	/// <summary>
	/// The user whose root this is; set when the user is spawned into it.
	/// </summary>
	public User ActiveUser
	{
		get
		{
			return _activeUser.Target;
		}
		set
		{
			_activeUser.Target = value;
			// Registered at once, so the user's Root is this root for the builders that follow.
			UpdateUserRegistration();
		}
	}

	/// <summary>
	/// The slot that follows the user's head, once their avatar gives one.
	/// </summary>
	public Slot HeadSlot
	{
		get
		{
			return _headSlot.Target;
		}
		set
		{
			_headSlot.Target = value;
		}
	}

	/// <summary>
	/// Set once the user's head was first placed.
	/// </summary>
	public bool ReceivedFirstPositionalData { get; private set; }

	/// <summary>
	/// The field of view of the user's desktop view, in degrees.
	/// </summary>
	public float DesktopFOV
	{
		get
		{
			return _desktopFOV.Value;
		}
		set
		{
			_desktopFOV.Value = value;
		}
	}

	public float3 HeadPosition => HeadSlot?.GlobalPosition ?? Slot.GlobalPosition;

	public floatQ HeadRotation => HeadSlot?.GlobalRotation ?? Slot.GlobalRotation;

	public float3 LocalHeadPosition => Slot.GlobalPointToLocal(HeadPosition);

	/// <summary>
	/// The head's rotation about the root's up axis alone: where the user faces.
	/// </summary>
	public floatQ HeadFacingRotation
	{
		get
		{
			float3 up = Slot.Up;
			float3 forward = HeadRotation * float3.Forward;
			forward -= up * MathX.Dot(forward, up);
			if (forward.SqrMagnitude < 1E-08f)
			{
				forward = Slot.Forward;
			}
			return floatQ.LookRotation(forward.Normalized, up);
		}
	}

	public float3 ViewPosition => OverrideView.Target?.GlobalPosition ?? HeadPosition;

	public floatQ ViewRotation => OverrideView.Target?.GlobalRotation ?? HeadRotation;

	/// <summary>
	/// The point under the head on the root's ground; set, the root moves so its feet land there.
	/// </summary>
	public float3 FeetPosition
	{
		get
		{
			float3 head = LocalHeadPosition;
			return Slot.LocalPointToGlobal(new float3(head.x, 0f, head.z));
		}
		set
		{
			Slot.GlobalPosition += value - FeetPosition;
		}
	}

	/// <summary>
	/// The user's scale in the world (the root's uniform global scale).
	/// </summary>
	public float GlobalScale
	{
		get
		{
			return Slot.GlobalScale.x;
		}
		set
		{
			Slot.GlobalScale = float3.One * value;
		}
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		_desktopFOV.Value = 60f;
		Slot.NotifyActiveUserRootChanged();
	}

	protected override void OnStart()
	{
		base.OnStart();
		UpdateUserRegistration();
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		UpdateUserRegistration();
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (!ReceivedFirstPositionalData && HeadSlot != null && HeadSlot.LocalPosition != float3.Zero)
		{
			ReceivedFirstPositionalData = true;
		}
	}

	protected override void OnDestroy()
	{
		registeredUser?.UnregisterUserRoot(this);
		registeredUser = null;
		Slot.NotifyActiveUserRootChanged();
		base.OnDestroy();
	}

	private void UpdateUserRegistration()
	{
		if (registeredUser == ActiveUser)
		{
			return;
		}
		registeredUser?.UnregisterUserRoot(this);
		registeredUser = ActiveUser;
		registeredUser?.RegisterUserRoot(this);
	}

	public void RegisterComponent(UserRootComponent component)
	{
		if (!registeredComponents.Contains(component))
		{
			registeredComponents.Add(component);
		}
	}

	public void UnregisterComponent(UserRootComponent component)
	{
		registeredComponents.Remove(component);
	}

	/// <summary>
	/// The first registered component of type T the filter takes.
	/// </summary>
	public T GetRegisteredComponent<T>(Predicate<T> filter = null) where T : class
	{
		foreach (UserRootComponent component in registeredComponents)
		{
			if (component is T typed && !component.IsRemoved && (filter == null || filter(typed)))
			{
				return typed;
			}
		}
		return null;
	}

	public List<T> GetRegisteredComponents<T>(Predicate<T> filter = null) where T : class
	{
		List<T> list = new List<T>();
		foreach (UserRootComponent component in registeredComponents)
		{
			if (component is T typed && !component.IsRemoved && (filter == null || filter(typed)))
			{
				list.Add(typed);
			}
		}
		return list;
	}

	public float3 GetGlobalPosition(UserNode node)
	{
		return node switch
		{
			UserNode.Head => HeadPosition,
			UserNode.View => ViewPosition,
			UserNode.Feet => FeetPosition,
			_ => Slot.GlobalPosition,
		};
	}

	public floatQ GetGlobalRotation(UserNode node)
	{
		return node switch
		{
			UserNode.Head => HeadRotation,
			UserNode.View => ViewRotation,
			UserNode.Feet => HeadFacingRotation,
			_ => Slot.GlobalRotation,
		};
	}

	/// <summary>
	/// Moves the root so that the node lands at the point.
	/// </summary>
	public void SetGlobalPosition(UserNode node, in float3 position)
	{
		Slot.GlobalPosition += position - GetGlobalPosition(node);
	}

	/// <summary>
	/// Turns the root about the node so that the node gets the rotation (about the up axis for
	/// the head and view, which the user turns themselves).
	/// </summary>
	public void SetGlobalRotation(UserNode node, in floatQ rotation)
	{
		float3 pivot = GetGlobalPosition(node);
		floatQ current = node == UserNode.Root ? Slot.GlobalRotation : GetGlobalRotation(node == UserNode.Feet ? UserNode.Feet : node);
		floatQ delta = rotation * current.Inverted;
		Slot.GlobalRotation = delta * Slot.GlobalRotation;
		Slot.GlobalPosition = pivot + delta * (Slot.GlobalPosition - pivot);
	}

	/// <summary>
	/// Places the user now and again after the next update, when their avatar has followed the
	/// root, so the placement holds.
	/// </summary>
	public void PositionReliably(Action position)
	{
		position();
		RunInUpdates(1, position);
	}
}
