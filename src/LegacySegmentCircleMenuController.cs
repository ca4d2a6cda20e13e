/*
 * Builds a radial menu of ring-segment items on a LegacyCircleSegmentMesh that the component
 * attaches to its own slot. Items live either in the circle list, which the mesh lays out itself,
 * or in the independent list, whose angles and radii come from each Item's synced fields. ItemsArc
 * groups fan independent items out to the left and right of a center item. Each common update
 * syncs the mesh's list counts, recomputes every arc's AngleStart values and then passes each item
 * to UpdateItem. Touches reach the menu through per-item collider slots and are ignored until that
 * update has run at least once after the last item change.
 */
using Elements.Core;
using System;
using System.Collections.Generic;

namespace FenrefenEngine
{
    [OldTypeHash(-4506947364147782698L)]
    [OldTypeName("FenrefenEngine.LegacyLogoMenuController", null)]
    [Category(new string[] { "Hidden" })]
    public partial class LegacySegmentCircleMenuController : Component
    {
        // Plain description consumed by OpenMenu(List<MenuItem>): fillColor and outlineColor are
        // applied only when overrideColor is set, iconUrl only when it is non-null, while
        // iconTint, label, labelColor and callback are always copied.
        public class MenuItem
        {
            public Uri iconUrl;
            public bool overrideColor;
            public string label;
            public colorX labelColor;
            public colorX fillColor;
            public colorX outlineColor;
            public colorX iconTint;
            public Action<Item> callback;
        }

        // One menu segment: it spans AngleStart to AngleStart + ArcLength in degrees and
        // RadiusStart to RadiusStart + Thickness in radius, and it drives the transforms of
        // separate icon, label and optional collider slots created by AddMenuItem.
        public class Item : SyncObject
        {
            [DefaultValue(true)]
            public readonly Sync<bool> Enabled;

            public readonly Sync<float> AngleStart;

            public readonly Sync<float> RadiusStart;

            public readonly Sync<float> ArcLength;

            public readonly Sync<float> Thickness;

            internal float HighlightRadiusOffset;

            public readonly SyncRef<TextRenderer> Label;

            public readonly Sync<colorX> LabelColor;

            public readonly Sync<colorX> OutlineColor;

            public readonly Sync<colorX> FillColor;

            public readonly SyncDelegate<Action<Item>> Pressed;

            public readonly SyncRef<UnlitMaterial> IconMaterial;

            public readonly SyncRef<StaticTexture2D> IconTexture;

            public readonly Sync<bool> RotateIcon;

            public readonly SyncRef<Slot> IconRoot;

            [NonPersistent]
            public readonly Sync<bool> Highlight;

            public readonly FieldDrive<float3> IconPosition;

            public readonly FieldDrive<floatQ> IconRotation;

            public readonly FieldDrive<float3> IconScale;

            public readonly SyncRef<Slot> ColliderRoot;

            public readonly FieldDrive<float3> ColliderPosition;

            public readonly FieldDrive<float3> ColliderScale;

            public readonly FieldDrive<floatQ> ColliderRotation;

            /// <summary>
            /// Set to the world time by PressItem; MenuItemTouched compares against it to drop
            /// physical touches that come within 0.5 s of the last press, and the -1 default lets
            /// the first press through.
            /// </summary>
            [DefaultValue(-1.0)]
            [NonPersistent]
            [DontCopy]
            public readonly Sync<double> LastPress;

            public readonly SyncRef<Slot> LabelRoot;

            public readonly FieldDrive<float3> LabelPosition;

            public readonly FieldDrive<float3> LabelScale;

            /// <summary>
            /// Target is the label TextRenderer's Color, so LabelColor acts as the source value
            /// that transitions tween.
            /// </summary>
            public readonly FieldDrive<colorX> LabelColorDrive;

            /// <summary>
            /// Circumference of the circle through the ring's middle, e.g. RadiusStart 1 and
            /// Thickness 0.5 give RadiusMiddle 1.25 and about 7.854.
            /// </summary>
            public float MiddleCircleCircumference => MathX.PI * 2f * RadiusMiddle;

            /// <summary>
            /// Length of the segment measured along the middle circle: with the 7.854
            /// circumference, an ArcLength of 90 gives 7.854 * 0.25 ≈ 1.963.
            /// </summary>
            public float MiddleArcCircumference => MiddleCircleCircumference * ((float)(double)ArcLength / 360f);

            /// <summary>
            /// Same quantity as MiddleArcCircumference: the radial thickness that would match the
            /// segment's length along the middle circle. It depends on the current Thickness
            /// through RadiusMiddle, so assigning it to Thickness shifts the result on the next
            /// read.
            /// </summary>
            public float ThicknessFromArc => (float)(double)ArcLength / 360f * MiddleCircleCircumference;

