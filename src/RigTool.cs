/*
 * Edits the bones of a rig with a laser tool. Secondary press selects a held rig, auto-rigs a held
 * mesh renderer against the current rig, or picks a bone under the laser. Primary press grows a
 * new child bone from the selected one and keeps positioning it while held. Primary release
 * appends that bone to the rig's FABRIK chain when one exists. Selecting a rig attaches a
 * RigBoneProxy to each bone slot and looks up existing IK on it, and deselecting destroys those
 * proxies again; the context menu creates rigs, sets up FABRIK or trigonometric IK, manages
 * effectors and destroys bones.
 */
using Elements.Core;
using Renderite.Shared;
using System;
using System.Linq;

namespace FenrefenEngine;

[Category(new string[] { "Tools" })]
public partial class RigTool : Tool
{
    // Rig being edited; while it is null, bone creation, auto-rigging and most menu items are
    // unavailable.
    public readonly SyncRef<Rig> CurrentRig;

    // FABRIK chain found on or created for the current rig; primary release appends bones to it.
    public readonly SyncRef<FABRIK_Chain> IK_Chain;

    // Trigonometric IK on the current rig; while either IK reference is set, the menu offers no IK
    // setup.
    public readonly SyncRef<TrigonometricIK> TrigIK;

    // The one highlighted (yellow) bone; new bones are created as its children.
    public readonly SyncRef<RigBoneProxy> SelectedBone;

    // Slot that InstantiateEffector copies for every effector it creates.
    public readonly SyncRef<Slot> IK_EffectorTemplate;

    protected readonly SyncRef<Slot> _newBone;

    public override bool UsesLaser => true;

    public override LaserHitClass ClassifyHit(RaycastHit hit)
    {
        // Hits anywhere under a bone proxy win over other laser targets, so bones are easy to
        // pick.
        if (hit.Collider.Slot.GetComponentInParents<RigBoneProxy>() != null)
        {
            return LaserHitClass.Prefer;
        }

        return LaserHitClass.Allow;
    }

    public override void OnPrimaryPress()
    {
        base.OnPrimaryPress();
        // Growing a bone needs both a rig and a selected bone to attach it to; new rigs and their
        // first bone come from the menu instead.
        if (CurrentRig.Target == null)
        {
            return;
        }

        RigBoneProxy rigBoneProxy = SelectedBone.Target;
        if (rigBoneProxy == null)
        {
            return;
        }

        // The new bone becomes the selection, so holding primary afterwards moves it rather than
        // its parent.
        RigBoneProxy newBone = CreateBone(CurrentRig.Target, rigBoneProxy);
        SelectBone(newBone);
        PositionBone();
    }

    public override void OnPrimaryHold()
    {
        base.OnPrimaryHold();
        if (SelectedBone.Target != null)
        {
            PositionBone();
        }
    }

    public override void OnPrimaryRelease()
    {
        base.OnPrimaryRelease();
        // Only the selected bone is added, so each press-hold-release cycle extends the chain by
        // the bone just created.
        FABRIK_Chain fabrikChain = IK_Chain.Target;
        if (fabrikChain == null)
        {
            return;
        }

        RigBoneProxy rigBoneProxy = SelectedBone.Target;
        if (rigBoneProxy == null)
        {
            return;
        }

        FABRIK_Chain.ChainBone chainBone = fabrikChain.Bones.Add();
        chainBone.Bone.Target = rigBoneProxy.Slot;
        // Looks up the chain entry of the proxy's parent slot; a root bone, or a parent missing
        // from the chain, gives a null parent.
        chainBone.ParentBone.Target = fabrikChain.TryGetChainBone(rigBoneProxy.ParentBone.Target);
        chainBone.SetupFromBone();
    }

    private RigBoneProxy CreateBone(Rig rig, RigBoneProxy parent)
    {
        // Root bones (null parent) are placed directly under the rig slot, and child bones under
        // their parent bone's slot.
        Slot slot = (parent?.Slot ?? rig.Slot).AddSlot("Bone");
        RigBoneProxy rigBoneProxy = slot.AttachComponent<RigBoneProxy>();
        rigBoneProxy.ParentBone.Target = parent?.Slot;
        rigBoneProxy.Rig.Target = rig;
        // Registering the slot in rig.Bones is what later lets SelectRig, DeselectRig and
        // OnDestroyBone find it.
        rig.Bones.Add(slot);
        return rigBoneProxy;
    }

