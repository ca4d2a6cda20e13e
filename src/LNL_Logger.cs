/*
 * Routes LiteNetLib's internal log messages into UniLog and formats them with the invariant
 * culture; LNL_Manager installs it globally.
 */
using LiteNetLib;
using System;
using System.Globalization;
using Elements.Core;

namespace FenrefenEngine;

internal class LNL_Logger : INetLogger
{
	public void WriteNet(NetLogLevel level, string str, params object?[] args)
	{
		if (str.Contains("AddressAlreadyInUse"))
		{
			// Handled elsewhere, don't need to log a scary exception.
			level = NetLogLevel.Info;
		}

		// Only Error, Warning and Info are forwarded; any other level is dropped.
		switch (level)
		{
		case NetLogLevel.Error:
			UniLog.Error(string.Format(CultureInfo.InvariantCulture, str, args), stackTrace: true);
			break;
		case NetLogLevel.Warning:
			UniLog.Warning(string.Format(CultureInfo.InvariantCulture, str, args));
			break;
		case NetLogLevel.Info:
			UniLog.Log(string.Format(CultureInfo.InvariantCulture, str, args));
			break;
		}
	}
}
