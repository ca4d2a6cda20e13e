namespace FenrefenEngine;

/// <summary>
/// The part of a spawnable object (an "entity": a text display, a color dialog, ...) that the
/// engine talks to, whatever object the user picked for it. It knows its name field, who spawned
/// it and whether it is a spawned copy rather than the saved template.
/// </summary>
public abstract class EntityInterface : Component
{
	public readonly SyncRef<IField<string>> ItemName;

	public readonly UserRef SpawningUser;

	public readonly Sync<string> SpawningUserID;

	public readonly Sync<bool> IsInstance;

	/// <summary>
	/// The record tag the object is saved under in the inventory.
	/// </summary>
	protected abstract string ItemTag { get; }

	public void MarkInstance()
	{
		IsInstance.Value = true;
	}

	/// <summary>
	/// Names the spawned object and records the local user as its spawner.
	/// </summary>
	public void InitializeEntity(string name)
	{
		if (ItemName.Target != null)
		{
			ItemName.Target.Value = name;
		}
		SpawningUser.Target = LocalUser;
		SpawningUserID.Value = LocalUser?.UserID;
	}
}
