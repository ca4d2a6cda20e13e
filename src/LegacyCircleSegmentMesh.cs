/*
 * Builds a logo ring of six segments that animates into a radial menu, plus freely placed
 * segments, all as CircleSegmentShaderMesh.Generator quads in one mesh. PrepareAssetUpdateData
 * copies the synced settings and borrows pooled lists of the override and independent MenuSegment
 * entries. UpdateMeshData resizes the generator list, lays out the logo, blends or grows the menu
 * items by ExpandLerp, places the independent segments and then updates every generator. Item
 * centers and show amounts are cached in arrays that GetItemPosition and GetItemShowLerp read;
 * before the first update these methods return zero.
 */
using System;
using System.Collections.Generic;
using Elements.Assets;
using Elements.Core;
using Elements.Data;
using Renderite.Shared;
using SkyFrost.Base;

namespace FenrefenEngine
{
    [OldTypeName("FenrefenEngine.LegacyLogoMenuMesh")]
    [OldTypeHash(1793131013180226995L)]
    [Category("Hidden")]
    public class LegacyCircleSegmentMesh : ProceduralMesh
    {
        /// <summary>
        /// Holds one segment's values; in CircleItemOverrides they act as offsets and replacement
        /// colors for a menu item, and in IndependentSegments they describe a whole standalone
        /// segment.
        /// </summary>
        public class MenuSegment : SyncObject
        {
            public readonly Sync<float> RadiusStart;

            public readonly Sync<float> Thickness;

            public readonly Sync<float> AngleStart;

            public readonly Sync<float> ArcLength;

            public readonly Sync<bool> OverrideColor;

            public readonly Sync<colorX> FillColor;

            public readonly Sync<colorX> OutlineColor;

            /// <summary>
            /// Setting it keeps RadiusStart and rewrites only Thickness.
            /// </summary>
            public float RadiusEnd
            {
                get
                {
                    return RadiusStart.Value + Thickness.Value;
                }
                set
                {
                    Thickness.Value = value - RadiusStart.Value;
                }
            }

            /// <summary>
            /// Setting it shifts RadiusStart and keeps Thickness: start 1 and thickness 0.4 give a
            /// middle of 1.2, and setting 1.5 moves the start to 1.3.
            /// </summary>
            public float RadiusMiddle
            {
                get
                {
                    return RadiusStart.Value + Thickness.Value * 0.5f;
                }
                set
                {
                    RadiusStart.Value += value - RadiusMiddle;
                }
            }

            /// <summary>
            /// Unlike Generator.AngleEnd, this leaves AngleStart as it is, so an end below the
            /// start gives a negative ArcLength.
            /// </summary>
            public float AngleEnd
            {
                get
                {
                    return AngleStart.Value + ArcLength.Value;
                }
                set
                {
                    ArcLength.Value = value - AngleStart.Value;
                }
            }

            /// <summary>
            /// Shifts AngleStart and keeps ArcLength: start 10 and arc 40 give a middle of 30, and
            /// setting 50 moves the start to 30.
            /// </summary>
            public float AngleMiddle
            {
                get
                {
                    return AngleStart.Value + ArcLength.Value * 0.5f;
                }
                set
                {
                    AngleStart.Value += value - AngleMiddle;
                }
            }
        }

        /// <summary>
        /// At 0 the ring is the logo; up to MENU_EXPAND_POINT (0.4) the logo turns into the menu,
        /// and from 0.4 to 1 the extra menu items grow in.
        /// </summary>
        [Range(0f, 1f)]
        public readonly Sync<float> ExpandLerp;

        [DefaultValue(true)]
        [OldName("LogoCircle")]
        public readonly Sync<bool> InnerCircle;

        [DefaultValue(0.36f)]
        [OldName("LogoRadiusStart")]
        public readonly Sync<float> RadiusStart;

        [DefaultValue(0.14f)]
        [OldName("LogoThickness")]
        public readonly Sync<float> Thickness;

        [DefaultValue(90f)]
        [OldName("LogoMainSegmentArc")]
        public readonly Sync<float> MainSegmentArc;

        [DefaultValue(5f)]
        public readonly Sync<float> SeparationAngle;

