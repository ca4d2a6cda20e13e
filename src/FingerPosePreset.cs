/*
 * Exposes one of the fixed poses in FingerPosePresets as a component, chosen by the synced
 * PresetPose value, so that FingerPoseHelper.GetSharedPreset can represent those static poses in
 * the data model. Every query forwards to the pose that CurrentSource picks.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

[Category("Users/Common Avatar System/Fingers")]
public class FingerPosePreset : Component, IFingerPoseSourceComponent
{
    public enum Preset
    {
        Idle,
        Fist,
        Point,
    }

    public readonly Sync<Preset> PresetPose;

    /// <summary>
    /// An enum value outside the three named presets yields null, which the members below treat as
    /// an invalid preset.
    /// </summary>
    private StaticFingerPose? CurrentSource => PresetPose.Value switch
    {
        Preset.Idle => FingerPosePresets.Idle,
        Preset.Fist => FingerPosePresets.Fist,
        Preset.Point => FingerPosePresets.Point,
        _ => null
    };

    /// <summary>
    /// With no valid preset, neither metacarpals nor either hand is reported as tracked.
    /// </summary>
    public bool TracksMetacarpals => CurrentSource?.TracksMetacarpals ?? false;

    public bool AreFingersTracking(Chirality chirality) => CurrentSource?.AreFingersTracking(chirality) ?? false;

    /// <summary>
    /// The GetFingerData overloads throw InvalidOperationException on an invalid preset, whereas
    /// TryGetFingerData reports failure instead.
    /// </summary>
    public void GetFingerData(BodyNode node, out float3 position, out floatQ rotation)
    {
        var source = CurrentSource;
        if (source is null)
        {
            throw new InvalidOperationException("Cannot get finger data for invalid preset");
        }

        source.GetFingerData(node, out position, out rotation);
    }

    public void GetFingerData(List<BodyNode> nodes, List<float3> positions, List<floatQ> rotations)
    {
        var source = CurrentSource;
        if (source is null)
        {
            throw new InvalidOperationException("Cannot get finger data for invalid preset");
        }
        
        source.GetFingerData(nodes, positions, rotations);
    }

    public void GetFingerData(Chirality chirality, List<float3> positions, List<floatQ> rotations)
    {
        var source = CurrentSource;
        if (source is null)
        {
            throw new InvalidOperationException("Cannot get finger data for invalid preset");
        }
        
        source.GetFingerData(chirality, positions, rotations);
    }

    public bool TryGetFingerData(BodyNode node, out float3 position, out floatQ rotation)
    {
        var source = CurrentSource;
        if (source is null)
        {
            // Failure still hands back a usable transform, with a zero position and an identity
            // rotation.
            position = default;
            rotation = floatQ.Identity;
            return false;
        }
        
        return source.TryGetFingerData(node, out position, out rotation);
    }
}
