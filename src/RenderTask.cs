/*
 * Describes one camera render request: the pose to render from, root and slot filters, camera
 * parameters, an optional post-process callback, and a TaskCompletionSource plus a bitmap field
 * for the result.
 */
using System;
using System.Collections.Generic;
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine
{
    public class RenderTask
    {
        public Slot root;

        public float3 position;
        public floatQ rotation;

        public List<Slot> renderObjects;
        public List<Slot> excludeObjects;

        public System.Threading.Tasks.TaskCompletionSource<bool> task;

        public Elements.Assets.Bitmap2D bitmap;

        /// <summary>
        /// Camera renderer custom implementation
        /// This function must return new bitmap with size accounting for output resolution. 
        /// </summary>
        public Func<Elements.Assets.Bitmap2D, Elements.Assets.Bitmap2D> customPostProcess;

        /// <summary>
        /// Write-only. It converts the color to the linear profile and stores it in the current
        /// parameters object, so assigning a new parameters instance afterwards discards it.
        /// </summary>
        public colorX ClearColor
        {
            set
            {
                var color = value.ToProfile(Renderite.Shared.ColorProfile.Linear);
                parameters.clearColor = color;
            }
        }

        public CameraRenderParameters parameters = new CameraRenderParameters();

        public RenderTask(float3 position, floatQ rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        /// <summary>
        /// Builds a task with fresh parameters that use a 360 fov at the given resolution. All
        /// other parameter fields keep their defaults.
        /// </summary>
        public static RenderTask Equirectangular(float3 position, floatQ rotation, int2 resolution)
        {
            return new RenderTask(position, rotation)
            {
                parameters = new CameraRenderParameters()
                {
                    resolution = resolution,
                    fov = 360
                }
            };
        }
    }
}
