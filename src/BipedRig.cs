/*
 * Maps humanoid body-part kinds to scene slots for a character skeleton, keeping the result in the
 * synced Bones dictionary. Classification walks a BoneNode tree. Each bone name is matched against
 * keyword heuristics, and an ambiguous guess is moved along a canonical chain relative to its
 * parent's kind. A kind is dropped when required chain neighbours are missing above or below it,
 * and AssignBones then records the first slot found for each kind. Hand detection runs next: it
 * clears one side's finger entries and refills them either from geometry (five single-child
 * branches ranked by distance from the thumb) or from finger names. A rig counts as a biped only
 * when every minimal bone is present, after which a forward axis is guessed from hand, hip and
 * head positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using FenrefenEngine.UIX;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Component whose Bones map is the state every other member reads or rewrites; the static tables
/// below are filled once in the static constructor and shared by all instances.
/// </summary>
[Category("Rendering")]
public class BipedRig : Component, ICustomInspector
{
    /// <summary>
    /// An ordered run of body-part kinds, parent first, used to correct and validate
    /// classifications. When canSkipFirst is set, the first entry may be absent, so a bone whose
    /// parent is outside the chain starts at the second entry instead.
    /// </summary>
    private class Chain
    {
        public readonly List<BodyNode> bodyNodes;
        public readonly bool canSkipFirst;

        public Chain(bool canSkipFirst)
        {
            bodyNodes = new List<BodyNode>();
            this.canSkipFirst = canSkipFirst;
        }
    }

    /// <summary>
    /// This holds the canonical bone order for chains that are parented
    /// </summary>
    private static readonly List<Chain> BoneChains;

    /// <summary>
    /// Minimal body bones for a biped
    /// </summary>
    private static readonly BodyNode[] MinimalBiped;

    private static readonly BodyNode[] MinimalLeftHand;
    private static readonly BodyNode[] MinimalRightHand;

    /// <summary>
    /// Stays null until GuessForwardFlipped runs on a rig that passes IsBiped.
    /// </summary>
    public readonly Sync<float3?> ForwardAxis;

    /// <summary>
    /// Holds at most one slot per kind, because AssignBones only adds kinds that are not yet
    /// present and DetectHandRig removes a side's finger kinds before adding new ones.
    /// </summary>
    public readonly SyncRefDictionary<BodyNode, Slot> Bones;

    public override int Version => 2;

    /// <summary>
    /// Direct access to Bones; GuessForwardFlipped uses it only after IsBiped has confirmed that
    /// the keys it reads exist.
    /// </summary>
    public Slot this[BodyNode boneType]
    {
        get => Bones[boneType];
        set => Bones[boneType] = value;
    }

    /// <summary>
    /// Ignores the bool from TryGetTarget and returns the out value; callers such as DetectHandRigs
    /// treat a null result as an unmapped bone.
    /// </summary>
    public Slot? TryGetBone(BodyNode boneType)
    {
        Bones.TryGetTarget(boneType, out var v);
        return v;
    }

    /// <summary>
    /// Linear search over the values: returns the first kind mapped to this slot, or NONE when the
    /// slot is not mapped.
    /// </summary>
    public BodyNode GetBoneType(Slot bone)
    {
        foreach (KeyValuePair<BodyNode, Slot> entry in Bones)
        {
            if (entry.Value == bone)
            {
                return entry.Key;
            }
        }

        return BodyNode.NONE;
    }

    /// <summary>
    /// Linear scan of the 15 minimal biped kinds.
    /// </summary>
    public static bool IsRequiredBone(BodyNode node)
    {
        for (int i = 0; i < MinimalBiped.Length; i++)
        {
            if (MinimalBiped[i] == node)
            {
                return true;
            }
        }

        return false;
    }

    static BipedRig()
    {
        MinimalBiped =
        [
            BodyNode.Hips,
            BodyNode.Spine,
            BodyNode.Head,
            BodyNode.LeftUpperArm,
            BodyNode.LeftLowerArm,
            BodyNode.LeftHand,
            BodyNode.RightUpperArm,
            BodyNode.RightLowerArm,
            BodyNode.RightHand,
            BodyNode.LeftUpperLeg,
            BodyNode.LeftLowerLeg,
            BodyNode.LeftFoot,
            BodyNode.RightUpperLeg,
            BodyNode.RightLowerLeg,
            BodyNode.RightFoot
        ];
        MinimalLeftHand =
        [
            BodyNode.LeftThumb_Metacarpal,
            BodyNode.LeftThumb_Proximal,
            BodyNode.LeftThumb_Distal,
            BodyNode.LeftIndexFinger_Proximal,
            BodyNode.LeftIndexFinger_Intermediate,
            BodyNode.LeftIndexFinger_Distal,
            BodyNode.LeftMiddleFinger_Proximal,
            BodyNode.LeftMiddleFinger_Intermediate,
            BodyNode.LeftMiddleFinger_Distal,
            BodyNode.LeftRingFinger_Proximal,
            BodyNode.LeftRingFinger_Intermediate,
            BodyNode.LeftRingFinger_Distal,
            BodyNode.LeftPinky_Proximal,
            BodyNode.LeftPinky_Intermediate,
            BodyNode.LeftPinky_Distal
        ];
        MinimalRightHand =
        [
            BodyNode.RightThumb_Metacarpal,
            BodyNode.RightThumb_Proximal,
            BodyNode.RightThumb_Distal,
            BodyNode.RightIndexFinger_Proximal,
            BodyNode.RightIndexFinger_Intermediate,
            BodyNode.RightIndexFinger_Distal,
            BodyNode.RightMiddleFinger_Proximal,
            BodyNode.RightMiddleFinger_Intermediate,
            BodyNode.RightMiddleFinger_Distal,
            BodyNode.RightRingFinger_Proximal,
            BodyNode.RightRingFinger_Intermediate,
            BodyNode.RightRingFinger_Distal,
            BodyNode.RightPinky_Proximal,
            BodyNode.RightPinky_Intermediate,
            BodyNode.RightPinky_Distal
        ];
        // Each chain holds the inclusive range of enum values from its start to its end, so the
        // enum's declaration order defines chain membership and order. Chains that begin at a
        // shoulder or a non-thumb metacarpal may skip that first entry; the spine, leg and thumb
        // chains may not.
        BoneChains = new List<Chain>
        {
            GetChain(BodyNode.Hips, BodyNode.Head),
            GetChain(BodyNode.Neck, BodyNode.Jaw),
            GetChain(BodyNode.LeftShoulder, BodyNode.LeftHand, canSkipFirst: true),
            GetChain(BodyNode.LeftUpperLeg, BodyNode.LeftToes),
            GetChain(BodyNode.LeftThumb_Metacarpal, BodyNode.LeftThumb_Tip),
            GetChain(BodyNode.LeftIndexFinger_Metacarpal, BodyNode.LeftIndexFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.LeftMiddleFinger_Metacarpal, BodyNode.LeftMiddleFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.LeftRingFinger_Metacarpal, BodyNode.LeftRingFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.LeftPinky_Metacarpal, BodyNode.LeftPinky_Tip, canSkipFirst: true),
            GetChain(BodyNode.RightShoulder, BodyNode.RightHand, canSkipFirst: true),
            GetChain(BodyNode.RightUpperLeg, BodyNode.RightToes),
            GetChain(BodyNode.RightThumb_Metacarpal, BodyNode.RightThumb_Tip),
            GetChain(BodyNode.RightIndexFinger_Metacarpal, BodyNode.RightIndexFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.RightMiddleFinger_Metacarpal, BodyNode.RightMiddleFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.RightRingFinger_Metacarpal, BodyNode.RightRingFinger_Tip, canSkipFirst: true),
            GetChain(BodyNode.RightPinky_Metacarpal, BodyNode.RightPinky_Tip, canSkipFirst: true)
        };
    }

    /// <summary>
    /// Relies on the kinds between start and end being contiguous enum values; if end precedes
    /// start, the chain is empty.
    /// </summary>
    private static Chain GetChain(BodyNode start, BodyNode end, bool canSkipFirst = false)
    {
        Chain chain = new Chain(canSkipFirst);
        for (BodyNode node = start; node <= end; node++)
        {
            chain.bodyNodes.Add(node);
        }

        return chain;
    }

    /// <summary>
    /// Checks keys only, so a rig counts as a biped once all 15 minimal kinds have an entry.
    /// </summary>
    public bool IsBiped
    {
        get
        {
            BodyNode[] minimalBiped = MinimalBiped;
            foreach (BodyNode key in minimalBiped)
            {
                if (!Bones.ContainsKey(key))
                {
                    return false;
                }
            }

            return true;
        }
    }

    public bool HasLeftHandFingers => HasMinimalHand(Chirality.Left);

    public bool HasRightHandFingers => HasMinimalHand(Chirality.Right);

    /// <summary>
    /// The thumb needs at least two mapped segments, with its metacarpal counted. At least two of
    /// index through pinky need two segments each, not counting metacarpals. For example, an index
    /// finger with only a metacarpal and a proximal counts as one segment and fails.
    /// </summary>
    public bool HasMinimalHand(Chirality chirality)
    {
        if (FingerSegmentCount(FingerType.Thumb, chirality, excludeMetacarpal: false) < 2)
        {
            return false;
        }

        int fingerCount = 0;
        for (FingerType fingerType = FingerType.Index; fingerType <= FingerType.Pinky; fingerType++)
        {
            if (FingerSegmentCount(fingerType, chirality, excludeMetacarpal: true) >= 2)
            {
                fingerCount++;
            }
        }

        return fingerCount >= 2;
    }

    /// <summary>
    /// Counts Bones entries whose key is a finger of the given side and finger type, optionally
    /// leaving out the metacarpal.
    /// </summary>
    public int FingerSegmentCount(FingerType finger, Chirality chirality, bool excludeMetacarpal)
    {
        return Bones.Count((e) =>
        {
            if (e.Key.IsFinger() && e.Key.GetChirality() == chirality)
            {
                return (!excludeMetacarpal || e.Key.GetFingerSegmentType() != FingerSegmentType.Metacarpal) && e.Key.GetFingerType() == finger;
            }
            return false;
        });
    }

    /// <summary>
    /// Appends to the list without clearing it, so the caller controls reuse.
    /// </summary>
    public void GetMissingBipedBones(List<BodyNode> list)
    {
        BodyNode[] minimalBiped = MinimalBiped;
        foreach (BodyNode key in minimalBiped)
        {
            if (!Bones.ContainsKey(key))
            {
                list.Add(key);
            }
        }
    }

    /// <summary>
    /// Attaches the component first, so the rig exists before classification fills it. AssignBones
    /// must run before DetectHandRigs, because hand detection reads LeftHand and RightHand from
    /// Bones. A rig that fails IsBiped reports its missing kinds and is destroyed unless
    /// keepInvalid is set, in which case it is returned as is.
    /// </summary>
    public static BipedRig? ClassifyBiped(Slot slot, BoneNode root, bool keepInvalid = false, List<BodyNode>? missingBones = null)
    {
        BipedRig rig = slot.AttachComponent<BipedRig>();
        ClassifyBiped(root, rig);
        rig.AssignBones(root, ignoreDuplicates: false);
        rig.DetectHandRigs();
        if (!keepInvalid && !rig.IsBiped)
        {
            if (missingBones != null)
            {
                rig.GetMissingBipedBones(missingBones);
            }

            rig.Destroy();
            rig = null;
        }

        rig?.GuessForwardFlipped();
        return rig;
    }

    /// <summary>
    /// Uses the Spine slot as the reference and the global positions of both hands, hips and head;
    /// does nothing when minimal bones are missing.
    /// </summary>
    public void GuessForwardFlipped()
    {
        if (IsBiped)
        {
            Sync<float3?> forwardAxis = ForwardAxis;
            Slot slot = this[BodyNode.Spine];
            float3 rightHand = this[BodyNode.RightHand].GlobalPosition;
            float3 leftHand = this[BodyNode.LeftHand].GlobalPosition;
            float3 hips = this[BodyNode.Hips].GlobalPosition;
            float3 head = this[BodyNode.Head].GlobalPosition;
            forwardAxis.Value = SlotPositioning.GuessForwardAxis(slot, in rightHand, in leftHand, in hips, in head);
        }
    }

    /// <summary>
    /// Returns the first chain in BoneChains order that contains the node, with its index, or null
    /// and -1.
    /// </summary>
    private static Chain? GetChain(BodyNode node, out int indexInChain)
    {
        foreach (Chain boneChain in BoneChains)
        {
            indexInChain = boneChain.bodyNodes.IndexOf(node);
            if (indexInChain >= 0)
            {
                return boneChain;
            }
        }

        indexInChain = -1;
        return null;
    }

    /// <summary>
    /// Moves a guessed child kind along its chain relative to the parent's kind. If the parent is
    /// not in that chain, the chain's first entry is returned, or the second when canSkipFirst is
    /// set. Otherwise a guess at or before the parent is advanced to just after it, and a position
    /// past the end gives NONE. Example: a "Spine" bone is guessed as Hips (index 0); under a Hips
    /// parent, the index becomes 1, the next kind in the Hips-to-Head chain. A further spine bone
    /// below it steps on again. Kinds outside all chains come back unchanged.
    /// </summary>
    public static BodyNode FixChain(BodyNode childNode, BodyNode parentNode)
    {
        Chain chain = GetChain(childNode, out var index);
        if (chain != null)
        {
            int parentIndex = chain.bodyNodes.IndexOf(parentNode);
            if (parentIndex < 0)
            {
                return chain.bodyNodes[chain.canSkipFirst ? 1 : 0];
            }

            if (index <= parentIndex)
            {
                index = parentIndex + 1;
            }

            if (index >= chain.bodyNodes.Count)
            {
                return BodyNode.NONE;
            }

            return chain.bodyNodes[index];
        }

        return childNode;
    }

    /// <summary>
    /// Assigns this node's kind before recursing, so each child can be corrected against its
    /// parent's kind. The checks against children run after recursion, so they see final descendant
    /// kinds.
    /// </summary>
    private static void ClassifyBiped(BoneNode node, BipedRig rig)
    {
        BodyNode bone = NameToBoneType(node.bone.Name, out var ambiguous, out var potentiallyInvalid);
        if (node.parent != null)
        {
            // Twist bones are discarded only where the parent branches; a twist bone that is an
            // only child keeps its guess.
            if (potentiallyInvalid && node.parent.children.Count > 1)
            {
                bone = BodyNode.NONE;
            }

            if (ambiguous)
            {
                bone = FixChain(bone, node.parent.boneType);
                // Drops an ambiguous guess when HasParent reports that kind on the parent side, so
                // one kind is not claimed twice along a branch.
                if (node.HasParent(bone))
                {
                    bone = BodyNode.NONE;
                }
            }
        }

        node.boneType = bone;
        foreach (BoneNode child in node.children)
        {
            ClassifyBiped(child, rig);
        }

        if (node.boneType != BodyNode.NONE)
        {
            // Drops an ambiguous kind when HasChild reports the same kind below it; the "root"
            // rule relies on this.
            if (ambiguous && node.HasChild(node.boneType))
            {
                node.boneType = BodyNode.NONE;
                return;
            }

            Chain chain = GetChain(node.boneType, out var index);
            if (chain == null)
            {
                return;
            }

            // Every required kind after this one in its chain must be reported by HasChild;
            // otherwise this bone is cleared, for example a spine guess with no head below it.
            for (int i = index + 1; i < chain.bodyNodes.Count; i++)
            {
                if (IsRequiredBone(chain.bodyNodes[i]) && !node.HasChild(chain.bodyNodes[i]))
                {
                    node.boneType = BodyNode.NONE;
                    return;
                }
            }

            // Every required kind before this one in its chain must be reported by HasParent; one
            // failure clears the bone.
            for (int i = index - 1; i >= 0; i--)
            {
                if (IsRequiredBone(chain.bodyNodes[i]) && !node.HasParent(chain.bodyNodes[i]))
                {
                    node.boneType = BodyNode.NONE;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Pre-order walk, so when two nodes share a kind the one reached first depth-first wins. Later
    /// ones are logged, or silently skipped when ignoreDuplicates is set.
    /// </summary>
    private void AssignBones(BoneNode root, bool ignoreDuplicates)
    {
        if (root.boneType != BodyNode.NONE)
        {
            if (!Bones.ContainsKey(root.boneType))
            {
                Bones.Add(root.boneType, root.bone);
            }
            else if (!ignoreDuplicates)
            {
                UniLog.Log($"Duplicate Bone type {root.boneType}, on: {root.bone}");
            }
        }

        foreach (BoneNode child in root.children)
        {
            AssignBones(child, ignoreDuplicates);
        }
    }

    /// <summary>
    /// Matches whole tokens in a fixed priority, so a name with both "proximal" and "tip" tokens
    /// gives Proximal; returns null when no token matches.
    /// </summary>
    public static FingerSegmentType? NameToFingerSegmentType(List<string> names)
    {
        if (names.Contains("metacarpal"))
        {
            return FingerSegmentType.Metacarpal;
        }

        if (names.Contains("proximal"))
        {
            return FingerSegmentType.Proximal;
        }

        if (names.Contains("intermediate"))
        {
            return FingerSegmentType.Intermediate;
        }

        if (names.Contains("distal"))
        {
            return FingerSegmentType.Distal;
        }

        if (names.Contains("tip"))
        {
            return FingerSegmentType.Tip;
        }

        return null;
    }

    /// <summary>
    /// Always builds a left-side kind. When no segment token is found, it returns the metacarpal
    /// and flags the result as ambiguous so the caller can pick a segment another way.
    /// </summary>
    public static BodyNode GetFingerNode(FingerType type, List<string> names, out bool ambiguous)
    {
        FingerSegmentType? segmentType = NameToFingerSegmentType(names);
        if (!segmentType.HasValue)
        {
            ambiguous = true;
            return FingerExtensions.ComposeFinger(type, FingerSegmentType.Metacarpal, Chirality.Left);
        }

        ambiguous = false;
        return FingerExtensions.ComposeFinger(type, segmentType.Value, Chirality.Left);
    }
    
    /// <summary>
    /// Whole-token matches checked in the order thumb, index, middle, ring, pinky; the first match
    /// wins, and short forms such as "in" or "pi" count only as separate tokens.
    /// </summary>
    public static FingerType? NameToFingerType(List<string> names)
    {
        if (names.Contains("thumb") || names.Contains("th") || names.Contains("thm") || names.Contains("thmb"))
        {
            return FingerType.Thumb;
        }

        if (names.Contains("index") || names.Contains("point") || names.Contains("in") || names.Contains("ind"))
        {
            return FingerType.Index;
        }

        if (names.Contains("middle") || names.Contains("mid") || names.Contains("mi"))
        {
            return FingerType.Middle;
        }

        if (names.Contains("ring") || names.Contains("ri") || names.Contains("rin"))
        {
            return FingerType.Ring;
        }

        if (names.Contains("pinky") || names.Contains("little") || names.Contains("pi") || names.Contains("pin") || names.Contains("pnk"))
        {
            return FingerType.Pinky;
        }

        return null;
    }

    /// <summary>
    /// Most checks are substring tests on the lowercased name, while some use the split tokens, and
    /// the order of the checks decides the result. For example, "hips" or "pelvis" is tested before
    /// "root", and spine words before neck and head. Side-dependent kinds are built on the left and
    /// mirrored at the end. Bones with no detected side and no central keyword give NONE, with
    /// ambiguous false.
    /// </summary>
    public static BodyNode NameToBoneType(string name, out bool ambiguous, out bool potentiallyInvalid)
    {
        List<string> names = NameHeuristicsHelper.SplitName(name);
        string lowerName = name.ToLower();
        // "armature" contains "arm", so without this removal a name like "Armature_Hand" would be
        // caught by the generic arm test before the hand test.
        lowerName = lowerName.Replace("armature", "");
        potentiallyInvalid = names.Contains("twist");
        if (lowerName.Contains("hips") || lowerName.Contains("pelvis"))
        {
            ambiguous = false;
            return BodyNode.Hips;
        }

        // A "root" bone is only taken as Hips when no descendant claims Hips.
        if (lowerName.Contains("root"))
        {
            ambiguous = true;
            return BodyNode.Hips;
        }

        // All spine-like names start as Hips flagged ambiguous; FixChain then places them after
        // the parent's kind in the Hips-to-Head chain.
        if ((lowerName.Contains("spine") || lowerName.Contains("chest")) || (lowerName.Contains("ribcage") || lowerName.Contains("torso")))
        {
            ambiguous = true;
            return BodyNode.Hips;
        }

        // "necklace" contains "neck", so it is excluded explicitly.
        if (lowerName.Contains("neck") && !lowerName.Contains("necklace"))
        {
            ambiguous = false;
            return BodyNode.Neck;
        }

        if (lowerName.Contains("head"))
        {
            ambiguous = false;
            return BodyNode.Head;
        }

        Chirality? chirality = NameHeuristicsHelper.NameToBoneChirality(name, names);
        if (chirality.HasValue)
        {
            BodyNode node;
            // The specific arm terms are tested before the finger test and the bare "arm" test, so
            // "LeftUpperArm" becomes an unambiguous upper arm while "LeftArm" becomes an ambiguous
            // one.
            if (lowerName.Contains("shoulder") || lowerName.Contains("clavicle") || lowerName.Contains("collar"))
            {
                node = BodyNode.LeftShoulder;
                ambiguous = false;
            }
            else if (lowerName.Contains("upperarm") || lowerName.Contains("uparm") || lowerName.Contains("uarm") || lowerName.Contains("bicep"))
            {
                node = BodyNode.LeftUpperArm;
                ambiguous = false;
            }
            else if (lowerName.Contains("forearm") || lowerName.Contains("lowarm") || names.Contains("lowerarm") || names.Contains("elbow"))
            {
                node = BodyNode.LeftLowerArm;
                ambiguous = false;
            }
            else if (lowerName.Contains("finger") || lowerName.Contains("digit") || lowerName.Contains("thumb"))
            {
                FingerType? type = NameToFingerType(names);
                if (!type.HasValue)
                {
                    ambiguous = true;
                    return BodyNode.NONE;
                }

                // Returns straight away with GetFingerNode's own ambiguity flag, skipping the side
                // conversion at the end of this method.
                return GetFingerNode(type.Value, names, out ambiguous);
            }
            else if (lowerName.Contains("arm"))
            {
                // A bare "arm" is flagged ambiguous so FixChain can move it along the arm chain
                // under its parent.
                node = BodyNode.LeftUpperArm;
                ambiguous = true;
            }
            else if (lowerName.Contains("hand") || lowerName.Contains("wrist") || lowerName.Contains("palm"))
            {
                node = BodyNode.LeftHand;
                ambiguous = false;
            }
            else if (lowerName.Contains("thigh") || lowerName.Contains("upleg") || lowerName.Contains("uleg") || lowerName.Contains("upperleg") || (lowerName.Contains("hip") && !lowerName.Contains("hips")))
            {
                node = BodyNode.LeftUpperLeg;
                ambiguous = false;
            }
            else if (lowerName.Contains("calf") || lowerName.Contains("knee") || lowerName.Contains("lowleg"))
            {
                node = BodyNode.LeftLowerLeg;
                ambiguous = false;
            }
            else if (lowerName.Contains("shin"))
            {
                node = BodyNode.LeftLowerLeg;
                ambiguous = false;
            }
            else if (lowerName.Contains("leg"))
            {
                // A bare "leg" is flagged ambiguous, like a bare "arm".
                node = BodyNode.LeftUpperLeg;
                ambiguous = true;
            }
            else if (lowerName.Contains("foot") || lowerName.Contains("ankle") || names.Contains("feet"))
            {
                node = BodyNode.LeftFoot;
                ambiguous = false;
            }
            else if (lowerName.Contains("toe") || (lowerName.Contains("ball") && !lowerName.Contains("eye")))
            {
                node = BodyNode.LeftToes;
                ambiguous = false;
            }
            else
            {
                // Eye bones are accepted unless a brow, lid, blink or "under" marker shows the
                // bone is part of the face rig rather than the eye itself.
                if ((lowerName.Contains("eye") || names.Contains("eye")) && (!lowerName.Contains("eyebrow") && !lowerName.Contains("blink") && !lowerName.Contains("eyelid") && !names.Contains("brow") && !names.Contains("eyebrow") && !names.Contains("lid") && !names.Contains("blink") && !names.Contains("under")))
                {
                    node = BodyNode.LeftEye;
                    ambiguous = false;
                }
                else
                {
                    // Single-letter tokens "b", "m" or "t" still need a finger type token. When no
                    // segment word is present, "m" gives Intermediate, "t" gives Distal, and
                    // otherwise Proximal.
                    if (names.Contains("b") || names.Contains("m") || names.Contains("t"))
                    {
                        FingerType? fingerType = NameToFingerType(names);
                        if (!fingerType.HasValue)
                        {
                            ambiguous = true;
                            return BodyNode.NONE;
                        }

                        BodyNode fingerNode = GetFingerNode(fingerType.Value, names, out ambiguous);
                        if (!ambiguous)
                        {
                            return fingerNode;
                        }

                        if (names.Contains("m"))
                        {
                            return FingerExtensions.ComposeFinger(fingerType.Value, FingerSegmentType.Intermediate, Chirality.Left);
                        }

                        if (names.Contains("t"))
                        {
                            return FingerExtensions.ComposeFinger(fingerType.Value, FingerSegmentType.Distal, Chirality.Left);
                        }

                        return FingerExtensions.ComposeFinger(fingerType.Value, FingerSegmentType.Proximal, Chirality.Left);
                    }

                    ambiguous = false;
                    return BodyNode.NONE;
                }
            }

            // The side-dependent kinds are built on the left and converted with GetRightSide when
            // the name reads as right.
            if (chirality == Chirality.Right)
            {
                return node.GetRightSide();
            }

            return node;
        }

        ambiguous = false;
        return BodyNode.NONE;
    }

    /// <summary>
    /// Parses a slot name once into tokens and any finger type or segment type those tokens name.
    /// </summary>
    private class Segment
    {
        public readonly Slot slot;

        public readonly List<string> names;

        public readonly FingerType? type;

        public readonly FingerSegmentType? segment;

        public float length;

        public Segment(Slot slot)
        {
            this.slot = slot;
            names = NameHeuristicsHelper.SplitName(slot.Name);
            type = NameToFingerType(names);
            segment = NameToFingerSegmentType(names);
        }
    }

    /// <summary>
    /// Candidate finger: the segments walked from a finger root, each with its distance from the
    /// previous kept slot. Metrics are filled in stages: the constructor gives the chain and
    /// length, ComputeDistanceToThumb the thumb distances, and DetermineSegments the slots per
    /// segment.
    /// </summary>
    private class PotentialFinger
    {
        public readonly Rig? rig;
        public FingerType? type;

        public readonly List<Segment> chain = new List<Segment>();

        public float length { get; private set; }

        public float distanceToThumb { get; private set; }
        public float alignedDistanceToThumbStart { get; private set; }
        public float alignedDistanceToThumbEnd { get; private set; }

        public Slot? metacarpal { get; private set; }

        public Slot? proximal { get; private set; }

        public Slot? intermediate { get; private set; }

        public Slot? distal { get; private set; }

        public Slot? tip { get; private set; }

        /// <summary>
        /// Segment slots from the tip inwards; the first one that is set wins.
        /// </summary>
        public Slot? furthestSegment => tip ?? distal ?? intermediate ?? proximal ?? metacarpal;

        public Slot? closestSegment => metacarpal ?? proximal ?? intermediate ?? distal ?? tip;

        /// <summary>
        /// First keeps only slots that the Rig lists. If that yields nothing, the walk is repeated
        /// ignoring the Rig, so fingers absent from the Rig can still be found.
        /// </summary>
        public PotentialFinger(Slot handRoot, Slot fingerRoot, FingerType? type = null, Rig? rig = null)
        {
            this.type = type;
            this.rig = rig;
            Fill(handRoot, fingerRoot, ignoreRig: false);
            if (chain.Count == 0)
            {
                Fill(handRoot, fingerRoot, ignoreRig: true);
            }
        }

        /// <summary>
        /// Needs thumb.proximal to be set and this chain to have at least two segments.
        /// distanceToThumb is measured from the thumb's proximal to this finger's first segment.
        /// The aligned values project the thumb's nearest and furthest points, expressed in the
        /// first segment's local space, onto the direction toward the second segment.
        /// </summary>
        public void ComputeDistanceToThumb(PotentialFinger thumb)
        {
            float3 lhsBorrowed = thumb.proximal.GlobalPosition;
            float3 rhs = chain[0].slot.GlobalPosition;
            distanceToThumb = MathX.Distance(ref lhsBorrowed, ref rhs);
            var referenceRoot = chain[0];
            lhsBorrowed = chain[1].slot.GlobalPosition;
            float3 alignmentAxis = referenceRoot.slot.GlobalPointToLocal(in lhsBorrowed).Normalized;
            referenceRoot = chain[0];
            lhsBorrowed = thumb.closestSegment.GlobalPosition;
            float3 startLocal = referenceRoot.slot.GlobalPointToLocal(in lhsBorrowed);
            referenceRoot = chain[0];
            lhsBorrowed = thumb.furthestSegment.GlobalPosition;
            float3 endLocal = referenceRoot.slot.GlobalPointToLocal(in lhsBorrowed);
            startLocal = MathX.Project(ref startLocal, ref alignmentAxis);
            endLocal = MathX.Project(ref endLocal, ref alignmentAxis);
            alignedDistanceToThumbStart = startLocal.Magnitude;
            alignedDistanceToThumbEnd = endLocal.Magnitude;
        }

        /// <summary>
        /// Thumbs fill metacarpal, proximal, distal and tip in order, with no intermediate. Other
        /// fingers take a metacarpal only when the first segment is named as one, or when the chain
        /// has at least 5 segments, at least 4 are not tips or ends, and the first is unnamed.
        /// Example: 5 unnamed slots ending in "_end" give metacarpal, proximal, intermediate,
        /// distal and tip, while 4 slots start at proximal.
        /// </summary>
        public void DetermineSegments()
        {
            if (!type.HasValue)
            {
                throw new Exception("Need to compute finger type first!");
            }

            if (type == FingerType.Thumb)
            {
                var i = 0;
                if (i < chain.Count)
                {
                    metacarpal = chain[i++].slot;
                }

                if (i < chain.Count)
                {
                    proximal = chain[i++].slot;
                }

                if (i < chain.Count)
                {
                    distal = chain[i++].slot;
                }

                if (i < chain.Count)
                {
                    tip = chain[i].slot;
                }

                return;
            }

            int linkIndex = 0;
            if (chain.Count((s) =>
                {
                    if (s.segment == FingerSegmentType.Tip)
                    {
                        return false;
                    }

                    if (s.names.Contains("tip") || s.names.Contains("end"))
                    {
                        return false;
                    }

                    return true;
                }) >= 4 && chain.Count >= 5 && !chain[linkIndex].segment.HasValue || chain[linkIndex].segment == FingerSegmentType.Metacarpal)
            {
                metacarpal = chain[linkIndex++].slot;
            }

            if (linkIndex < chain.Count)
            {
                proximal = chain[linkIndex++].slot;
            }

            if (linkIndex < chain.Count)
            {
                intermediate = chain[linkIndex++].slot;
            }

            if (linkIndex < chain.Count)
            {
                distal = chain[linkIndex++].slot;
            }

            if (linkIndex < chain.Count)
            {
                tip = chain[linkIndex++].slot;
            }
        }

        /// <summary>
        /// Adds one Bones entry per segment slot that is set; type must already be assigned.
        /// </summary>
        public void ExtractFingers(BipedRig rig, Chirality chirality)
        {
            ExtractFinger(metacarpal, FingerSegmentType.Metacarpal, chirality, rig);
            ExtractFinger(proximal, FingerSegmentType.Proximal, chirality, rig);
            ExtractFinger(intermediate, FingerSegmentType.Intermediate, chirality, rig);
            ExtractFinger(distal, FingerSegmentType.Distal, chirality, rig);
            ExtractFinger(tip, FingerSegmentType.Tip, chirality, rig);
        }

        private void ExtractFinger(Slot? finger, FingerSegmentType segmentType, Chirality chirality, BipedRig rig)
        {
            if (finger != null)
            {
                BodyNode node = FingerExtensions.ComposeFinger(type.Value, segmentType, chirality);
                rig.Bones.Add(node, finger);
            }
        }

        /// <summary>
        /// Walks single-child links from fingerRoot until GetNextChainSegment returns null. A link
        /// within 1e-5 of the last kept slot is passed over, but the walk still continues through
        /// it. Example: hand at 0, links at 0.03, 0.03 and 0.055 along a line keep two segments of
        /// 0.03 and 0.025, for a length of 0.055.
        /// </summary>
        private void Fill(Slot handRoot, Slot fingerRoot, bool ignoreRig)
        {
            Slot slot = handRoot;
            Slot link = fingerRoot;
            length = 0f;
            do
            {
                float3 lhsBorrowed = slot.GlobalPosition;
                float3 rhs = link.GlobalPosition;
                float distance = MathX.Distance(ref lhsBorrowed, ref rhs);
                if (distance > 1E-05 && (ignoreRig || rig == null || rig.Bones.Contains(link)))
                {
                    chain.Add(new Segment(link) { length = distance });
                    length += distance;
                    slot = link;
                }

                link = GetNextChainSegment(link);
            }
            while (link != null);
        }

        public override string ToString()
        {
            return $"Finger length: {length}, type: {type}, Chain: {string.Join(", ", chain.Select((s) => s.slot.Name))}, Distance to thumb start: {alignedDistanceToThumbStart}, thumb end: {alignedDistanceToThumbEnd}";
        }
    }

    /// <summary>
    /// Rebuilds one side's finger entries. All finger kinds from thumb metacarpal to pinky tip are
    /// removed first, so a false return leaves that side with no fingers.
    /// </summary>
    public static bool DetectHandRig(BipedRig rig, Slot root, Chirality chirality)
    {
        // The Rig found under the object root restricts which slots may form finger segments.
        Rig rigComponent = rig.Slot.GetObjectRoot().GetComponentInChildren<Rig>();
        BodyNode bodyNode = BodyNode.LeftThumb_Metacarpal.GetSide(chirality);
        BodyNode side = BodyNode.LeftPinky_Tip.GetSide(chirality);
        for (BodyNode index = bodyNode; index <= side; index++)
        {
            rig.Bones.Remove(index);
        }

        var fingers = new List<PotentialFinger>();
        List<Slot>? fingerRoots = GetFingerRoots(root);
        if (fingerRoots != null)
        {
            foreach (Slot fingerRoot in fingerRoots)
            {
                fingers.Add(new PotentialFinger(root, fingerRoot, rig: rigComponent));
            }

            // A finger counts as the thumb when any segment name reads as thumb; otherwise the
            // shortest chain is chosen.
            PotentialFinger? thumb = null;
            foreach (PotentialFinger potentialFinger in fingers)
            {
                if (potentialFinger.chain.Any(s =>
                    {
                        var type = s.type;
                        FingerType fingerType = FingerType.Thumb;
                        return type.GetValueOrDefault() == fingerType & type.HasValue;
                    }))
                {
                    thumb = potentialFinger;
                    break;
                }
            }

            if (thumb == null)
            {
                float shortestLength = float.MaxValue;
                foreach (PotentialFinger finger in fingers)
                {
                    if (finger.length < shortestLength)
                    {
                        shortestLength = finger.length;
                        thumb = finger;
                    }
                }
            }

            // The thumb's segments must be set before the other fingers compute their distances,
            // since ComputeDistanceToThumb reads thumb.proximal.
            thumb.type = FingerType.Thumb;
            thumb.DetermineSegments();
            foreach (PotentialFinger finger in fingers)
            {
                if (finger != thumb)
                {
                    finger.ComputeDistanceToThumb(thumb);
                }
            }

            // The thumb never computes its own distance, so it keeps 0 and sorts first; the other
            // fingers are then labelled index through pinky in order of distance. The five-entry
            // indexing relies on GetFingerRoots returning exactly five roots.
            fingers.Sort((a, b) => a.distanceToThumb.CompareTo(b.distanceToThumb));
            for (FingerType fingerType = FingerType.Thumb; fingerType <= FingerType.Pinky; fingerType++)
            {
                fingers[(int)fingerType].type = fingerType;
            }

            foreach (PotentialFinger finger in fingers)
            {
                var type = finger.type;
                FingerType fingerType = FingerType.Thumb;
                if (!(type.GetValueOrDefault() == fingerType & type.HasValue))
                {
                    finger.DetermineSegments();
                }
            }
        }
        else
        {
            // Name-based fallback: a thumb is required, and at least three fingers in total, thumb
            // included.
            UniLog.Log("Couldn't find finger roots geometrically, falling back to naming convention");
            Slot thumbRoot = FindFingerRoot(root, FingerType.Thumb);
            if (thumbRoot == null)
            {
                return false;
            }

            Slot index = FindFingerRoot(root, FingerType.Index);
            Slot middleRoot = FindFingerRoot(root, FingerType.Middle);
            Slot ringRoot = FindFingerRoot(root, FingerType.Ring);
            Slot pinkyRoot = FindFingerRoot(root, FingerType.Pinky);
            fingers.Add(new PotentialFinger(root, thumbRoot, FingerType.Thumb, rigComponent));
            if (index != null)
            {
                fingers.Add(new PotentialFinger(root, index, FingerType.Index, rigComponent));
            }

            if (middleRoot != null)
            {
                fingers.Add(new PotentialFinger(root, middleRoot, FingerType.Middle, rigComponent));
            }

            if (ringRoot != null)
            {
                fingers.Add(new PotentialFinger(root, ringRoot, FingerType.Ring, rigComponent));
            }

            if (pinkyRoot != null)
            {
                fingers.Add(new PotentialFinger(root, pinkyRoot, FingerType.Pinky, rigComponent));
            }

            if (fingers.Count < 3)
            {
                return false;
            }

            foreach (PotentialFinger potentialFinger in fingers)
            {
                potentialFinger.DetermineSegments();
            }
        }

        foreach (PotentialFinger finger in fingers)
        {
            finger.ExtractFingers(rig, chirality);
        }

        return true;
    }

    /// <summary>
    /// Takes the first slot FindChild returns whose name tokens give this finger type. When that
    /// slot sits away from the hand and its parent is a "palm" bone starting a two-link
    /// single-child chain, the palm bone is used as the root, so it becomes the first segment.
    /// </summary>
    private static Slot? FindFingerRoot(Slot root, FingerType type)
    {
        Slot? slot = root.FindChild((s) =>
        {
            var nameType = NameToFingerType(NameHeuristicsHelper.SplitName(s.Name));
            FingerType fingerType = type;
            return nameType.GetValueOrDefault() == fingerType & nameType.HasValue;
        });
        if (slot == null)
        {
            return null;
        }

        float3 lhsBorrowed = root.GlobalPosition;
        float3 rhs = slot.GlobalPosition;
        if (MathX.Distance(ref lhsBorrowed, ref rhs) > 1E-05f && slot.Parent.Name.ToLower().Contains("palm") && IsSingleChildChain(slot.Parent, 2))
        {
            slot = slot.Parent;
        }

        return slot;
    }

    /// <summary>
    /// Depth-first search for the first slot with at least five children, of which exactly five
    /// start two-link single-child chains. Example: five fingers plus an accessory child without a
    /// chain still match, but six chained children do not, and the search continues lower.
    /// </summary>
    private static List<Slot>? GetFingerRoots(Slot root)
    {
        if (root.ChildrenCount >= 5)
        {
            List<Slot> chainRoots = new List<Slot>();
            foreach (Slot child in root.Children)
            {
                if (IsSingleChildChain(child, 2))
                {
                    chainRoots.Add(child);
                }
            }

            if (chainRoots.Count == 5)
            {
                return chainRoots;
            }
        }

        foreach (Slot child in root.Children)
        {
            List<Slot>? fingerRoots = GetFingerRoots(child);
            if (fingerRoots != null)
            {
                return fingerRoots;
            }
        }

        return null;
    }

    /// <summary>
    /// Succeeds when depth successive single-child steps exist; with depth 2, the root must have a
    /// next link and that link must have its own next link.
    /// </summary>
    private static bool IsSingleChildChain(Slot root, int depth)
    {
        if (depth > 0)
        {
            Slot nextChainSegment = GetNextChainSegment(root);
            if (nextChainSegment == null)
            {
                return false;
            }

            return IsSingleChildChain(nextChainSegment, depth - 1);
        }

        return true;
    }

    /// <summary>
    /// Children that carry a CapsuleCollider and have no children of their own are ignored. Exactly
    /// one remaining child is the next link. If none remain but the root has a single child, that
    /// child is used. Any branching gives null.
    /// </summary>
    public static Slot? GetNextChainSegment(Slot root)
    {
        List<Slot> candidates = root.Children.Where((s) =>
        {
            if (s.GetComponent<CapsuleCollider>() != null)
            {
                return s.ChildrenCount > 0;
            }
            return true;
        }).ToList();
        if (candidates.Count == 0 && root.ChildrenCount == 1)
        {
            return root[0];
        }

        if (candidates.Count == 1)
        {
            return candidates[0];
        }

        return null;
    }

    /// <summary>
    /// Runs hand detection only for the hands that are mapped; the bool results are not checked
    /// here.
    /// </summary>
    public void DetectHandRigs()
    {
        Slot? leftHand = TryGetBone(BodyNode.LeftHand);
        Slot? rightHand = TryGetBone(BodyNode.RightHand);
        if (leftHand != null)
        {
            DetectHandRig(this, leftHand, Chirality.Left);
        }

        if (rightHand != null)
        {
            DetectHandRig(this, rightHand, Chirality.Right);
        }
    }

    /// <summary>
    /// Dictionary.Add throws if one slot is mapped under two kinds. The method also throws unless
    /// the mapped bones form exactly one tree.
    /// </summary>
    public BoneNode GetBipedBoneHiearchy()
    {
        Dictionary<Slot, BoneNode> nodes = [];
        foreach (KeyValuePair<BodyNode, Slot> bone in Bones)
        {
            nodes.Add(bone.Value, new BoneNode(bone.Value, bone.Key));
        }

        var nodeHiearchies = BoneNode.ConstructBoneNodeHiearchies(nodes);
        if (nodeHiearchies.Count != 1)
        {
            throw new Exception("Invalid number of hierachies in the bipedrig: " + nodeHiearchies.Count);
        }

        return nodeHiearchies[0];
    }

    /// <summary>
    /// Clears first so that repeated calls do not stack visuals.
    /// </summary>
    public void GenerateDebugSkeleton(IAssetProvider<Material>? material = null, float radius = 0.01f)
    {
        ClearDebugSkeleton();
        Rig.GenerateDebugVisual(GetBipedBoneHiearchy(), material, radius);
    }

    public void ClearDebugSkeleton()
    {
        BoneNode bipedBoneHiearchy = GetBipedBoneHiearchy();
        Rig.ClearDebugSkeleton(bipedBoneHiearchy.bone);
    }

    /// <summary>
    /// Shows the default inspector and then the action buttons.
    /// </summary>
    public void BuildInspectorUI(UIBuilder ui)
    {
        WorkerInspector.BuildInspectorUI(this, ui);
        ui.Button("Inspector.BipedRig.GetDiagnosticInfo".AsLocaleKey(), GetRigDiagnosticInfo);
        ui.Button("Inspector.BipedRig.GenerateDebugVisuals".AsLocaleKey(), GenerateDebugVisual);
        ui.Button("Inspector.BipedRig.ClearDebugVisuals".AsLocaleKey(), ClearDebugVisual);
        ui.Button("Inspector.BipedRig.DetectHands".AsLocaleKey(), OnDetectHandRigs);
        ui.Button("Inspector.BipedRig.DetectLeftHand".AsLocaleKey(), OnDetectLeftHand);
        ui.Button("Inspector.BipedRig.DetectRightHand".AsLocaleKey(), OnDetectRightHand);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDetectHandRigs(IButton button, ButtonEventData eventData)
    {
        // Disabling the button limits each button to one run, and the label then reports whether
        // each hand passes HasMinimalHand.
        button.Enabled = false;
        DetectHandRigs();
        button.LabelText = this.GetLocalized("Inspector.BipedRig.HandRigResult", null, ("left", HasLeftHandFingers), ("right", HasRightHandFingers));
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDetectLeftHand(IButton button, ButtonEventData eventData)
    {
        button.Enabled = false;
        // Falls back to this component's own slot as the hand root when no left hand is mapped.
        DetectHandRig(this, TryGetBone(BodyNode.LeftHand) ?? Slot, Chirality.Left);
        button.LabelText = this.GetLocalized("Inspector.BipedRig.LeftHandRigResult", null, "detected", HasLeftHandFingers);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDetectRightHand(IButton button, ButtonEventData eventData)
    {
        button.Enabled = false;
        // Same fallback as the left hand, using the right hand bone.
        DetectHandRig(this, TryGetBone(BodyNode.RightHand) ?? Slot, Chirality.Right);
        button.LabelText = this.GetLocalized("Inspector.BipedRig.RightHandRigResult", null, "detected", HasRightHandFingers);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void GetRigDiagnosticInfo(IButton button, ButtonEventData eventData)
    {
        // Lists every mapping, one per line, as text in front of the local user; the builder goes
        // back to the pool after the text is spawned.
        StringBuilder stringBuilder = Pool.BorrowStringBuilder();
        foreach (KeyValuePair<BodyNode, Slot> bone in Bones)
        {
            stringBuilder.AppendLine($"{bone.Key}:\t{bone.Value?.Name}");
        }

        Slot infoSlot = LocalUserSpace.AddSlot("BipedRig Info");
        SlotPositioning.PositionInFrontOfUser(infoSlot, float3.Backward);
        UniversalImporter.SpawnText(infoSlot, "Rig Diagnostic Info for " + Slot.Name, stringBuilder.ToString());
        Pool.Return(ref stringBuilder);
    }

    [SyncMethod(typeof(Delegate), null)]
    private void GenerateDebugVisual(IButton button, ButtonEventData eventData)
    {
        GenerateDebugSkeleton();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void ClearDebugVisual(IButton button, ButtonEventData eventData)
    {
        ClearDebugSkeleton();
    }

    private void OnSetupIK(IButton button, ButtonEventData eventData)
    {
        Slot.AttachComponent<BipedIK>().AssignFrom(this);
        button.Enabled = false;
    }

    protected override void OnLoading(DataTreeNode node, LoadControl control)
    {
        // Data saved before type version 2 is reclassified after loading, but only when a Rig is
        // found and a Head bone is mapped. Only the hierarchy containing the head is processed,
        // and ignoreDuplicates keeps existing entries while adding missing kinds without logging.
        if (control.GetTypeVersion<BipedRig>() < 2)
        {
            control.OnLoaded(this, delegate
            {
                Rig? rigComponent = Slot.GetComponentInParentsOrChildren<Rig>();
                if (rigComponent != null && Bones.TryGetTarget(BodyNode.Head, out var v))
                {
                    rigComponent.AutoRepair();
                    List<BoneNode> hierarchies = rigComponent.GenerateBoneHierarchies();
                    foreach (BoneNode hierarchy in hierarchies)
                    {
                        if (hierarchy.HasBone(v))
                        {
                            ClassifyBiped(hierarchy, this);
                            AssignBones(hierarchy, ignoreDuplicates: true);
                        }
                    }
                }
            });
        }
    }
}
