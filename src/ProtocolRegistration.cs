using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

public static class ProtocolRegistration
{
	public const int INVALID_PROTOCOL_VERSION = -1;

	/// <summary>
	/// Registers the operating system protocols with the specified application path.
	/// </summary>
	/// <param name="appPath">The application path.</param>
	/// <returns>A task representing the asynchronous operation.</returns>
	public static async Task<bool> Register(string appPath, IPlatformProfile platform)
	{
		// The helper's folder and executable name both derive from the platform name, so "X"
		// resolves to Tools/XProtocolHandler/XProtocolHandler.exe.
		string protocolHandlerName = platform.Name + "ProtocolHandler";
		string workingDirectory = Path.Combine(appPath, "Tools", protocolHandlerName);
		string path = Path.Combine(workingDirectory, protocolHandlerName + ".exe");
		// A missing helper is logged and reported as failure instead of being left for
		// Process.Start to throw.
		if (!File.Exists(path))
		{
			UniLog.Log("Unable to locate operating system protocol registration program. Directory Checked: " + path);
			return false;
		}
		// Shell execute with a hidden window and the tool's own folder as working directory;
		// "setup" is the argument passed to the helper.
		ProcessStartInfo start = new ProcessStartInfo(path)
		{
			UseShellExecute = true,
			WindowStyle = ProcessWindowStyle.Hidden,
			WorkingDirectory = workingDirectory,
			Arguments = "setup"
		};
		try
		{
			using Process p = Process.Start(start);
			// Process.Start can return null without throwing, so this is handled apart from the
			// exception path.
			if (p == null)
			{
				LogRegistrationFailure();
				return false;
			}
			// Blocks until the helper exits; success means exit code zero and nothing else.
			p.WaitForExit();
			return p.ExitCode == 0;
		}
		catch (Exception ex)
		{
			UniLog.Log(ex);
			LogRegistrationFailure();
			return false;
		}
	}

	private static void LogRegistrationFailure()
	{
		UniLog.Log("Failed to register operating system protocols.");
	}

	/// <summary>
	/// Determines whether operating system protocols should be registered.
	/// </summary>
	/// <param name="config">The application configuration.</param>
	/// <param name="platform">The platform.</param>
	/// <param name="profile">The platform profile.</param>
	/// <returns><c>true</c> if operating system protocols should be registered; otherwise, <c>false</c>.</returns>
	public static bool ShouldRegister(AppConfig config, Platform platform, IPlatformProfile profile)
	{
		if (platform != Platform.Windows)
		{
			return false;
		}
		if (config.DisableProtocolRegistration)
		{
			return false;
		}
		// Asks for version 1, so a key stamped with another protocol version counts as not
		// registered and triggers registration again.
		return !IsRegistered(profile, 1);
	}

	/// <summary>
	/// Determines whether the operating system protocols are registered.
	/// </summary>
	/// <param name="platform">The platform.</param>
	/// <param name="version">The protocol version.</param>
	/// <returns><c>true</c> if the operating system protocols are registered; otherwise, <c>false</c>.</returns>
	public static bool IsRegistered(IPlatformProfile platform, int version = 0)
	{
		try
		{
			// The scheme key lives under HKEY_CLASSES_ROOT; no such key means never registered.
			RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(platform.AppScheme);
			if (registryKey == null)
			{
				return false;
			}
			// A missing ProtocolVersion value reads as -1, while a value that is present but not
			// an integer throws and lands in the catch.
			int? registeredVersion = (int?)registryKey.GetValue("ProtocolVersion", -1);
			// A key with no version value is taken as registered, whatever version was asked for.
			if (registeredVersion == -1)
			{
				return true;
			}
			// With a version present, the key needs at least one subkey and an exact version
			// match.
			return (registryKey.SubKeyCount <= 0) ? false : (registeredVersion == version);
		}
		catch (Exception ex)
		{
			UniLog.Log("Failed to check " + platform.Name + " Operating System Protocol registration due to: " + ex);
			return false;
		}
	}
}
