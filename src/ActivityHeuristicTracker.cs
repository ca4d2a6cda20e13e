/*
 * Keeps the state needed to judge whether the user is active for one InputInterface: last head and
 * hand positions and rotations, timestamps of heuristic presses, and the time of last activity.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

public class ActivityHeuristicTracker
{
  public InputInterface? InputInterface { get; private set; }

  public Engine? Engine => this.InputInterface?.Engine;

  private float3 lastHeadPosition;
  private float3 lastLeftHandPosition;
  private float3 lastRightHandPosition;
  private floatQ lastHeadRotation = floatQ.Identity;
  private floatQ lastLeftHandRotation = floatQ.Identity;
  private floatQ lastRightHandRotation = floatQ.Identity;
  private List<DateTime> _heuristicPresses = new List<DateTime>();
  private DateTime lastActivity;

  public static float ACTIVITY_POSITION_THRESHOLD => 0.01f;

  public static float ACTIVITY_ANGLE_THRESHOLD => 1f;

  public DateTime LastActivity => this.lastActivity;

  public float LastActiveSecondsAgo
  {
    // Elapsed seconds since lastActivity, computed in UTC on both sides; for example, activity
    // stamped 2.5 s before now reads 2.5.
    get => (float) (DateTime.UtcNow - this.lastActivity).TotalSeconds;
  }

  private bool TryGetPress(Chirality side)
  {
    // A missing controller node or primary action yields false instead of throwing.
    return this.InputInterface.GetControllerNode(side)?.ActionPrimary?.Pressed ?? false;
  }

  public ActivityHeuristicTracker(InputInterface input)
  {
    this.InputInterface = input;
    // Starting the clock at construction makes LastActiveSecondsAgo begin near zero rather than
    // measuring from DateTime's default value.
    this.lastActivity = DateTime.UtcNow;
  }
}