        /// <summary>
        /// At full expansion this arc replaces MainSegmentArc for the logo's two large segments.
        /// </summary>
        [DefaultValue(140f)]
        public readonly Sync<float> MenuMainSegmentArc;

        // How many menu items to generate, normalized to be at least 4 and a multiple of 2
        [DefaultValue(16)]
        public readonly Sync<int> CircleItemCount;

        [DefaultValue(2f)]
        public readonly Sync<float> MenuRadiusStart;

        // If not positive, the arc length is used instead so the items stay proportional
        [DefaultValue(-1f)]
        public readonly Sync<float> MenuThickness;

        public readonly Sync<colorX> FillColor;

        public readonly Sync<colorX> OutlineColor;

        /// <summary>
        /// Entry i offsets menu item i's angle, arc, radius and thickness and can replace its
        /// colors; entries at or past the item count are never read.
        /// </summary>
        public readonly SyncList<MenuSegment> CircleItemOverrides;

        /// <summary>
        /// These are drawn after all circle segments, from their own values with no expansion.
        /// </summary>
        public readonly SyncList<MenuSegment> IndependentSegments;

        [DefaultValue(0.01f)]
        public readonly Sync<float> OutlineWidth;

        /// <summary>
        /// Generators by index: 0 and 1 are the logo's main arcs, 2 to 5 are the logo pieces that
        /// become menu items, then come the extra menu items and then the independent segments.
        /// </summary>
        private List<CircleSegmentShaderMesh.Generator> segments = new List<CircleSegmentShaderMesh.Generator>();

        private const float MENU_EXPAND_POINT = 0.4f;

        public float RadiusEnd
        {
            get
            {
                return RadiusStart + Thickness;
            }
            set
            {
                Thickness.Value = value - RadiusStart;
            }
        }

        public float MenuRadiusEnd
        {
            get
            {
                // The getter uses the derived thickness; the setter writes MenuThickness, so a
                // value at or below MenuRadiusStart makes the thickness fall back to the arc
                // length.
                return CalculatedMenuSegmentThickness + MenuRadiusStart;
            }
            set
            {
                MenuThickness.Value = value - MenuRadiusStart;
            }
        }

        public int CalculatedCircleItemCount
        {
            get
            {
                return GetActualItemCount(CircleItemCount);
            }
        }

        public float MenuTotalSeparationAngle
        {
            get
            {
                // Each item has one gap: 16 items with 5° gaps take 80°, which leaves 280° for the
                // items, or 17.5° each in MenuSegmentArc.
                return CalculatedCircleItemCount * SeparationAngle;
            }
        }

        public float MenuTotalSegmentsAngle
        {
            get
            {
                return 360f - MenuTotalSeparationAngle;
            }
        }

        public float MenuSegmentArc
        {
            get
            {
                return MenuTotalSegmentsAngle / CalculatedCircleItemCount;
            }
        }

        public float MenuSegmentArcLength
        {
            get
            {
                // This is the length of one item's arc along the inner menu radius: radius 2 and
                // 17.5° give 2π·2·17.5/360 ≈ 0.61.
                return 2 * MathX.PI * MenuRadiusStart.Value * (MenuSegmentArc / 360);
            }
        }

        public float CalculatedMenuSegmentThickness
        {
            get
            {
                return MenuThickness.Value > 0 ? MenuThickness : MenuSegmentArcLength;
            }
        }

        /// <summary>
        /// The smaller of the segment arc length and the segment thickness
        /// </summary>
        public float MenuSegmentMinSize
        {
            get
            {
                return MathX.Min(MenuSegmentArcLength, CalculatedMenuSegmentThickness);
            }
        }

        public int GetActualItemCount(int desiredCount)
        {
            // For example, 3 becomes 4, 7 becomes 8 and 16 stays 16, so GetMenuSegment always gets
            // a whole (count - 4) / 2 extra items per side.
            int normalized = MathX.Max(4, desiredCount);
            if (MathX.IsOdd(normalized))
                normalized++;

            return normalized;
        }