            /// <summary>
            /// Inverse of ThicknessFromArc: the arc in degrees whose middle-circle length equals
            /// Thickness. Example: RadiusStart 1, Thickness 0.5 gives 0.5 / 7.854 * 360 ≈ 22.9
            /// degrees, which makes the segment roughly square.
            /// </summary>
            public float ArcFromThickness => 360f * ((float)(double)Thickness / MiddleCircleCircumference);

            public float RadiusEnd
            {
                get
                {
                    return (float)(double)RadiusStart + (float)(double)Thickness;
                }
                // Keeps RadiusStart fixed and rewrites Thickness; a value below RadiusStart yields
                // a negative Thickness.
                set
                {
                    Thickness.Value = value - (float)(double)RadiusStart;
                }
            }

            public float RadiusMiddle
            {
                get
                {
                    return (float)(double)RadiusStart + (float)(double)Thickness * 0.5f;
                }
                // Moves RadiusStart by the difference and keeps Thickness: start 1, thickness 0.5
                // (middle 1.25) set to 2 moves the start to 1.75.
                set
                {
                    RadiusStart.Value += value - RadiusMiddle;
                }
            }

            public float AngleEnd
            {
                get
                {
                    return (float)(double)AngleStart + (float)(double)ArcLength;
                }
                // Keeps AngleStart fixed and rewrites ArcLength.
                set
                {
                    ArcLength.Value = value - (float)(double)AngleStart;
                }
            }

            public float AngleMiddle
            {
                get
                {
                    return (float)(double)AngleStart + (float)(double)ArcLength * 0.5f;
                }
                // Shifts AngleStart while keeping ArcLength, so the segment rotates rather than
                // resizes.
                set
                {
                    AngleStart.Value += value - AngleMiddle;
                }
            }

            /// <summary>
            /// Ends any running icon-tint or label-color tween and snaps to the Max of its From and
            /// To values. The transitions below fade between colorX.Clear and the original color,
            /// so this lands on the visible color rather than a half-faded one. IconMaterial must
            /// have a target.
            /// </summary>
            public void StopTransitions()
            {
                Tween<colorX> activeTween = IconMaterial.Target.TintColor.GetActiveTween();
                Tween<colorX> labelTween = LabelColor.GetActiveTween();
                if (activeTween != null)
                {
                    colorX from = activeTween.From.Value;
                    colorX to = activeTween.To.Value;
                    colorX item = MathX.Max(ref from, ref to, ColorProfileAwareOperation.Unchanged);
                    activeTween.Destroy();
                    IconMaterial.Target.TintColor.Value = item;
                }

                if (labelTween != null)
                {
                    colorX from = labelTween.From.Value;
                    colorX to = labelTween.To.Value;
                    colorX maxColor = MathX.Max(ref from, ref to, ColorProfileAwareOperation.Unchanged);
                    labelTween.Destroy();
                    LabelColor.Value = maxColor;
                }
            }

            /// <summary>
            /// Fades the icon tint to Clear over half of transitionTime, then swaps the texture URL
            /// while the icon is invisible and fades back over the other half. If a tween is
            /// already running, the original color is recovered from its end points, so a call made
            /// mid-transition does not capture a partly faded tint.
            /// </summary>
            public void TransitionIcon(Uri newIcon, float transitionTime)
            {
                colorX originalColor;
                Tween<colorX> activeTween = IconMaterial.Target.TintColor.GetActiveTween();
                if (activeTween != null)
                {
                    colorX from = activeTween.From.Value;
                    colorX to = activeTween.To.Value;
                    originalColor = MathX.Max(ref from, ref to, ColorProfileAwareOperation.Unchanged);
                }
                else
                {
                    originalColor = IconMaterial.Target.TintColor.Value;
                }

                IconMaterial.Target.TintColor.TweenTo(colorX.Clear, transitionTime * 0.5f, CurvePreset.Sine, null,
                    delegate
                    {
                        // Runs in the first tween's completion callback, so the URL changes only
                        // at the fully transparent midpoint.
                        IconMaterial.Target.TintColor.TweenTo(originalColor, transitionTime * 0.5f, CurvePreset.Sine);
                        IconTexture.Target.URL.Value = newIcon;
                    });
            }

            /// <summary>
            /// Same two-half fade as TransitionIcon, applied to LabelColor, with the label text
            /// replaced at the transparent midpoint.
            /// </summary>
            public void TransitionLabel(string newLabel, float transitionTime)
            {
                colorX originalColor;
                Tween<colorX> activeTween = LabelColor.GetActiveTween();
                if (activeTween != null)
                {
                    colorX from = activeTween.From.Value;
                    colorX to = activeTween.To.Value;
                    originalColor = MathX.Max(ref from, ref to, ColorProfileAwareOperation.Unchanged);
                }
                else
                {
                    originalColor = LabelColor.Value;
                }

                LabelColor.TweenTo(colorX.Clear, transitionTime * 0.5f, CurvePreset.Sine, null, delegate
                {
                    LabelColor.TweenTo(originalColor, transitionTime * 0.5f, CurvePreset.Sine);
                    Label.Target.Text.Value = newLabel;
                });
            }
        }

