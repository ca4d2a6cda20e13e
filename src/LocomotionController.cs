/*
 * Manages a user's locomotion through an ordered list of locomotion modules, one of which is
 * selected by a synced index. On every update it activates, deactivates and ticks the selected
 * module for the local user. When no module runs, a fallback CharacterController on the same slot
 * simulates the user instead. Ground contact returned by the module's Update is stored as the
 * current and last ground collider, and these drive the reported locomotion state. Permission
 * checks decide which modules may be used and clamp scale changes, and a stack of former parents
 * lets the user nest into spaces and pop back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine;

[DefaultUpdateOrder(-1_000_000)]
[Category(["Users/Controllers"])]
public partial class LocomotionController : UserRootComponent
{
	public const string LOCOMOTION_SETTING_BASE = "Input.LocomotionMode";

	public const string LOCOMOTION_MODULE = "Input.LocomotionMode.LastModule";

	public const string LOCOMOTION_MODULE_PREV = "Input.LocomotionMode.PreviousModule";

	public const string LEGACY_PRIMARY_LOCOMOTION_CONTROLLER = "Input.PrimaryLocomotionController";

	public ILocomotionModule ActiveModule
	{
		get
		{
			if (LocomotionModules.Count == 0)
			{
				return null;
			}
			if (ActiveModuleIndex.Value < 0)
			{
				return null;
			}
			// The stored index can grow past the list size, because NextLocomotionModule and
			// ValidateLocomotionMode only increment it, so the modulo wraps it: index 5 with 3
			// modules selects module 2. A negative index means no module.
			return LocomotionModules[ActiveModuleIndex.Value % LocomotionModules.Count];
		}
		set
		{
			if (value == null)
			{
				// -1 is the "no module" marker that the getter returns null for.
				ActiveModuleIndex.Value = -1;
				return;
			}
			int moduleIndex = LocomotionModules.IndexOf(value);
			if (moduleIndex < 0)
			{
				UniLog.Warning("Assigned Active Module isn't in the list of LocomotionModules, adding.");
				// An unknown module is appended so that the index can point at it.
				LocomotionModules.Add(value);
				ActiveModuleIndex.Value = LocomotionModules.Count - 1;
			}
			else
			{
				ActiveModuleIndex.Value = moduleIndex;
			}
			// The assigned module is still permission-checked, so it may be replaced by the next
			// allowed module or cleared.
			ValidateLocomotionMode();
		}
	}

	public bool CanScale
	{
		get
		{
			if (LastActiveModule?.CanScale == true)
			{
				// Input suppression blocks scaling even when the module supports it; crouching
				// below follows the same rule.
				return !IsInputSupressed;
			}
			return false;
		}
	}

	public bool CanCrouch
	{
		get
		{
			if (LastActiveModule?.CanCrouch == true)
			{
				return !IsInputSupressed;
			}
			return false;
		}
	}

	public float3 MovementDelta => LastActiveModule?.MovementDelta ?? float3.Zero;

	/// <summary>
	/// Any listed component suppresses locomotion; null entries are pruned on every update.
	/// </summary>
	public bool IsSupressed => SupressSources.Count > 0;

	public bool IsInputSupressed => InputSupressSources.Count > 0;

	public readonly Sync<bool> ScalingEnabled;

	public readonly SyncRefList<Component> SupressSources;

	public readonly SyncRefList<Component> InputSupressSources;

	public Slot LocomotionModulesRoot => Slot.FindChildOrAdd("Locomotion Modules");

	public readonly SyncRefList<ILocomotionModule> LocomotionModules;

	public readonly Sync<int> ActiveModuleIndex;

	[OldName("SyncActiveLocomotionModule")]
	public readonly Sync<bool> FindUserPreferredModule;

	/// <summary>
	/// The user counts as grounded exactly when the active module's last Update reported a
	/// collider.
	/// </summary>
	public bool IsOnGround => _currentGroundCollider.Target != null;

	public LocomotionState LocomotionState
	{
		get
		{
			if (IsOnGround)
			{
				return LocomotionState.OnGround;
			}
			ILocomotionModule activeModule = ActiveModule;
			if (activeModule == null)
			{
				return LocomotionState.Floating;
			}
			LocomotionArchetype? locomotionArchetype = activeModule.LocomotionArchetype;
			if (locomotionArchetype.HasValue)
			{
				switch (locomotionArchetype.GetValueOrDefault())
				{
				case LocomotionArchetype.Walk:
					// Only a walking module that is off the ground counts as in air; every other
					// archetype, a missing archetype or having no module reads as floating.
					return LocomotionState.InAir;
				case LocomotionArchetype.Teleport:
				case LocomotionArchetype.NoClip:
				case LocomotionArchetype.Fly:
				case LocomotionArchetype.ThreeAxisNoClip:
				case LocomotionArchetype.ThreeAxisFly:
				case LocomotionArchetype.ZeroG:
				case LocomotionArchetype.GrabWorld:
				case LocomotionArchetype.NoLocomotion:
					return LocomotionState.Floating;
				}
			}
			return LocomotionState.Floating;
		}
	}

	public ILocomotionModule TryFindModule(Predicate<ILocomotionModule> filter)
	{
		// Null list entries are skipped, and the first match in list order is returned, or null if
		// none matches.
		return LocomotionModules.FirstOrDefault((ILocomotionModule m) => m != null && filter(m));
	}

	public ICollider CurrentGroundCollider => _currentGroundCollider.Target;

	public ICollider LastGroundCollider => _lastGroundCollider.Target;

	protected readonly SyncRef<ICollider> _currentGroundCollider;

	protected readonly SyncRef<ICollider> _lastGroundCollider;

	public readonly SyncDelegate<Action<LocomotionController>> OnInitialized;

	private ILocomotionModule LastActiveModule
	{
		get
		{
			// A destroyed module is treated as absent, so CanScale, CanCrouch and MovementDelta
			// fall back to their defaults.
			if (_lastActiveModule == null || _lastActiveModule.IsDestroyed)
			{
				return null;
			}
			return _lastActiveModule;
		}
	}

	protected readonly SyncRefList<Slot> _parentHierarchy;

	protected readonly SyncRef<CharacterController> _dummyCharacterController;

	private ILocomotionModule _lastActiveModule;

	private GeneralLocomotionInputs _inputs;

	protected override void OnStart()
	{
		base.OnStart();
		// Inputs are created only for the local user's controller; OnCommonUpdate applies the same
		// guard before it reads them.
		if (IsUnderLocalUser)
		{
			_inputs = new GeneralLocomotionInputs();
			Input.RegisterInputGroup(_inputs, this);
			if (FindUserPreferredModule.Value)
			{
				StartTask(ActivatePreferredModule);
			}
		}
	}

	private async Task ActivatePreferredModule()
	{
		// Waits for the active locomotion settings, then asks them to choose among the archetypes
		// the listed modules actually provide.
		LocomotionSettings activeSettingAsync = await Settings.GetActiveSettingAsync<LocomotionSettings>();
		HashSet<LocomotionArchetype> archetypes = Pool.BorrowHashSet<LocomotionArchetype>();
		foreach (ILocomotionModule locomotionModule in LocomotionModules)
		{
			if (locomotionModule != null && locomotionModule.LocomotionArchetype.HasValue)
			{
				archetypes.Add(locomotionModule.LocomotionArchetype.Value);
			}
		}
		LocomotionArchetype? preferredArchetype = activeSettingAsync.GetPreferredArchetype(archetypes);
		// The pooled set is returned before the result is used, so it must not be touched
		// afterwards.
		Pool.Return(ref archetypes);
		if (preferredArchetype.HasValue)
		{
			ILocomotionModule preferredModule = TryFindModule((ILocomotionModule m) => m.LocomotionArchetype == preferredArchetype);
			if (preferredModule != null)
			{
				// Goes through the setter, so the preferred module is still validated against
				// permissions.
				ActiveModule = preferredModule;
			}
		}
	}

	protected override void OnCommonUpdate()
	{
		base.OnCommonUpdate();
		if (!IsUnderLocalUser || LocalUserRoot == null)
		{
			return;
		}
		if (_dummyCharacterController.Target == null)
		{
			// The fallback controller is attached lazily on the first update and bound to the user
			// root and head.
			CharacterController characterController = (_dummyCharacterController.Target = Slot.GetComponentOrAttach<CharacterController>());
			characterController.CharacterRoot.Target = Slot.ActiveUserRoot.Slot;
			characterController.HeadReference.Target = characterController.Slot.ActiveUserRoot.HeadSlot;
		}
		OnInitialized.Target?.Invoke(this);
		// The callback is cleared after the call, so it fires only once.
		OnInitialized.Target = null;
		if (LocomotionModules.Count > 1)
		{
			if (_inputs.NextModule.Pressed)
			{
				// Next and previous step cyclically; for example, index 2 of 3 modules advances to
				// 0.
				ActiveModuleIndex.Value = MathX.Repeat(ActiveModuleIndex.Value + 1, LocomotionModules.Count);
			}
			if (_inputs.PreviousModule.Pressed)
			{
				ActiveModuleIndex.Value = MathX.Repeat(ActiveModuleIndex.Value - 1, LocomotionModules.Count);
			}
		}
		if (CanScale && ScalingEnabled.Value)
		{
			Analog value = _inputs.SelfScaleDelta.Value;
			AdjustGlobalScale((float)value);
		}
		SupressSources.RemoveAll((Component cmp) => cmp == null);
		InputSupressSources.RemoveAll((Component cmp) => cmp == null);
		// Suppression disables the module entirely, while input suppression keeps it running with
		// its inputs off.
		ILocomotionModule locomotionModule = (IsSupressed ? null : ActiveModule);
		locomotionModule?.SetInputsActive(!IsInputSupressed);
		if (_lastActiveModule != locomotionModule)
		{
			// The fallback controller simulates the local user only while no module is active and
			// is disabled otherwise, so it does not run alongside a module.
			if (locomotionModule == null)
			{
				_dummyCharacterController.Target.Enabled = true;
				_dummyCharacterController.Target.SimulatingUser.Target = LocalUser;
			}
			else
			{
				_dummyCharacterController.Target.Enabled = false;
				_dummyCharacterController.Target.SimulatingUser.Target = null;
			}
			// A destroyed previous module is dropped first, so it is neither deactivated nor
			// passed to the new module as its predecessor.
			if (_lastActiveModule?.IsDestroyed ?? false)
			{
				_lastActiveModule = null;
			}
			_lastActiveModule?.DeactivateModule();
			// The old module is deactivated before the new one is activated and handed the old
			// one.
			locomotionModule?.ActivateModule(this, _lastActiveModule);
			_lastActiveModule = locomotionModule;
		}
		if (locomotionModule != null)
		{
			ICollider collider = locomotionModule.Update();
			if (collider != _currentGroundCollider.Target)
			{
				_currentGroundCollider.Target = collider;
				// The last ground collider keeps the most recent non-null contact, so it survives
				// leaving the ground.
				if (collider != null)
				{
					_lastGroundCollider.Target = collider;
				}
			}
		}
		else
		{
			// With no module active, the fallback controller is kept kinematic.
			_dummyCharacterController.Target.ForceKinematic = true;
		}
	}

	protected override void OnChanges()
	{
		base.OnChanges();
		// Controllers of other users are rechecked whenever synced data changes while the world is
		// focused.
		if (!IsUnderLocalUser && base.World.Focus == World.WorldFocus.Focused)
		{
			ValidateLocomotionMode();
		}
	}

	public override void OnFocusChanged(World.WorldFocus focus)
	{
		if (focus == World.WorldFocus.Focused && IsUnderLocalUser)
		{
			ValidateLocomotionMode();
		}
	}

	public void NextLocomotionModule()
	{
		if (ActiveModuleIndex.Value < 0)
		{
			ActiveModuleIndex.Value = 0;
		}
		else
		{
			// The increment is unbounded, and the getter's modulo wraps it.
			ActiveModuleIndex.Value++;
		}
		ValidateLocomotionMode();
	}

	public void ValidateLocomotionMode()
	{
		ILocomotionModule activeModule = ActiveModule;
		// Steps forward until a usable module is found; if the index cycles back to the starting
		// module, nothing is usable and the active module is cleared.
		while (!CanUseCurrentModule)
		{
			ActiveModuleIndex.Value++;
			if (ActiveModule == activeModule)
			{
				ActiveModule = null;
				break;
			}
		}
	}

	public bool CanUseModule(ILocomotionModule module)
	{
		User activeUser = Slot.ActiveUser;
		return Permissions.Check(this, (LocomotionPermissions p) => p.CanUseLocomotion(module, activeUser), activeUser);
	}

	public bool CanUseCurrentModule => CanUseModule(ActiveModule);

	public void NestIntoSpace(Slot space)
	{
		// Skipped when the slot is already inside the space or the space is already recorded as an
		// earlier parent, so it is not pushed twice here.
		if (Slot.Parent != space && !_parentHierarchy.Contains(space))
		{
			_parentHierarchy.Add(Slot.Parent);
			Slot.Parent = space;
		}
	}

	public void PopOutOfSpace(Slot space)
	{
		if (Slot.Parent == space)
		{
			Slot parent = null;
			if (_parentHierarchy.Count > 0)
			{
				// Restores the most recently saved parent; with an empty stack, the parent becomes
				// null.
				parent = _parentHierarchy[_parentHierarchy.Count - 1];
				_parentHierarchy.RemoveAt(_parentHierarchy.Count - 1);
			}
			Slot.Parent = parent;
		}
		else
		{
			// When the slot is not currently inside the space, any recorded entries for that space
			// are removed instead.
			_parentHierarchy.RemoveAll(space);
		}
	}

	public void ClearParentHierarchy()
	{
		_parentHierarchy.Clear();
	}

	public void AdjustGlobalScale(float delta)
	{
		if (delta != 0f)
		{
			float globalScale = base.World.LocalUser.Root.GlobalScale;
			// Scaling is multiplicative: a delta of 0.1 at scale 2 gives 2.2, and a zero delta
			// does nothing.
			SetGlobalScale(globalScale * (1f + delta));
		}
	}

	public void SetGlobalScale(float newScale)
	{
		// The hard range is applied first, then each LocomotionPermissions validator may narrow
		// the value further in turn.
		newScale = MathX.Clamp(newScale, 1E-06f, 1E+16f);
		UserRoot root = base.World.LocalUser.Root;
		float3 feetPosition = root.FeetPosition;
		List<LocomotionPermissions> validators = Pool.BorrowList<LocomotionPermissions>();
		Permissions.GetValidators(this, validators, Slot.ActiveUser);
		foreach (LocomotionPermissions item in validators)
		{
			newScale = item.ClampScale(newScale, Slot.ActiveUser);
		}
		Pool.Return(ref validators);
		root.GlobalScale = newScale;
		// The feet position is captured before scaling and restored after it, so the user scales
		// around their feet.
		root.FeetPosition = feetPosition;
	}

	public bool CanUseAnyLocomotion()
	{
		// Unlike CanUseModule, this check passes null as the user argument.
		return Permissions.Check(this, (LocomotionPermissions p) => p.CanUseAnyLocomotion(this, Slot.ActiveUser), null);
	}
}