    public override void OnSecondaryPress()
    {
        base.OnSecondaryPress();
        // Checks run in priority order: a held rig, then a held mesh renderer when a rig is
        // current, then the laser hit.
        Rig heldReference = this.GetHeldReference<Rig>();
        if (heldReference != null)
        {
            SelectRig(heldReference);
            return;
        }

        if (CurrentRig.Target != null)
        {
            MeshRenderer heldRenderer = this.GetHeldReference<MeshRenderer>();
            if (heldRenderer != null)
            {
                heldRenderer.AutoRig(CurrentRig.Target);
                return;
            }
        }

        RaycastHit? hit = GetHit();
        if (!hit.HasValue)
        {
            // Pointing at nothing clears the bone selection but keeps the rig.
            DeselectBone();
            return;
        }

        RigBoneProxy boneProxy = hit.Value.Collider.Slot.GetComponentInParents<RigBoneProxy>();
        // Selects only proxies whose Rig matches the current rig; bones of other rigs are ignored.
        if (!(boneProxy == null) && !(boneProxy.Rig.Target != CurrentRig.Target))
        {
            SelectBone(boneProxy);
        }
    }

    public void SelectRig(Rig targetRig)
    {
        // Clears the previous rig first, so its proxies are destroyed before the new rig's are
        // attached.
        DeselectRig();
        CurrentRig.Target = targetRig;
        foreach (BoneNode hierarchy in targetRig.GenerateBoneHierarchies())
        {
            InstrumentBoneHierarchy(targetRig, hierarchy);
        }

        // Reuses an IK component under the rig only if at least one of its bones is in the rig's
        // bone list. Otherwise the reference becomes null and the menu offers setup again.
        IK_Chain.Target = targetRig.Slot.GetComponentInChildren<FABRIK_Chain>((FABRIK_Chain chain) => chain.Bones.Any((FABRIK_Chain.ChainBone b) => targetRig.Bones.Contains(b.Bone.Target)));
        TrigIK.Target = targetRig.Slot.GetComponentInChildren<TrigonometricIK>((TrigonometricIK chain) => chain.AllBones.Any((ChainBone b) => targetRig.Bones.Contains(b.Bone.Target)));
    }

    public void SelectBone(RigBoneProxy bone)
    {
        // Resetting the old selection keeps at most one bone yellow.
        DeselectBone();
        SelectedBone.Target = bone;
        bone.VisualColor = colorX.Yellow;
    }

    public void DeselectRig()
    {
        // The bone is deselected first, while its proxy still exists to take the cyan colour.
        DeselectBone();
        IK_Chain.Target = null;
        TrigIK.Target = null;
        Rig target = CurrentRig.Target;
        if (target != null)
        {
            foreach (Slot bone in target.Bones)
            {
                // Only the proxies are removed; the bone slots themselves stay, and null entries
                // are skipped.
                bone?.GetComponent<RigBoneProxy>()?.Destroy();
            }

            CurrentRig.Target = null;
        }
    }

    public void DeselectBone()
    {
        RigBoneProxy target = SelectedBone.Target;
        if (target != null)
        {
            // Cyan is the colour InstrumentBoneHierarchy gives every proxy, so this restores the
            // unselected look.
            target.VisualColor = colorX.Cyan;
            SelectedBone.Target = null;
        }
    }

    private void InstrumentBoneHierarchy(Rig targetRig, BoneNode node)
    {
        // Reuses a proxy already on the bone, so instrumenting the same rig again does not stack
        // components.
        RigBoneProxy boneProxy = node.bone.GetComponentOrAttach<RigBoneProxy>();
        boneProxy.Rig.Target = targetRig;
        // The root node has no parent and gets a null ParentBone; each child gets its parent
        // node's bone slot.
        boneProxy.ParentBone.Target = node.parent?.bone;
        boneProxy.VisualColor = colorX.Cyan;
        if (node.children != null)
        {
            foreach (BoneNode child in node.children)
            {
                // Depth-first recursion visits every node of the hierarchy once.
                InstrumentBoneHierarchy(targetRig, child);
            }
        }
    }