        // Arranges items in a row around a center item. Index order is the left list, then the
        // center, then the right list, and the controller's OnCommonUpdate writes each side item's
        // AngleStart every update.
        public class ItemsArc : SyncObject
        {
            /// <summary>
            /// Wraps a side item together with a FieldDrive that the insert methods point at that
            /// item's AngleStart field.
            /// </summary>
            private class ArcItem : SyncObject
            {
                public readonly SyncRef<Item> Item;

                public readonly FieldDrive<float> AngleStartDrive;
            }

            public readonly SyncRef<Item> CenterItem;

            [DefaultValue(5f)]
            public readonly Sync<float> SeparationAngle;

            private readonly SyncList<ArcItem> _left;

            private readonly SyncList<ArcItem> _right;

            /// <summary>
            /// Walks up the hierarchy to the nearest parent of the controller type.
            /// </summary>
            public LegacySegmentCircleMenuController LogoMenu => this.FindNearestParent<LegacySegmentCircleMenuController>();

            /// <summary>
            /// Yields in GetItem index order and skips null entries, such as an unset CenterItem.
            /// </summary>
            public IEnumerable<Item> Items
            {
                get
                {
                    for (int i = 0; i < TotalCount; i++)
                    {
                        Item item = GetItem(i);
                        if (item != null)
                        {
                            yield return item;
                        }
                    }
                }
            }

            /// <summary>
            /// Always counts a center slot, even when CenterItem is unset; the loops below
            /// dereference every GetItem result.
            /// </summary>
            public int TotalCount => LeftCount + RightCount + 1;

            public int LeftCount => _left.Count;

            public int RightCount => _right.Count;

            /// <summary>
            /// When autoThickness is set, ThicknessFromArc is read after RadiusStart changes, so
            /// the new thickness reflects the new radius together with the item's current arc and
            /// thickness.
            /// </summary>
            public void SetStartRadius(float radius, bool autoThickness = true)
            {
                for (int i = 0; i < TotalCount; i++)
                {
                    Item item = GetItem(i);
                    item.RadiusStart.Value = radius;
                    if (autoThickness)
                    {
                        item.Thickness.Value = item.ThicknessFromArc;
                    }
                }
            }

            /// <summary>
            /// Sets each item's Thickness so that it ends at the given radius; RadiusStart is left
            /// unchanged.
            /// </summary>
            public void SetEndRadius(float radius)
            {
                for (int i = 0; i < TotalCount; i++)
                {
                    GetItem(i).RadiusEnd = radius;
                }
            }

            public void SetThickness(float thickness)
            {
                for (int i = 0; i < TotalCount; i++)
                {
                    GetItem(i).Thickness.Value = thickness;
                }
            }

            public void AddLeft(Item item)
            {
                InsertLeft(item, LeftCount);
            }

            public void AddRight(Item item)
            {
                InsertRight(item, RightCount);
            }

            /// <summary>
            /// Balances the two sides, with ties going left: adding four items to an empty arc
            /// places them left, right, left, right.
            /// </summary>
            public void AddAuto(Item item)
            {
                if (LeftCount > RightCount)
                {
                    AddRight(item);
                }
                else
                {
                    AddLeft(item);
                }
            }

            /// <summary>
            /// Left index 0 sits next to the center because the layout walks the left list in
            /// order, moving away from the center item.
            /// </summary>
            public void InsertLeft(Item item, int index)
            {
                ArcItem arcItem = _left.Insert(index);
                arcItem.Item.Target = item;
                arcItem.AngleStartDrive.Target = item.AngleStart;
            }

            public void InsertRight(Item item, int index)
            {
                ArcItem arcItem = _right.Insert(index);
                arcItem.Item.Target = item;
                arcItem.AngleStartDrive.Target = item.AngleStart;
            }

            public void RemoveLeftAt(int index)
            {
                _left.RemoveAt(index);
            }

            public void RemoveRightAt(int index)
            {
                _right.RemoveAt(index);
            }

            /// <summary>
            /// Short-circuits, so the right list is searched only if nothing was removed from the
            /// left; CenterItem is never cleared here.
            /// </summary>
            public bool RemoveItem(Item item)
            {
                return RemoveLeftItem(item) || RemoveRightItem(item);
            }

            public bool RemoveLeftItem(Item item)
            {
                // RemoveAll drops every entry referencing the item, so duplicates go too.
                return _left.RemoveAll((ArcItem i) => i.Item.Target == item) > 0;
            }

