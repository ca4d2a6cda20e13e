/*
 * Button handler that toggles a single shared video stream, tracked by a static privileged
 * resource token shared by every instance. A press from userspace either disposes a granted token
 * or creates a new one, then, synchronously in the focused world, attaches a shared video texture
 * sink to the local user and spawns a video stream interface in front of them. Token revocation
 * destroys the spawned interface, and StreamActive mirrors the token's granted state on each
 * common update.
 */
using System;
using Elements.Core;
using SkyFrost.Base;
using static FenrefenEngine.IButton;

namespace FenrefenEngine.Utility.Tools;

[Category("Utility/Tools")]
public class VideoStreamSpawner : Component, IButtonPressReceiver
{
    /// <summary>
    /// Static, so one stream is tracked across all spawners; null until the first press.
    /// </summary>
    private static PriviledgedResourceToken? _streamToken;

    public readonly RawOutput<bool> StreamActive;

    public static bool IsStreamActive => _streamToken?.IsGranted ?? false;

    protected override void OnCommonUpdate()
    {
        base.OnCommonUpdate();
        StreamActive.Value = IsStreamActive;
    }

    public void Pressed(IButton button, ButtonEventData eventData)
    {
        // Presses outside userspace are ignored.
        if (!World.IsUserspace())
        {
            return;
        }

        if (IsStreamActive)
        {
            // A press while the token is granted only disposes it and spawns nothing.
            _streamToken!.Dispose();
            return;
        }

        World? w = Engine.WorldManager.FocusedWorld;
        // The token is created for this component's userspace world while the stream goes into the
        // focused world; with no focused world the token is still created but nothing is spawned.
        _streamToken = new PriviledgedResourceToken(World);

        w?.RunSynchronously(() =>
        {
            // Permission is checked in the focused world; on refusal the token is disposed.
            if (!w.CanSpawnVideoStreams())
            {
                NotificationMessage.SpawnTextMessage("Not allowed to stream videos", colorX.Red);
                _streamToken.Dispose();
                return;
            }

            SharedVideoTextureSink videoTextureSink = w.LocalUser.AttachComponent<SharedVideoTextureSink>();
            videoTextureSink.Initialize(_streamToken);
            Slot slot = w.LocalUserSpace.AddSlot("Custom Video Stream");

            w.Coroutines.StartTask(
                async () =>
                {
                    // Non-persistent, so the slot is not saved with the world.
                    slot.PersistentSelf = false;
                    SlotPositioning.PositionInFrontOfUser(slot);

                    try
                    {
                        // Any fallback call throws, sending that case to the catch block below.
                        VideoStreamInterface videoInterface = await slot.SpawnEntity<VideoStreamInterface>(FavoriteEntity.VideoStream,
                            _ => throw new NotSupportedException("Fallback is not supported"));

                        videoInterface.SetSource(videoTextureSink, videoTextureSink, videoTextureSink.EnabledField);

                        // The interface slot lives only as long as the sink and the local user's
                        // presence.
                        videoInterface.Slot.DestroyWhenDestroyed(videoTextureSink);
                        videoInterface.Slot.DestroyWhenUserLeaves(w.LocalUser);

                        // Revocation destroys the interface on the focused world's update.
                        _streamToken.OnRevoked += () => w.RunSynchronously(videoInterface.Slot.Destroy);
                        videoTextureSink.SinkURL.Target = videoInterface.StreamSinkURL.Target;
                    }
                    catch (Exception e)
                    {
                        UniLog.Error($"Exception when spawning video stream:\n{e}");
                        // On failure the placeholder slot and the sink are destroyed, but the
                        // token is left as it is.
                        slot.Destroy();
                        videoTextureSink.Destroy();
                    }
                }
            );
        });
    }

    public void Pressing(IButton button, ButtonEventData eventData)
    {
    }

    public void Released(IButton button, ButtonEventData eventData)
    {
    }
}