        public float GetMenuItemMidAngle(int itemIndex)
        {
            // Checks against the normalized count, so with CircleItemCount 3, indices 0 to 3 are
            // valid.
            if (itemIndex < 0 || itemIndex >= CalculatedCircleItemCount)
                throw new System.ArgumentOutOfRangeException(nameof(itemIndex));

            // Slot i starts at sep/2 + i·(arc + sep), the same start UpdateMeshData uses, so its
            // middle is (sep + arc)·(i + 0.5); with 5° gaps and 17.5° arcs, item 0's middle is
            // 11.25°.
            return (SeparationAngle + MenuSegmentArc) * ((float)itemIndex + 0.5f);
        }

        public float2 GetMenuItemDirection(int itemIndex)
        {
            float radians = itemIndex;
            float2 downDirection = new float2(-1f, 0f);
            return MathX.RotateRad(downDirection, radians);
        }

        /// <summary>
        /// Item position uses a very naive approach as this doesn't need to be particularly accurate yet.
        /// </summary>
        public float3 GetItemPosition(int itemIndex)
        {
            if (itemIndex < 0 || itemIndex >= CalculatedCircleItemCount)
                throw new System.ArgumentOutOfRangeException(nameof(itemIndex));
            // The arrays exist only after an UpdateMeshData with the circle on, so earlier calls
            // return the origin.
            if (menuItemShowLerp == null || itemIndex >= menuItemShowLerp.Length)
                return float3.Zero;

            // Returns the point at the item's middle radius and middle angle from the last update,
            // including override offsets and any partial growth.
            return menuItemCenters[itemIndex];
        }

        /// <summary>
        /// Per item, the blend amount for the logo pieces and the fraction of a full arc for the
        /// extras; the arrays are resized to the item count in each update.
        /// </summary>
        float[] menuItemShowLerp;
        float3[] menuItemCenters;

        public Tuple<colorX, colorX> GetMenuItemColor(int itemIndex)
        {
            if (!InnerCircle.Value)
                throw new System.Exception(this.GetType().Name + " is disabled");
            if (itemIndex < 0 || itemIndex >= CalculatedCircleItemCount)
                throw new System.ArgumentOutOfRangeException(nameof(itemIndex));

            // Override colors apply only when an entry exists at this index and its OverrideColor
            // is set.
            if (itemIndex < CircleItemOverrides.Count)
            {
                MenuSegment menuSegment = CircleItemOverrides.GetElement(itemIndex);
                if (menuSegment.OverrideColor.Value)
                    return new Tuple<colorX, colorX>(menuSegment.FillColor.Value, menuSegment.OutlineColor.Value);
            }
            return new Tuple<colorX, colorX>(FillColor.Value, OutlineColor.Value);
        }

        public float GetItemShowLerp(int itemIndex)
        {
            if (!InnerCircle.Value)
                throw new System.Exception(this.GetType().Name + " is disabled");
            if (itemIndex < 0 || itemIndex >= CalculatedCircleItemCount)
                throw new System.ArgumentOutOfRangeException(nameof(itemIndex));

            if (menuItemShowLerp == null || itemIndex >= menuItemShowLerp.Length)
                return 0;

            // Returns the value from the last update, not one computed from the current
            // ExpandLerp.
            return menuItemShowLerp[itemIndex];
        }

        protected override void OnAwake()
        {
            base.OnAwake();

            HighPriorityIntegration.Value = true;
            FillColor.Value = colorX.White;
            OutlineColor.Value = colorX.Black;
        }

        /// <summary>
        /// Equals 6 + (count - 4) = count + 2, the first generator after the logo and menu ones, or
        /// 0 without the circle; it reads InnerCircle live, not the copied _segmentCircle.
        /// </summary>
        private int INDEPENDENT_ITEMS_START => InnerCircle.Value ? EXTRA_MENU_ITEMS_START + (CalculatedCircleItemCount - 4) : 0;
        private const int EXTRA_MENU_ITEMS_START = 6;
        
