/*
 * Keeps synced freeform, open and curvature fields in step with the userspace dash, and only acts
 * in the userspace world. On each update, a field changed locally after the first pass is pushed
 * to the dash, and otherwise the dash's value is pulled in.
 */
namespace FenrefenEngine
{
	[Category(["Radiant UI"])]
	public class RadiantDashStateSync : Component
	{
		public readonly Sync<bool> IsFreeform;

		public readonly Sync<bool> IsOpen;

		public readonly Sync<float> Curvature;

		private bool _initialized;

		private UserspaceRadiantDash _cachedDash;

		protected override void OnCommonUpdate()
		{
			if (World != Userspace.UserspaceWorld)
			{
				return;
			}
			// Drop a destroyed cached dash so the lookup below can find the current one.
			if (_cachedDash != null && _cachedDash.IsDestroyed)
			{
				_cachedDash = null;
			}
			if (_cachedDash == null)
			{
				_cachedDash = World.GetGloballyRegisteredComponent<UserspaceRadiantDash>();
			}
			if (_cachedDash == null)
			{
				return;
			}
			// The first pass always pulls, so this component's initial values never overwrite the
			// dash.
			if (_initialized && IsFreeform.WasChanged)
			{
				_cachedDash.Freeform.Value = IsFreeform.Value;
			}
			else
			{
				IsFreeform.Value = _cachedDash.Freeform.Value;
			}
			if (_initialized && IsOpen.WasChanged)
			{
				_cachedDash.Open = IsOpen.Value;
			}
			else
			{
				IsOpen.Value = _cachedDash.Open;
			}
			if (_initialized && Curvature.WasChanged)
			{
				_cachedDash.Dash.Curvature.Value = Curvature;
			}
			else
			{
				Curvature.Value = (float)_cachedDash.Dash.Curvature;
			}
			// Clear the flags so only changes made after this pass count as pushes on the next
			// update.
			IsOpen.WasChanged = false;
			IsFreeform.WasChanged = false;
			Curvature.WasChanged = false;
			_initialized = true;
		}
	}
}
