using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine
{
	public partial class InteractionLaser
	{
		/// <summary>
		/// Casts the laser from origin along direction (both global) for its owner: the nearest
		/// accepted hit becomes the current hit (and its interaction target the current target),
		/// the laser point goes there, or to the far distance when nothing is hit. With a fixed
		/// distance (something held on the laser) no cast is made and the point stays that far
		/// along the ray. The point is streamed to the other users.
		/// </summary>
		public void UpdateLaser(in float3 origin, in float3 direction, bool active, float? fixedDistance = null)
		{
			float3 dir = direction.Normalized;
			_currentLocalOrigin = Slot.GlobalPointToLocal(in origin);
			_currentLocalDir = Slot.GlobalDirectionToLocal(in dir);
			InteractionHandler handler = _handler.Target;
			if (handler?.StreamDriver != null)
			{
				handler.StreamDriver.IsLaserActive = active;
			}
			if (!active)
			{
				if (_lastHit.Target != null)
				{
					SetNewTarget(null);
				}
				_lastLaserHit = default(LaserHit);
				return;
			}
			float distance;
			if (fixedDistance.HasValue)
			{
				distance = fixedDistance.Value;
			}
			else
			{
				List<RaycastHit> hits = Pool.BorrowList<RaycastHit>();
				List<RaycastPortalHit> portalHits = Pool.BorrowList<RaycastPortalHit>();
				float scale = LocalUserRoot?.Slot.GlobalScale.x ?? 1f;
				RunRaycast(origin, dir, FAR_DISTANCE * scale, 0.1f * scale, GetToolForHitFiltering(), hits, portalHits);
				hits.Sort();
				Slot target = null;
				if (hits.Count > 0)
				{
					RaycastHit hit = hits[0];
					target = hit.Collider.Slot;
					_lastLaserHit = GetLaserHit(hit, (portalHits.Count > 0) ? GetTouchable(target) : null, portalHits);
					_lastDirectHitDistance = _lastLaserHit.directHit.Distance;
					distance = _lastDirectHitDistance;
				}
				else
				{
					_lastLaserHit = default(LaserHit);
					distance = FAR_DISTANCE * scale;
				}
				Pool.Return(ref hits);
				Pool.Return(ref portalHits);
				if (target != _lastHit.Target)
				{
					SetNewTarget(target);
				}
			}
			_currentDistance = distance;
			float3 point = origin + dir * distance;
			_lastInteractionTargetPoint = point;
			_currentPoint = LocalUserRoot != null ? LocalUserRoot.Slot.GlobalPointToLocal(in point) : point;
			if (handler?.StreamDriver != null)
			{
				handler.StreamDriver.LaserTargetPoint = Slot.GlobalPointToLocal(in point);
			}
			InteractionDescription description = CurrentInteractionTarget?.GetInteractionDescription(this) ?? default(InteractionDescription);
			if (ShouldUpdateCursor(description))
			{
				CurrentCursor = description.cursor;
				UpdateCursor();
			}
		}

		/// <summary>
		/// Shows the laser while it is active (to its owner, or to others when shown to them) and
		/// puts its point slot and cursor at the targeted point.
		/// </summary>
		private void UpdateLaserVisual()
		{
			InteractionHandler handler = _handler.Target;
			if (handler?.StreamDriver == null)
			{
				return;
			}
			bool active = handler.StreamDriver.IsLaserActive && (IsLocalUserOwner || ShowLaserToOthers);
			_laserLerp = MathX.Progress01(_laserLerp, Time.Delta * SmoothSpeed.Value, active);
			float3 localPoint = handler.StreamDriver.LaserTargetPoint;
			if (_laserVisible.IsLinkValid)
			{
				_laserVisible.Target.Value = _laserLerp > 0f;
			}
			if (_cursorVisible.IsLinkValid)
			{
				_cursorVisible.Target.Value = active && _lastHit.Target != null;
			}
			if (_pointSlotPos.IsLinkValid)
			{
				_pointSlotPos.Target.Value = localPoint;
			}
			if (_actualPoint.IsLinkValid)
			{
				_actualPoint.Target.Value = localPoint;
			}
			if (_directPoint.IsLinkValid)
			{
				_directPoint.Target.Value = localPoint;
			}
		}

		/// <summary>
		/// Shows the current cursor (the factory's default when the target gives none).
		/// </summary>
		private void UpdateCursor()
		{
			InteractionCursor cursor = CurrentCursor ?? CursorFactory?.Default() ?? InteractionCursor.Default;
			if (_cursorTexture.Target != null)
			{
				_cursorTexture.Target.URL.Value = cursor.icon;
			}
			_cursorTint.Value = cursor.tint;
			if (_cursorRoot.Target != null)
			{
				_cursorRoot.Target.LocalScale = float3.One * cursor.sizeMultiplier;
			}
		}
	}
}
