/*
 * Fills a GridContainer on the same slot by reflection, calling the stored type's public static
 * InitializeGridContainer and GetVersion methods. Initialize and loading both start a task that
 * waits until the container is ready and then runs the initializer. It runs only when GetVersion
 * differs from the stored version. An unmodified container is cleared and initialized from -1,
 * while one the user edited keeps its facets and receives the old version. Lookup failures are
 * logged as warnings, and exceptions are logged as errors.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Elements.Core;

namespace FenrefenEngine;

[Category(new string[] { "Hidden" })]
public class GridContainerPreset : Component, IModifiedEventReceiver, IComponent, IComponentBase, IDestroyable, IWorker, IWorldElement, IUpdatable, IChangeable, IAudioUpdatable, IInitializable, ILinkable
{
	public const string VERSION_METHOD_NAME = "GetVersion";

	public const string INIT_METHOD_NAME = "InitializeGridContainer";

	protected readonly SyncType _initializer;

	protected readonly Sync<int> _initializedVersion;

	protected readonly Sync<bool> _isModified;

	public Type InitializerType => _initializer.Value;

	public void Initialize(Type type)
	{
		_initializer.Value = type;
		// Resetting to -1 makes the next run treat the container as never initialized, unless
		// GetVersion itself returns -1.
		_initializedVersion.Value = -1;
		this.StartTask(InitializeWhenReady);
	}

	protected override void OnAwake()
	{
		base.OnAwake();
		_initializedVersion.Value = -1;
	}

	private void RunInitializer()
	{
		Type type = _initializer.Value;
		if (!(type == null))
		{
			if (!(Slot.GetComponent<GridContainer>() is GridContainer container))
			{
				return;
			}
			MethodInfo methodInfo = type.GetMethod(INIT_METHOD_NAME, BindingFlags.Static | BindingFlags.Public);
			if (methodInfo == null)
			{
				UniLog.Warning($"Could not find {INIT_METHOD_NAME} method on {type}");
				return;
			}
			MethodInfo versionMethod = type.GetMethod(VERSION_METHOD_NAME, BindingFlags.Static | BindingFlags.Public);
			if (versionMethod == null)
			{
				UniLog.Warning($"Could not find {VERSION_METHOD_NAME} method on {type}");
				return;
			}
			try
			{
				if (!(methodInfo.CreateDelegate(typeof(GridContainerInitializer)) is GridContainerInitializer init))
				{
					UniLog.Warning($"{INIT_METHOD_NAME} method on {type} has a wrong signature");
				}
				else if (!(versionMethod.CreateDelegate(typeof(GridContainerVersionFetcher)) is GridContainerVersionFetcher versionFetcher))
				{
					UniLog.Warning($"{VERSION_METHOD_NAME} method on {type} has a wrong signature");
				}
				else
				{
					int newVersion = versionFetcher();
					int oldVersion = _initializedVersion.Value;
					UniLog.Log($"Running Initializer: {methodInfo.DeclaringType.Name}, OldVersion: {oldVersion}, NewVersion: {newVersion}, Modified: {_isModified.Value}");
					// Example: stored 2 and GetVersion returns 3. An unmodified container loses
					// all facets and init gets -1, while a modified one keeps them and init gets
					// 2. Afterwards 3 is stored.
					if (newVersion != oldVersion)
					{
						if (!_isModified.Value)
						{
							oldVersion = -1;
							container.DestroyAllFacets();
						}
						init(container, oldVersion);
						_initializedVersion.Value = newVersion;
					}
				}
			}
			catch (Exception ex)
			{
				UniLog.Error($"Exception trying to call {"InitializeGridContainer"} on {type}:\n{ex}");
			}
		}
	}

	protected override void OnLoading(DataTreeNode node, LoadControl control)
	{
		base.OnLoading(node, control);
		this.StartTask(InitializeWhenReady);
	}

	private async Task<bool> InitializeWhenReady()
	{
		GridContainer container = Slot.GetComponent<GridContainer>();
		if (container == null)
		{
			return false;
		}
		// Polls once per update until the container reports ready.
		while (!container.IsReady)
		{
			await default(NextUpdate);
		}
		RunInitializer();
		return true;
	}

	public void Modified(IComponent modifiedComponent)
	{
		// Only edits to a GridContainer set the flag. Nothing here clears it, so later version
		// changes keep the existing facets.
		if (modifiedComponent is GridContainer)
		{
			_isModified.Value = true;
		}
	}
}
