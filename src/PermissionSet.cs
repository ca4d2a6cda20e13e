using System;
using System.Collections.Generic;

namespace FenrefenEngine;

/// <summary>
/// A role of the world's permissions: its name and the validators its users' changes must pass,
/// for every worker of the types they validate (global) or for one worker (instance). Roles earlier
/// in <see cref="PermissionController.Roles"/> are more powerful and compare greater.
/// </summary>
public class PermissionSet : SyncObject
{
	/// <summary>
	/// A validator of the role, for one worker when it has a target.
	/// </summary>
	public class ValidatorEntry : SyncObject
	{
		public readonly SyncRef<IWorkerPermissions> Validator;

		public readonly SyncRef<IWorker> Target;
	}

	public readonly Sync<string> RoleName;

	public readonly Sync<string> RoleDescription;

	public readonly SyncList<ValidatorEntry> GlobalChangeValidators;

	public readonly SyncList<ValidatorEntry> InstanceChangeValidators;

	/// <summary>
	/// The validator checks the changes of this role's users to all workers of its types.
	/// </summary>
	public void AddGlobal(IWorkerPermissions validator)
	{
		foreach (ValidatorEntry entry in GlobalChangeValidators)
		{
			if (entry.Validator.Target == validator)
			{
				return;
			}
		}
		GlobalChangeValidators.Add().Validator.Target = validator;
	}

	public void RemoveGlobal(IWorkerPermissions validator)
	{
		GlobalChangeValidators.RemoveAll((ValidatorEntry e) => e.Validator.Target == validator);
	}

	/// <summary>
	/// The validator checks the changes of this role's users to the one worker.
	/// </summary>
	public void AddInstance(IWorker target, IWorkerPermissions validator)
	{
		ValidatorEntry entry = InstanceChangeValidators.Add();
		entry.Target.Target = target;
		entry.Validator.Target = validator;
	}

	/// <summary>
	/// The validators of type P for the worker (by instance or type): the enabled global ones that
	/// validate its type, and those set for the instance.
	/// </summary>
	public void GetValidators<P>(IWorker instance, Type workerType, List<P> validators) where P : class, IWorkerPermissions
	{
		Type type = instance?.GetType() ?? workerType;
		foreach (ValidatorEntry entry in GlobalChangeValidators)
		{
			if (entry.Validator.Target is P validator && validator.Enabled && type != null && validator.ValidatesType(type))
			{
				validators.Add(validator);
			}
		}
		if (instance == null)
		{
			return;
		}
		foreach (ValidatorEntry entry in InstanceChangeValidators)
		{
			if (entry.Target.Target == instance && entry.Validator.Target is P validator && validator.Enabled)
			{
				validators.Add(validator);
			}
		}
	}

	/// <summary>
	/// Whether every validator of type P for the worker passes the check; with none, it may.
	/// </summary>
	public bool Check<P>(IWorker instance, Type workerType, Predicate<P> check) where P : class, IWorkerPermissions
	{
		List<P> validators = new List<P>();
		GetValidators(instance, workerType, validators);
		foreach (P validator in validators)
		{
			if (!check(validator))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Whether every enabled validator of type P of the role (the instance ones too when asked)
	/// passes the check; noValidatorState when it has none.
	/// </summary>
	public bool CheckAll<P>(Predicate<P> check, bool includeInstance, bool noValidatorState) where P : class, IWorkerPermissions
	{
		bool any = false;
		foreach (ValidatorEntry entry in GlobalChangeValidators)
		{
			if (entry.Validator.Target is P validator && validator.Enabled)
			{
				any = true;
				if (!check(validator))
				{
					return false;
				}
			}
		}
		if (includeInstance)
		{
			foreach (ValidatorEntry entry in InstanceChangeValidators)
			{
				if (entry.Validator.Target is P validator && validator.Enabled)
				{
					any = true;
					if (!check(validator))
					{
						return false;
					}
				}
			}
		}
		return any || noValidatorState;
	}

	/// <summary>
	/// Queues a validation of the user's change to the worker with each validator of the role for it.
	/// </summary>
	internal void WorkerChanged(Worker worker, User user, List<ValidationTask> validations)
	{
		List<IWorkerPermissions> validators = new List<IWorkerPermissions>();
		GetValidators(worker, null, validators);
		if (validators.Count == 0)
		{
			return;
		}
		foreach (IWorkerPermissions validator in validators)
		{
			validations.Add(new ValidationTask(validator, validator.DefaultViolationAction, worker, user));
		}
		worker.IsScheduledForValidation = true;
	}

	/// <summary>
	/// How powerful the role is: higher for roles earlier in the world's list, -1 for none.
	/// </summary>
	private static int Power(PermissionSet role)
	{
		if (role == null || role.IsRemoved)
		{
			return -1;
		}
		SyncList<PermissionSet> roles = role.World.Permissions.Roles;
		int index = roles.IndexOfElement(role);
		return index < 0 ? -1 : roles.Count - index;
	}

	public static bool operator <(PermissionSet a, PermissionSet b)
	{
		return Power(a) < Power(b);
	}

	public static bool operator >(PermissionSet a, PermissionSet b)
	{
		return Power(a) > Power(b);
	}

	public static bool operator <=(PermissionSet a, PermissionSet b)
	{
		return Power(a) <= Power(b);
	}

	public static bool operator >=(PermissionSet a, PermissionSet b)
	{
		return Power(a) >= Power(b);
	}

	public override string ToString()
	{
		return "Role " + RoleName.Value;
	}
}
