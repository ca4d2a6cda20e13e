/*
 * Disposable platform integration that is initialized asynchronously against a platform interface
 * and exposes its platform name and user, with an Update method and notifications about status,
 * the local user, files and screenshots.
 */
using System;
using System.Threading.Tasks;

namespace FenrefenEngine;

public interface IPlatformConnector : IDisposable
{
    int Priority { get; }

    Task<bool> Initialize(PlatformInterface platformInterface);

    string PlatformName { get; }

    string Username { get; }

    string PlatformUserId { get; }

    bool IsPlatformNameUnique { get; }

    void Update();

    void SetCurrentStatus(World world, bool isPrivate, int totalWorldCount);

    void ClearCurrentStatus();

    void NotifyOfLocalUser(User user);

    void NotifyOfFile(string file, string name);

    void NotifyOfScreenshot(World world, string file, ScreenshotType type, DateTime time);
}