        /// <summary>
        /// Maps a menu item to its generator: with 16 items, item 0 uses 2, items 1 to 6 use 6 to
        /// 11, item 7 uses 3, item 8 uses 4, items 9 to 14 use 12 to 17 and item 15 uses 5.
        /// extraIndex stays -1 for the four logo pieces.
        /// </summary>
        private CircleSegmentShaderMesh.Generator GetMenuSegment(int index, int menuItems, out int extraIndex)
        {
            if (!_segmentCircle)
                throw new System.Exception("LogoCircle is disabled");

            extraIndex = -1;

            // Top and bottom segments:
            if (index == 0)
                return segments[2];
            if (index == menuItems - 1)
                return segments[5];

            // "Extra" segments: with 16 items, (16 - 4) / 2 = 6 extra items on each side.
            int externalSegmentDividing = (menuItems - 4) / 2;

            // -1 from the top segment
            index--;

            if (index < externalSegmentDividing)
            {
                extraIndex = index;
                return segments[EXTRA_MENU_ITEMS_START + index];
            }

            // Inner center two pieces
            if (index == externalSegmentDividing)
                return segments[3];
            if (index == externalSegmentDividing + 1)
                return segments[4];

            // Final loop set:
            index -= 2;
            // After taking away the top item and the middle pair, the second side carries on where
            // the first ended: item 9 gives index 6 and generator 12.
            extraIndex = index;
            return segments[EXTRA_MENU_ITEMS_START + index];
        }

        // Copy of internal fields from component for each asset update: processed here
        private float _lerp;
        private float _separator;
        private float _main;
        private float _radius;
        private float _thickness;

        private float _menuMain;
        private float _menuThickness;
        private float _menuRadius;

        private int _itemCount;
        private int _totalSegments;
        private bool _segmentCircle;

        /// <summary>
        /// Copied in the prepare step and returned to the pool once the mesh has been updated.
        /// </summary>
        private List<MenuSegment> _circleItemOverrides;
        private List<MenuSegment> _independentSegments;

        protected override void PrepareAssetUpdateData()
        {
            _lerp = ExpandLerp.Value;
            _separator = SeparationAngle.Value;
            _main = MainSegmentArc.Value;
            _radius = RadiusStart.Value;
            _thickness = Thickness.Value;

            _menuMain = MenuMainSegmentArc.Value;
            // Copies the already resolved thickness, so the update never has to check
            // MenuThickness against the arc length.
            _menuThickness = CalculatedMenuSegmentThickness;
            _menuRadius = MenuRadiusStart.Value;

            _itemCount = CalculatedCircleItemCount;
            _segmentCircle = InnerCircle.Value;

            // The six logo generators plus count - 4 extras add up to 2 + count, and the
            // independent segments follow.
            _totalSegments = InnerCircle.Value
                ? 2 + _itemCount
                : 0;
            _totalSegments += IndependentSegments.Count;

            // The lists hold the same MenuSegment objects, not copies of their values, and go back
            // to the pool at the end of UpdateMeshData.
            _circleItemOverrides = Pool.BorrowList<MenuSegment>();
            _independentSegments = Pool.BorrowList<MenuSegment>();

            foreach (var item in CircleItemOverrides)
                _circleItemOverrides.Add(item);
            foreach (var item in IndependentSegments)
                _independentSegments.Add(item);
        }
        

        /// <summary>
        /// Generators are kept in segments; UpdateMeshData adds or removes them to match
        /// _totalSegments.
        /// </summary>
        protected override void ClearMeshData()
        {
        }