    public override void GenerateMenuItems(InteractionHandler tool, ContextMenu menu)
    {
        ContextMenu menu2 = menu;
        LocaleString label = "Tools.Rig.CreateNew".AsLocaleKey();
        colorX? color = colorX.Yellow;
        // Creating a new rig is offered even with no rig selected; every later item needs one.
        menu2.AddItem(in label, (Uri)null, in color, OnCreateNewRig);
        if (CurrentRig.Target == null)
        {
            return;
        }

        ContextMenu menu3 = menu;
        LocaleString deselectLabel = "Tools.Rig.DeselectRig".AsLocaleKey();
        color = colorX.Orange;
        menu3.AddItem(in deselectLabel, (Uri)null, in color, OnDeselectRig);
        ContextMenu menu4 = menu;
        LocaleString inspectorLabel = "Tools.Dev.OpenInspector".AsLocaleKey();
        Uri icon = OfficialAssets.Graphics.Icons.Tool.InspectorPanel;
        color = default(colorX?);
        menu4.AddItem(in inspectorLabel, icon, in color, OpenInspector);
        FABRIK_Chain fabrikChain = IK_Chain.Target;
        TrigonometricIK trigonometricIK = TrigIK.Target;
        // IK setup is offered only when the rig has neither kind of IK yet.
        if (fabrikChain == null && trigonometricIK == null)
        {
            ContextMenu menu5 = menu;
            LocaleString fabrikLabel = "Tools.Rig.SetupFABRIK".AsLocaleKey();
            color = colorX.Purple;
            menu5.AddItem(in fabrikLabel, (Uri)null, in color, OnSetupFABRIK);
            // Trigonometric IK needs exactly three entries in the rig's bone list; with two or
            // four, only FABRIK is offered.
            if (CurrentRig.Target.Bones.Count == 3)
            {
                ContextMenu menu6 = menu;
                LocaleString trigIKLabel = "Tools.Rig.SetupTrigIK".AsLocaleKey();
                color = colorX.Blue;
                menu6.AddItem(in trigIKLabel, (Uri)null, in color, OnSetupTrigIK);
            }
        }
        else if (fabrikChain != null && SelectedBone.Target != null)
        {
            // Reached only when a FABRIK chain exists and a bone is selected, so a rig with
            // trigonometric IK alone gets no effector items.
            FABRIK_Chain.ChainBone bone = fabrikChain.TryGetChainBone(SelectedBone.Target.Slot);
            // A selected bone without a chain entry gets no effector items.
            if (bone != null && bone.Effector.Target == null)
            {
                ContextMenu menu7 = menu;
                LocaleString addEffectorLabel = "Tools.Rig.AddEffector".AsLocaleKey();
                color = colorX.Green;
                // The chain bone is passed along, so the handler acts on the entry that was
                // current when the menu was built.
                menu7.AddRefItem(in addEffectorLabel, (Uri)null, in color, OnAddEffector, bone);
            }
            else if (bone != null)
            {
                ContextMenu menu8 = menu;
                LocaleString removeEffectorLabel = "Tools.Rig.RemoveEffector".AsLocaleKey();
                color = colorX.Red;
                menu8.AddRefItem(in removeEffectorLabel, (Uri)null, in color, OnRemoveEffector, bone);
            }
        }

        // Bone destruction is offered for any selected bone, whatever the IK state.
        if (SelectedBone.Target != null)
        {
            ContextMenu menu9 = menu;
            LocaleString destroyBoneLabel = "Tools.Rig.DestroyBone".AsLocaleKey();
            color = colorX.Red;
            menu9.AddItem(in destroyBoneLabel, (Uri)null, in color, OnDestroyBone);
        }
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnCreateNewRig(IButton button, ButtonEventData eventData)
    {
        DeselectRig();
        // The rig slot goes under the local user space at the tool tip, and its first bone becomes
        // a root bone under it.
        Slot slot = LocalUserSpace.AddSlot("Rig");
        slot.GlobalPosition = Tip;
        Rig rig = slot.AttachComponent<Rig>();
        CurrentRig.Target = rig;
        RigBoneProxy bone = CreateBone(rig, null);
        SelectBone(bone);
        PositionBone();
        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDeselectRig(IButton button, ButtonEventData eventData)
    {
        DeselectRig();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSetupFABRIK(IButton button, ButtonEventData eventData)
    {
        Rig rig = CurrentRig.Target;
        FABRIK_Chain fabrikChain = rig.Slot.AttachComponent<FABRIK_Chain>();
        IK_Chain.Target = fabrikChain;
        // Setup builds the chain from the rig's bones; effectors are not added here but later, per
        // bone, from the menu.
        fabrikChain.SetupFrom(rig);
        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnSetupTrigIK(IButton button, ButtonEventData eventData)
    {
        Rig rig = CurrentRig.Target;
        TrigonometricIK trigonometricIK = rig.Slot.AttachComponent<TrigonometricIK>();
        TrigIK.Target = trigonometricIK;
        trigonometricIK.SetupFrom(rig);
        // The end bone gets the target effector and the middle bone the bend effector, each
        // starting at its bone's pose.
        Slot targetEffector = InstantiateEffector(trigonometricIK.EndBone.Bone.Target);
        Slot bendEffector = InstantiateEffector(trigonometricIK.MidBone.Bone.Target);
        trigonometricIK.TargetEffector.Target = targetEffector;
        trigonometricIK.BendEffector.Target = bendEffector;
        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnAddEffector(IButton button, ButtonEventData eventData, FABRIK_Chain.ChainBone chainBone)
    {
        Slot slot = InstantiateEffector(chainBone.Bone.Target);
        chainBone.Effector.Target = slot;
        ActiveHandler?.CloseContextMenu();
    }

    private Slot InstantiateEffector(Slot bone)
    {
        // Copies the template under the rig slot, keeping its world transform and leaving the
        // original in place.
        Slot slot = IK_EffectorTemplate.Target.Duplicate(CurrentRig.Target.Slot, keepGlobalTransform: true, null, destroyOriginal: false);
        // The copy is switched on regardless of the template's own active state.
        slot.ActiveSelf = true;
        // For a template named Effector and a bone named Hand, the name becomes "Effector - Hand".
        slot.Name = slot.Name + " - " + bone.Name;
        // The effector is then snapped onto the bone's world position and rotation.
        slot.GlobalPosition = bone.GlobalPosition;
        slot.GlobalRotation = bone.GlobalRotation;
        return slot;
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnRemoveEffector(IButton button, ButtonEventData eventData, FABRIK_Chain.ChainBone chainBone)
    {
        // Destroys the effector slot and clears the reference, so the menu offers Add Effector
        // again for this bone.
        chainBone.Effector.Target?.Destroy();
        chainBone.Effector.Target = null;
        ActiveHandler?.CloseContextMenu();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OnDestroyBone(IButton button, ButtonEventData eventData)
    {
        RigBoneProxy selectedBone = SelectedBone.Target;
        if (selectedBone == null)
        {
            return;
        }

        Slot bone = selectedBone.Slot;
        Slot parentBone = selectedBone.ParentBone.Target;
        Rig rig = CurrentRig.Target;
        // Children of the removed bone are re-pointed to its parent, so the proxy hierarchy stays
        // connected. Removing a root bone turns its children into roots with a null parent.
        rig.Slot.ForeachComponentInChildren(delegate (RigBoneProxy proxy)
        {
            if (proxy.ParentBone.Target == bone)
            {
                proxy.ParentBone.Target = parentBone;
            }
        });
        // Removes every occurrence of the slot from the rig's bone list.
        rig.Bones.RemoveAll(bone);
        FABRIK_Chain target = IK_Chain.Target;
        if (target != null)
        {
            // The parent's chain entry, or null if the parent is not in the chain, becomes the new
            // parent of the removed entry's chain children.
            FABRIK_Chain.ChainBone parentChainBone = target.Bones.FirstOrDefault((FABRIK_Chain.ChainBone b) => b.Bone.Target == parentBone);
            foreach (FABRIK_Chain.ChainBone chainBone in target.Bones)
            {
                if (chainBone.ParentBone.Target?.Bone.Target == bone)
                {
                    chainBone.ParentBone.Target = parentChainBone;
                }
            }

            // The removed bone's own chain entries are dropped only after that re-linking.
            target.Bones.RemoveAll((FABRIK_Chain.ChainBone b) => b.Bone.Target == bone);
        }

        // Trigonometric IK on the rig is destroyed outright rather than adjusted.
        TrigIK.Target?.Destroy();
        selectedBone.Destroy();
        // Child slots move to the bone's parent slot before the bone is destroyed; otherwise they
        // would be destroyed with it.
        bone.ReparentChildren(bone.Parent);
        bone.Destroy();
        ActiveHandler?.CloseContextMenu();
    }

    protected override void OnDestroying()
    {
        base.OnDestroying();
        // Destroying the tool also removes the proxies it attached, leaving the rig's bones
        // without them.
        DeselectRig();
    }

    [SyncMethod(typeof(Delegate), null)]
    private void OpenInspector(IButton button, ButtonEventData eventData)
    {
        Rig rig = CurrentRig.Target;
        if (rig != null)
        {
            InspectorHelper.OpenInspectorForTarget(rig.Slot);
        }
    }

    // Parameterless factory that returns a fresh instance.
    public static RigTool __New()
    {
        return new RigTool();
    }
}
