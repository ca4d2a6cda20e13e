/*
 * Abstract base for components that place HapticPointSamplers on device haptic points. It links
 * itself to the HapticManager on the local user root at start and whenever the active user root
 * changes, registering as a mapper. The manager then calls UpdateHapticPointMapping, which runs
 * the subclass's MapPoints. Samplers are tracked per point in _samplers. When the device's points
 * change, the mapping is cleared and the manager is marked dirty so that mapping runs again.
 */
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	[Category("Input/Haptics")]
	public abstract partial class HapticPointMapper : Component, IHapticPointMapper
	{
		public readonly Sync<int> Priority;

		public readonly Sync<bool> ShowDebugVisuals;

		private Dictionary<HapticPoint, HapticPointSampler> _samplers = new Dictionary<HapticPoint, HapticPointSampler>();

		private HapticManager _manager;

		/// <summary>
		/// Exposes the synced priority that the manager sorts on and compares in TryRegisterPoint.
		/// </summary>
		int IHapticPointMapper.Priority => Priority.Value;

		protected override void OnAwake()
		{
			base.OnAwake();
			base.Slot.ActiveUserRootChanged += OnActiveUserRootChanged;
			InputInterface.HapticPointsChanged += InputInterface_HapticPointsChanged;
		}

		private void InputInterface_HapticPointsChanged()
		{
			// The device event's work is queued through RunSynchronously rather than done inside
			// the handler.
			RunSynchronously(delegate
			{
				if (IsUnderLocalUser)
				{
					RebuildMapping();
				}
			});
		}

		protected override void OnStart()
		{
			base.OnStart();
			UpdateLinking();
		}

		protected override void OnDispose()
		{
			base.Slot.ActiveUserRootChanged -= OnActiveUserRootChanged;
			InputInterface.HapticPointsChanged -= InputInterface_HapticPointsChanged;
			Unregister();
			base.OnDispose();
		}

		private void Unregister()
		{
			ClearMapping();
			if (_manager != null)
			{
				_manager.UnregisterMapper(this);
				_manager = null;
			}
		}

		private void UpdateLinking()
		{
			// Re-registers only when the root's manager differs from the linked one. Leaving the
			// local user's hierarchy unlinks the mapper and clears its samplers.
			if (LocalUserRoot != null && IsUnderLocalUser)
			{
				HapticManager registeredComponent = LocalUserRoot.GetRegisteredComponent<HapticManager>();
				if (registeredComponent != _manager)
				{
					Unregister();
					_manager = registeredComponent;
					_manager.RegisterMapper(this);
				}
			}
			else
			{
				Unregister();
			}
		}

		private void OnActiveUserRootChanged(Slot slot)
		{
			RunSynchronously(UpdateLinking);
		}

		public void UpdateHapticPointMapping(HapticManager manager)
		{
			MapPoints(manager);
		}

		/// <summary>
		/// Called by the manager when another mapper takes over this point; destroys the sampler's
		/// slot.
		/// </summary>
		public void RemoveHapticPointMapping(HapticPoint point)
		{
			if (_samplers.TryGetValue(point, out var value))
			{
				value.Slot.Destroy();
				_samplers.Remove(point);
			}
		}

		protected void RebuildMapping()
		{
			// Clearing first means MapPoints starts from no mapped points on the next pass.
			ClearMapping();
			_manager?.MarkMappersDirty();
		}

		protected void ClearMapping()
		{
			foreach (KeyValuePair<HapticPoint, HapticPointSampler> sampler in _samplers)
			{
				sampler.Value.Slot.Destroy();
			}
			_samplers.Clear();
		}

		protected bool IsMapped(HapticPoint point)
		{
			return _samplers.ContainsKey(point);
		}

		protected abstract void MapPoints(HapticManager manager);
	}
}