            public bool RemoveRightItem(Item item)
            {
                return _right.RemoveAll((ArcItem i) => i.Item.Target == item) > 0;
            }

            public Item GetLeft(int index)
            {
                return _left[index].Item.Target;
            }

            public Item GetRight(int index)
            {
                return _right[index].Item.Target;
            }

            /// <summary>
            /// Maps a flat index onto the two sides and the center: with LeftCount 2 and RightCount
            /// 3, indices 0 and 1 are left, 2 is the center, and 3 to 5 become right indices 0 to
            /// 2.
            /// </summary>
            public Item GetItem(int index)
            {
                if (index < LeftCount)
                {
                    return GetLeft(index);
                }

                if (index == LeftCount)
                {
                    return CenterItem.Target;
                }

                return GetRight(index - LeftCount - 1);
            }

            /// <summary>
            /// Each target arc is computed once, at call time, from the item's current radius and
            /// thickness.
            /// </summary>
            public void Open(float duration)
            {
                for (int i = 0; i < TotalCount; i++)
                {
                    Item item = GetItem(i);
                    item.ArcLength.TweenTo(item.ArcFromThickness, duration, CurvePreset.Sine);
                }
            }

            /// <summary>
            /// With keepCenterItem set, the center index (LeftCount) is skipped so the center
            /// segment stays open.
            /// </summary>
            public void Close(float duration, bool keepCenterItem = false)
            {
                for (int i = 0; i < TotalCount; i++)
                {
                    if (keepCenterItem && i == LeftCount)
                    {
                        continue;
                    }

                    Item item = GetItem(i);
                    item.ArcLength.TweenTo(0f, duration, CurvePreset.Sine);
                }
            }