        protected override void UpdateMeshData(MeshX meshx)
        {
            bool clear = false;

            // Triangle data needs uploading when the segment count changes
            if (segments.Count != _totalSegments)
                clear = true;

            // Each new generator adds its own vertices and two triangles to the mesh; generators
            // are only removed from the end, so the lower indices keep their roles.
            while (segments.Count < _totalSegments)
                segments.Add(new CircleSegmentShaderMesh.Generator(meshx));
            // The loop ends because TakeLast drops the generator from the list before Remove is
            // called on it.
            while (segments.Count > _totalSegments)
                segments.TakeLast().Remove();

            // Generate position data:

            if (_segmentCircle)
            {
                // Lerp of the circle expanding into the menu
                float localLerp = MathX.Clamp01(_lerp / MENU_EXPAND_POINT);
                // Lerp of the menu items showing
                float itemShowLerp = MathX.Clamp01(MathX.Remap(_lerp, MENU_EXPAND_POINT, 1, 0, 1));

                // localLerp reaches 1 at ExpandLerp 0.4, and itemShowLerp rises from 0 at 0.4 to 1
                // at 1; after BounceLerp01, localLerp is not clamped again, so the blends below
                // are unclamped and the stored show value clamps it.
                localLerp = MathX.BounceLerp01(localLerp, MENU_EXPAND_POINT);

                // The main segment arc:
                float angleMain = MathX.Lerp(_main, _menuMain, localLerp);

                // Six gaps separate the six logo segments around the circle.
                float totalSeparator = 6 * _separator; // Needed for the logo circle math

                // The four short segments share whatever the two main arcs and six gaps leave:
                // with main 90 and gap 5 this is (360 - 180 - 30) / 4 = 37.5, and at
                // MenuMainSegmentArc 140 it is 12.5.
                float groundSegment = (360 - angleMain * 2 - totalSeparator) / 4;

                // With those numbers, segment 2 covers 2.5 to 40, segment 0 covers 45 to 135 and
                // segment 3 covers 140 to 177.5; segments 4, 1 and 5 repeat these 180° further on,
                // leaving 5° gaps all round.
                segments[0].AngleStart = _separator * 1.5f + groundSegment;
                segments[0].ArcAngle = angleMain;

                segments[1].AngleStart = _separator * 1.5f + groundSegment + 180;
                segments[1].ArcAngle = angleMain;

                segments[2].AngleStart = _separator * 0.5f;
                segments[2].ArcAngle = groundSegment;

                segments[3].AngleStart = _separator * 2.5f + groundSegment + angleMain;
                segments[3].ArcAngle = groundSegment;

                segments[4].AngleStart = _separator * 0.5f + 180;
                segments[4].ArcAngle = groundSegment;

                segments[5].AngleStart = _separator * 2.5f + groundSegment + angleMain + 180;
                segments[5].ArcAngle = groundSegment;

                // These values are the logo state; segments 2 to 5 are blended away from them in
                // the loop below, which therefore has to run afterwards.
                for (int i = 0; i < 6; i++)
                {
                    // The same for each
                    segments[i].RadiusStart = _radius;
                    segments[i].Thickness = _thickness;
                    segments[i].FillColor = FillColor.Value;
                    segments[i].BorderColor = OutlineColor.Value;
                }

                var menuArc = MenuSegmentArc;
                // Counts the extras on both sides: with 16 items and 17.5° arcs, one side spans
                // 6·17.5 + 5·5 = 130°.
                int menuItemsInArc = _itemCount - 4;

                // The total angle occupied by the extra items on one side, including their separators:
                float menuSideSegments = ((menuItemsInArc / 2) * menuArc) + (menuItemsInArc / 2 - 1) * _separator;

                // Slot i starts at sep/2 + i·(menuArc + sep) whether or not earlier extras have
                // shrunk.
                float positionStart = _separator * .5f;

                // This is the angle left for the extras on the current side; it is reset on the
                // first item of each half to that side's span times itemShowLerp, so the extras
                // fill in order.
                float middleConvection = 0;

                menuItemShowLerp = menuItemShowLerp.EnsureSize(_itemCount, false);
                menuItemCenters = menuItemCenters.EnsureSize(_itemCount, false);

                for (int i = 0; i < _itemCount; i++)
                {
                    // Items 0 and itemCount/2 are logo segments 2 and 4, which begin the two
                    // halves.
                    if (i == 0 || i == _itemCount / 2)
                        middleConvection = menuSideSegments * itemShowLerp;

                    var item = GetMenuSegment(i, _itemCount, out int extraIndex);

                    float baseStart = positionStart;
                    float baseArc = menuArc;
                    colorX borderColor = OutlineColor;
                    colorX fillColor = FillColor;

                    float positionOffset = 0;
                    float arcOffset = 0;
                    float radiusOffset = 0;
                    float thicknessOffset = 0;

                    if (i < _circleItemOverrides.Count)
                    {
                        var menuRest = _circleItemOverrides[i];
                        positionOffset = menuRest.AngleStart;
                        arcOffset = menuRest.ArcLength;
                        radiusOffset = menuRest.RadiusStart;
                        thicknessOffset = menuRest.Thickness;

                        if (menuRest.OverrideColor)
                        {
                            borderColor = menuRest.OutlineColor;
                            fillColor = menuRest.FillColor;
                        }
                    }

                    // The logo pieces blend from the logo values set this update toward their menu
                    // slot plus override offsets: they are logo pieces at localLerp 0 and menu
                    // items at 1.
                    if (extraIndex == -1)
                    {
                        item.AngleStart = MathX.LerpUnclamped(item.AngleStart, baseStart + positionOffset, localLerp);
                        item.ArcAngle = MathX.LerpUnclamped(item.ArcAngle, baseArc + arcOffset, localLerp);
                        item.RadiusStart = MathX.LerpUnclamped(item.RadiusStart, _menuRadius + radiusOffset, localLerp);
                        item.Thickness = MathX.LerpUnclamped(item.Thickness, _menuThickness + thicknessOffset, localLerp);

                        item.FillColor = MathX.LerpUnclamped(item.FillColor, fillColor, localLerp);
                        item.BorderColor = MathX.LerpUnclamped(item.BorderColor, borderColor, localLerp);

                        menuItemShowLerp[i] = MathX.Clamp01(localLerp);
                    }
                    else
                    {
                        // The actual width of these external items.
                        baseArc = MathX.Min(middleConvection, baseArc);
                        // Each extra takes up to a full arc plus a gap from the budget: a budget
                        // of 65 (half of 130) gives arcs 17.5, 17.5, 17.5 and then 0, so their
                        // show values are 1, 1, 1, 0, 0, 0.
                        middleConvection -= (baseArc + _separator);
                        middleConvection = MathX.Max(middleConvection, 0);

                        // The extras go straight to their slot with no blending from earlier
                        // values.
                        item.AngleStart = positionStart + positionOffset;
                        item.ArcAngle = baseArc + arcOffset;
                        item.RadiusStart = _menuRadius + radiusOffset;
                        item.Thickness = _menuThickness + thicknessOffset;
                        item.FillColor = fillColor;
                        item.BorderColor = borderColor;

                        // Divides the drawn arc, including any override arc offset, by a full arc,
                        // so a positive offset can push this above 1.
                        menuItemShowLerp[i] = item.ArcAngle / menuArc;
                    }

                    // Also generates center position:
                    float radius = item.RadiusStart + item.Thickness / 2;
                    float angle = item.AngleStart + item.ArcAngle / 2;
                    // Uses the middle radius and middle angle; the angle is negated before
                    // ComputePoint, so item angles turn toward -Y.
                    menuItemCenters[i] = CircleSegmentShaderMesh.Generator.ComputePoint(-angle, radius);

                    positionStart += menuArc + _separator;
                }
            }

            for (int i = 0; i < _independentSegments.Count; i++)
            {
                var external = _independentSegments[i];
                // Independent segments follow the circle generators, or start at index 0 when the
                // circle is off.
                var mesh = segments[INDEPENDENT_ITEMS_START + i];

                // Fully assigned everytime, no lerping onto it.
                mesh.AngleStart = external.AngleStart;
                mesh.ArcAngle = external.ArcLength;
                mesh.RadiusStart = external.RadiusStart;
                mesh.Thickness = external.Thickness;
                if (external.OverrideColor)
                {
                    mesh.BorderColor = external.OutlineColor;
                    mesh.FillColor = external.FillColor;
                }
                else
                {
                    mesh.BorderColor = OutlineColor;
                    mesh.FillColor = FillColor;
                }
            }

            // Finally update meshes
            for (int i = 0; i < segments.Count; i++)
            {
                // OutlineWidth, like FillColor and OutlineColor above, is read from its Sync field
                // at update time, not from a prepared copy.
                segments[i].BorderSize = OutlineWidth;
                segments[i].Update();
            }

            // Both lists go back only after the loops above have finished reading them.
            Pool.Return(ref _independentSegments);
            Pool.Return(ref _circleItemOverrides);

            uploadHint[MeshUploadHint.Flag.NoTriangleData] = !clear;
        }
    }
}
