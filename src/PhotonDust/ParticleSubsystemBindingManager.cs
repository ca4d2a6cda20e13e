/*
 * Base for objects that tie one particle subsystem to a system binding manager. The constructor
 * subscribes to the subsystem's parameter and destroyed events. A parameter event marks this
 * object dirty and registers it with the system manager. UpdateParameters later clears the flag
 * and calls the subclass hook, and Remove unsubscribes and hands off to OnRemove. After Remove,
 * updates and destroy notifications are ignored.
 */
using System;

namespace FenrefenEngine.PhotonDust;

public abstract class ParticleSubsystemBindingManager
{
	public ParticleSystemBindingManager BindingManager { get; private set; }

	public abstract IParticleSystemSubsystem Subsystem { get; }

	public bool ParametersDirty { get; private set; }

	public bool IsRemoved { get; private set; }

	internal bool IsInUse;

	public abstract int Index { set; }

	public ParticleSubsystemBindingManager(ParticleSystemBindingManager bindingManager, IParticleSystemSubsystem subsystem)
	{
		BindingManager = bindingManager;
		subsystem.ParametersUpdated += OnParametersUpdated;
		subsystem.SubsystemDestroyed += OnModuleDestroyed;
	}

	public void MarkParametersDirty()
	{
		// Registers only on the clean-to-dirty change, so repeated events before the next update
		// add this object once.
		if (!ParametersDirty)
		{
			ParametersDirty = true;
			BindingManager.RegisterDirtySubsystem(this);
		}
	}

	private void OnModuleDestroyed(IParticleSystemSubsystem obj)
	{
		if (!IsRemoved)
		{
			OnMarkMappingDirty();
		}
	}

	private void OnParametersUpdated(IParticleSystemSubsystem obj)
	{
		MarkParametersDirty();
	}

	internal void UpdateParameters()
	{
		if (!IsRemoved)
		{
			ParametersDirty = false;
			OnUpdateParameters();
		}
	}

	internal void Remove()
	{
		// Remove may run once; a second call throws.
		if (IsRemoved)
		{
			throw new InvalidOperationException("This module has already been removed");
		}
		IsRemoved = true;
		// Unsubscribing goes through Subsystem, so it must return the object passed to the
		// constructor for the handlers to come off.
		Subsystem.ParametersUpdated -= OnParametersUpdated;
		Subsystem.SubsystemDestroyed -= OnModuleDestroyed;
		OnRemove();
	}

	protected abstract void OnMarkMappingDirty();

	protected abstract void OnUpdateParameters();

	protected abstract void OnRemove();
}