            /// <summary>
            /// Uses an exact zero test, so it reports true as soon as every arc has left 0 — for
            /// example, partway through an Open tween.
            /// </summary>
            public bool IsOpened
            {
                get
                {
                    for (int i = 0; i < TotalCount; i++)
                    {
                        if ((float)GetItem(i).ArcLength.Value == 0f)
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }
        }

        // Key under which GetDefaultFontMaterial stores one text material shared across the world.
        public const string FONT_MATERIAL_KEY = "CircleMenu_FontMaterial";

        private const float HIGHLIGHT_SPEED = 6f;

        public readonly SyncRef<TextUnlitMaterial> DefaultFontMaterial;

        public readonly Sync<colorX> DisabledOutlineColor;

        public readonly Sync<colorX> DisabledFillColor;

        [DefaultValue(true)]
        public readonly Sync<bool> LogoCircle;

        // LogoCircle value already applied to slot activity; OnAwake seeds it and OnChanges
        // compares against it.
        private bool _lastLogoCircle;

        [DefaultValue(true)]
        public readonly Sync<bool> GenerateColliders;

        // Synced per-menu value, separate from the unsynced Item.HighlightRadiusOffset field.
        [DefaultValue(0.25f)]
        public readonly Sync<float> HighlightRadiusOffset;

        protected readonly SyncRef<LegacyCircleSegmentMesh> logoMenuMesh;

        protected readonly SyncList<Item> circleMenuItems;

        protected readonly SyncList<Item> independentMenuItems;

        protected readonly SyncList<ItemsArc> itemsArcs;

        // Drive references that hand the mesh's circle-override and independent-segment lists to
        // this component; OnAttach assigns them.
        protected readonly DriveRef<SyncList<LegacyCircleSegmentMesh.MenuSegment>> _overridesDrive;

        protected readonly DriveRef<SyncList<LegacyCircleSegmentMesh.MenuSegment>> _independentDrive;

        protected readonly SyncRef<Slot> menuItemsSlot;

        // Cleared when items are added or the menu is rebuilt and set at the end of
        // OnCommonUpdate; MenuItemTouched ignores touches while it is false, so items are not
        // handled before they have been updated.
        private bool _menuUpdated;

        // Item chosen by HighlightItemAtAngle; CancelAngleHighlight and PressAngleHighlightItem
        // check it for disposal before use.
        private Item lastAngleHighlighted;

        public override int Version => 1;

        public LegacyCircleSegmentMesh LogoMenuMesh => logoMenuMesh.Target;

        public float MenuExpand => logoMenuMesh.Target.ExpandLerp.Value;

        // Returns the world's shared text material under FONT_MATERIAL_KEY; the delegate sets a
        // 0.2 outline thickness, a black outline and a 0.2 face dilation.
        public static TextUnlitMaterial GetDefaultFontMaterial(World world)
        {
            return SharedComponents.GetSharedComponentOrCreate(world, "CircleMenu_FontMaterial", delegate (TextUnlitMaterial mat)
            {
                mat.OutlineThickness.Value = 0.2f;
                mat.OutlineColor.Value = colorX.Black;
                mat.FaceDilate.Value = 0.2f;
            });
        }

        protected override void OnAwake()
        {
            // Seeds the cached flag so that OnChanges reacts only to later changes of LogoCircle.
            _lastLogoCircle = LogoCircle.Value;
            DisabledOutlineColor.Value = new colorX(0.25f);
            DisabledFillColor.Value = new colorX(0.5f);
        }

        // Creates the "Items" child slot that AddMenuItem builds under, attaches the mesh and
        // material, and takes drive of the mesh's two segment lists.
        protected override void OnAttach()
        {
            DefaultFontMaterial.Target = GetDefaultFontMaterial(World);
            menuItemsSlot.Target = Slot.AddSlot("Items");
            AttachedModel<LegacyCircleSegmentMesh, LegacyCircleSegmentMaterial> attachedModel =
                SlotMeshes.AttachMesh<LegacyCircleSegmentMesh, LegacyCircleSegmentMaterial>(Slot);
            logoMenuMesh.Target = attachedModel.mesh;
            _overridesDrive.Target = attachedModel.mesh.CircleItemOverrides;
            _independentDrive.Target = attachedModel.mesh.IndependentSegments;
        }

        // Order matters: mesh counts are fixed first, arcs then write AngleStart, and UpdateItem
        // reads the new angles in the same update.
        protected override void OnCommonUpdate()
        {
            LegacyCircleSegmentMesh legacyCircleSegmentMesh = logoMenuMesh.Target;
            legacyCircleSegmentMesh.InnerCircle.Value = LogoCircle.Value;
            legacyCircleSegmentMesh.CircleItemCount.Value = circleMenuItems.Count;
            // Keeps one override entry per circle item and one independent segment per independent
            // item, trimming or growing the driven lists as needed.
            legacyCircleSegmentMesh.CircleItemOverrides.EnsureExactCount(circleMenuItems.Count);
            legacyCircleSegmentMesh.IndependentSegments.EnsureExactCount(independentMenuItems.Count);
            for (int i = 0; i < itemsArcs.Count; i++)
            {
                ItemsArc itemsArc = itemsArcs[i];
                // Gap from the center item's middle to the first neighbor is half the center arc
                // plus that half clamped to [SeparationAngle/2, SeparationAngle]. Example: center
                // arc 20, separation 5 gives 10 + clamp(10, 2.5, 5) = 15.
                float centerGap = (float)itemsArc.CenterItem.Target.ArcLength * 0.5f +
                            MathX.Clamp((float)itemsArc.CenterItem.Target.ArcLength * 0.5f,
                                (float)itemsArc.SeparationAngle * 0.5f, itemsArc.SeparationAngle);
                // Left items are laid out clockwise from the center. Continuing the example with
                // AngleMiddle 90: the cursor starts at 75, a left item of arc 20 gets AngleStart
                // 55, and the cursor moves to 55 − min(5, 20) = 50.
                float arcCursor = itemsArc.CenterItem.Target.AngleMiddle - centerGap;
                for (int j = 0; j < itemsArc.LeftCount; j++)
                {
                    Item left = itemsArc.GetLeft(j);
                    if (left != null)
                    {
                        left.AngleStart.Value = arcCursor - (float)left.ArcLength;
                        arcCursor -= (float)left.ArcLength;
                        // Spacing is capped by the item's own arc, so an item closed to arc 0 adds
                        // no gap and the next one packs against it.
                        arcCursor -= MathX.Min(itemsArc.SeparationAngle, (float)left.ArcLength);
                    }
                }

                // Right items grow the other way: with the same numbers, the first right item
                // starts at 105 and the next cursor is 105 + 20 + 5 = 130.
                arcCursor = itemsArc.CenterItem.Target.AngleMiddle + centerGap;
                for (int k = 0; k < itemsArc.RightCount; k++)
                {
                    Item right = itemsArc.GetRight(k);
                    if (right != null)
                    {
                        right.AngleStart.Value = arcCursor;
                        arcCursor += (float)right.ArcLength;
                        arcCursor += MathX.Min(itemsArc.SeparationAngle, (float)right.ArcLength);
                    }
                }
            }

            // Circle items are updated only while LogoCircle is on; independent items are updated
            // every time, each with its index in its own list.
            if (LogoCircle.Value)
            {
                for (int l = 0; l < circleMenuItems.Count; l++)
                {
                    UpdateItem(circleMenuItems[l], l, true);
                }
            }

            for (int m = 0; m < independentMenuItems.Count; m++)
            {
                UpdateItem(independentMenuItems[m], m, false);
            }

            _menuUpdated = true;
        }

        // When LogoCircle flips, it shows or hides the icon, label and collider slots of circle
        // items only; independent items keep their state.
        protected override void OnChanges()
        {
            if (_lastLogoCircle != LogoCircle.Value)
            {
                foreach (Item circleMenuItem in circleMenuItems)
                {
                    if (circleMenuItem.IconRoot.Target != null)
                    {
                        circleMenuItem.IconRoot.Target.ActiveSelf = LogoCircle.Value;
                    }

                    if (circleMenuItem.LabelRoot.Target != null)
                    {
                        circleMenuItem.LabelRoot.Target.ActiveSelf = LogoCircle.Value;
                    }

                    if (circleMenuItem.ColliderRoot.Target != null)
                    {
                        circleMenuItem.ColliderRoot.Target.ActiveSelf = LogoCircle.Value;
                    }
                }

                _lastLogoCircle = LogoCircle.Value;
            }
        }

        public int CircleItemCount => circleMenuItems.Count;

        public int IndependentItemCount => independentMenuItems.Count;

        public int ItemArcCount => itemsArcs.Count;

        // Creates an Item in the chosen list plus three sibling slots under the Items slot: an
        // icon slot holding a quad, an unlit material and a texture; a label slot with a
        // TextRenderer; and, when GenerateColliders is set, a collider slot. The Item's
        // FieldDrives take their transforms so that UpdateItem can place them. Clears _menuUpdated
        // so touches wait for the next update.
        public Item AddMenuItem(bool inCircle)
        {
            _menuUpdated = false;
            LegacyCircleSegmentMesh legacyCircleSegmentMesh = logoMenuMesh.Target;
            Item item = inCircle ? circleMenuItems.Add() : independentMenuItems.Add();
            Slot slot = menuItemsSlot.Target.AddSlot("Item");
            item.IconRoot.Target = slot;
            // New items start with the mesh's current fill and outline colors.
            item.FillColor.Value = legacyCircleSegmentMesh.FillColor;
            item.OutlineColor.Value = legacyCircleSegmentMesh.OutlineColor;
            Slot colliderSlot = null;
            if (GenerateColliders.Value)
            {
                colliderSlot = menuItemsSlot.Target.AddSlot("Collider ");
                // Box of depth zero with unit size; the collider scale drive sizes it.
                colliderSlot.AttachComponent<BoxCollider>().Size.Value = new float3(1f, 1f, 0f);
                item.ColliderRoot.Target = colliderSlot;
                item.ColliderPosition.Target = colliderSlot.Position_Field;
                item.ColliderRotation.Target = colliderSlot.Rotation_Field;
                item.ColliderScale.Target = colliderSlot.Scale_Field;
            }

            item.IconPosition.Target = slot.Position_Field;
            item.IconRotation.Target = slot.Rotation_Field;
            item.IconScale.Target = slot.Scale_Field;
            Slot labelSlot = menuItemsSlot.Target.AddSlot("Label ");
            TextRenderer textRenderer = labelSlot.AttachComponent<TextRenderer>();
            textRenderer.Material.Target =
                DefaultFontMaterial.Target ?? textRenderer.GetDefaultMaterial();
            item.LabelRoot.Target = labelSlot;
            textRenderer.Text.Value = null;
            textRenderer.Size.Value = 5f;
            item.Label.Target = textRenderer;
            item.LabelColor.Value = colorX.White;
            item.LabelColorDrive.Target = textRenderer.Color;
            item.LabelPosition.Target = labelSlot.Position_Field;
            item.LabelScale.Target = labelSlot.Scale_Field;
            UnlitMaterial unlitMaterial = slot.AttachComponent<UnlitMaterial>();
            SlotMeshes.AttachQuad(slot, float2.One, unlitMaterial);
            StaticTexture2D staticTexture2D = slot.AttachComponent<StaticTexture2D>();
            unlitMaterial.Texture.Target = staticTexture2D;
            unlitMaterial.BlendMode.Value = BlendMode.Alpha;
            // Fixed render queue for the icon quad's alpha-blended material.
            unlitMaterial.RenderQueue.Value = 3005;
            item.IconMaterial.Target = unlitMaterial;
            item.IconTexture.Target = staticTexture2D;
            // Relies on colliderSlot having been created under the same flag above. The relay
            // routes touches to MenuItemTouched, and the ReferenceTag lets that handler find the
            // Item from the touched collider slot.
            if (GenerateColliders)
            {
                colliderSlot.AttachComponent<TouchEventRelay>().Touched.Target =
                    MenuItemTouched;
                colliderSlot.AttachComponent<ReferenceTag<Item>>().Reference.Target = item;
            }

            return item;
        }

        // Convenience wrapper: builds the item, sets icon, text and callback, sizes it from the
        // radius with SetupItemSize, and applies the color through LegacyUIStyle.
        public Item CreateMenuItem(bool inCircle, float radius, colorX color, Uri icon, string label,
            Action<Item> callback)
        {
            Item item = AddMenuItem(inCircle);
            item.IconTexture.Target.URL.Value = icon;
            item.Label.Target.Text.Value = label;
            item.Pressed.Target = callback;
            SetupItemSize(item, radius);
            LegacyUIStyle.SetItemColor(item, color);
            return item;
        }

        // Searches the circle list first and then the independent list. Only on a match are the
        // item also dropped from the side lists of every arc (when removeFromArc is set) and its
        // three slots destroyed. Arc center references are not touched.
        public bool RemoveMenuItem(Item item, bool removeFromArc = true)
        {
            if (circleMenuItems.Remove(item) || independentMenuItems.Remove(item))
            {
                if (removeFromArc)
                {
                    foreach (ItemsArc itemsArc in itemsArcs)
                    {
                        itemsArc.RemoveItem(item);
                    }
                }

                item.IconRoot.Target?.Destroy();
                item.ColliderRoot.Target?.Destroy();
                item.LabelRoot.Target?.Destroy();
                return true;
            }

            return false;
        }

        public Item GetCircleItem(int index)
        {
            return circleMenuItems[index];
        }

        public Item GetIndependentItem(int index)
        {
            return independentMenuItems[index];
        }

        // Items are removed first, with arc cleanup, and then the arcs themselves are cleared.
        public void ClearAllItems()
        {
            ClearCircleItems();
            ClearIndependentItems();
            ClearItemsArcs();
        }

        // Removes from the end, so each RemoveMenuItem call also destroys that item's slots and
        // arc entries.
        public void ClearCircleItems()
        {
            while (circleMenuItems.Count > 0)
            {
                RemoveMenuItem(circleMenuItems[circleMenuItems.Count - 1]);
            }
        }

        public void ClearIndependentItems()
        {
            while (independentMenuItems.Count > 0)
            {
                RemoveMenuItem(independentMenuItems[independentMenuItems.Count - 1]);
            }
        }

        public ItemsArc AddItemsArc()
        {
            return itemsArcs.Add();
        }

        public void ClearItemsArcs()
        {
            itemsArcs.Clear();
        }

        public bool RemoveItemsArc(ItemsArc arc)
        {
            return itemsArcs.Remove(arc);
        }

        public void RemoveItemsArcAt(int index)
        {
            itemsArcs.RemoveAt(index);
        }

        public ItemsArc AddItemsArc(Item center)
        {
            ItemsArc itemsArc = AddItemsArc();
            itemsArc.CenterItem.Target = center;
            return itemsArc;
        }

        // items[0] becomes the center, so at least one item is required; the rest alternate sides
        // through AddAuto.
        public ItemsArc AddItemsArc(params Item[] items)
        {
            ItemsArc itemsArc = AddItemsArc(items[0]);
            for (int i = 1; i < items.Length; i++)
            {
                itemsArc.AddAuto(items[i]);
            }

            return itemsArc;
        }

        // Tweens the mesh's ExpandLerp to 0 over one second; OpenMenu tweens it back to 1, and
        // MenuExpand reads the current value.
        public void ShowLogo()
        {
            logoMenuMesh.Target.ExpandLerp.TweenTo(0f, 1f);
        }

        public void OpenMenu()
        {
            logoMenuMesh.Target.ExpandLerp.TweenTo(1f, 1f);
        }

        // Replaces only the circle items, building one per MenuItem in list order; independent
        // items and arcs stay. The expand tween starts after all items exist.
        public void OpenMenu(List<MenuItem> items)
        {
            ClearCircleItems();
            _menuUpdated = false;
            LegacyCircleSegmentMesh legacyCircleSegmentMesh = logoMenuMesh.Target;
            for (int i = 0; i < items.Count; i++)
            {
                Item item = AddMenuItem(true);
                if (items[i].overrideColor)
                {
                    item.FillColor.Value = items[i].fillColor;
                    item.OutlineColor.Value = items[i].outlineColor;
                }

                if (items[i].iconUrl != null)
                {
                    item.IconTexture.Target.URL.Value = items[i].iconUrl;
                }

                item.IconMaterial.Target.TintColor.Value = items[i].iconTint;
                item.Label.Target.Text.Value = items[i].label;
                item.LabelColor.Value = items[i].labelColor;
                item.Pressed.Target = items[i].callback;
            }

            legacyCircleSegmentMesh.ExpandLerp.TweenTo(1f, 1f);
        }

        // Filters touches in order: none before the first layout update, none from unsafe or
        // missing sources, and only hover begin, hover end or touch begin events.
        [SyncMethod(typeof(Delegate), null)]
        private void MenuItemTouched(ITouchable touchedTouchable, in TouchEventInfo touchInfo)
        {
            if (!_menuUpdated)
            {
                return;
            }

            TouchSource source = touchInfo.source;
            if (source == null || !source.SafeTouchSource)
            {
                return;
            }

            if (touchInfo.hover != EventState.Begin && touchInfo.hover != EventState.End &&
                touchInfo.touch != EventState.Begin)
            {
                return;
            }

            Item item = touchedTouchable.Slot.GetComponent<ReferenceTag<Item>>()?.Reference.Target;
            if (item == null)
            {
                return;
            }

            // Hover end clears the highlight before the callback and Enabled checks, so a
            // highlight set earlier is cleared even after the item is disabled.
            if (touchInfo.hover == EventState.End)
            {
                item.Highlight.Value = false;
            }

            if (item.Pressed.Target == null || !item.Enabled)
            {
                return;
            }

            if (touchInfo.hover == EventState.Begin)
            {
                item.Highlight.Value = true;
            }

            if (touchInfo.touch == EventState.Begin)
            {
                // Debounces physical touches only: a second physical touch within 0.5 s of the
                // last press does nothing and gives no haptic feedback.
                if (touchInfo.type == TouchType.Physical && Time.WorldTime - item.LastPress.Value < 0.5)
                {
                    return;
                }

                PressItem(item);
            }

            // Touch begin gets a medium vibration; a hover begin without a touch gets a short one.
            if (touchInfo.touch == EventState.Begin)
            {
                HapticHelper.TryVibrateMedium(touchInfo.source.Slot, 1.0);
            }
            else if (touchInfo.hover == EventState.Begin)
            {
                HapticHelper.TryVibrateShort(touchInfo.source.Slot, 1.0);
            }
        }

        private void PressItem(Item item)
        {
            // The time is recorded before the callback runs, so a callback that throws still
            // counts as a press for debouncing.
            item.LastPress.Value = Time.WorldTime;
            item.Pressed.Target?.Invoke(item);
        }

        // Flips the sign of the input angle, then looks only at independent items that have a
        // callback and whose middle lies within ArcLength degrees of it. When several match, the
        // innermost one (smallest RadiusStart) wins. Example: AngleStart 30 and arc 20 give a
        // middle of 40, and an input of −55 becomes 55, which is 15 away, so it matches. Returns
        // true only when the highlight moves to a different item.
        public bool HighlightItemAtAngle(float angle)
        {
            angle = 0f - angle;
            Item item = null;
            float smallestRadiusStart = float.MaxValue;
            foreach (Item independentMenuItem in independentMenuItems)
            {
                if (independentMenuItem.Pressed.Target != null && MathX.Abs(MathX.DeltaAngle(angle,
                            independentMenuItem.AngleMiddle)) <= (float)independentMenuItem.ArcLength)
                {
                    if (item == null || smallestRadiusStart > (float)independentMenuItem.RadiusStart)
                    {
                        item = independentMenuItem;
                        smallestRadiusStart = independentMenuItem.RadiusStart;
                    }
                }
            }

            if (item != null && lastAngleHighlighted != item)
            {
                CancelAngleHighlight();
                item.Highlight.Value = true;
                lastAngleHighlighted = item;
                return true;
            }

            return false;
        }

        public void CancelAngleHighlight()
        {
            // IsDisposed guards against an item that was removed after it was highlighted.
            if (lastAngleHighlighted != null && !lastAngleHighlighted.IsDisposed)
            {
                lastAngleHighlighted.Highlight.Value = false;
            }
        }

        // Presses through PressItem directly, without the Enabled or 0.5 s checks that touch input
        // applies.
        public void PressAngleHighlightItem()
        {
            if (lastAngleHighlighted != null && !lastAngleHighlighted.IsDisposed)
            {
                PressItem(lastAngleHighlighted);
            }
        }

        // Thickness is half the radius and the arc is derived from it: radius 1 gives thickness
        // 0.5 and an arc of about 22.9 degrees.
        public static void SetupItemSize(Item item, float radius)
        {
            item.RadiusStart.Value = radius;
            item.Thickness.Value = radius * 0.5f;
            item.ArcLength.Value = item.ArcFromThickness;
        }

        // For data saved at type version 0 (Version is now 1), the DefaultFontMaterial reference
        // is resolved after loading; if it points to a FontMaterial, it is replaced with that
        // material's UpgradeMaterial result, otherwise it is set to null.
        protected override void OnLoading(DataTreeNode node, LoadControl control)
        {
            base.OnLoading(node, control);
            if (control.GetTypeVersion(GetType()) == 0)
            {
                control.OnLoaded(this, delegate
                {
                    if (DefaultFontMaterial.Value != RefID.Null)
                    {
                        FontMaterial fontMaterial =
                            World.ReferenceController.GetObjectOrNull(DefaultFontMaterial.Value) as
                                FontMaterial;
                        DefaultFontMaterial.Target = fontMaterial?.UpgradeMaterial();
                    }
                });
            }
        }
    }
}
