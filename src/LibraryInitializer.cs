/*
 * Runs process-wide setup of the engine's libraries once, before they are used. It covers quantity
 * number parsing, HTTP connection settings, codec and texture decoder warm-up, version logging,
 * named UI colours for string colour lookup, the FFmpeg binary location and FFT setup. A static
 * flag makes a second call throw. That flag is set only as the last step, so if any earlier step
 * throws, a later call repeats the whole sequence. Step names are logged only when
 * engine.VerboseInit is set, but the library version lines are always logged.
 */
using Aelian.FFT;
using BepuPhysics;
using Elements.Assets;
using Elements.Core;
using Elements.Quantity;
using FFMpegCore;
using POpusCodec;
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;

namespace FenrefenEngine;

public static class LibraryInitializer
{
    private static bool initialized;

    public static void Initialize(Engine engine)
    {
        if (initialized)
            throw new Exception("LibraryInitializer is already initialized");
        if (engine.VerboseInit)
            UniLog.Log("Configuring System.Net.ServicePointManager");
        // Sends quantity parsing through RobustParser; the format provider argument is dropped and
        // only the number style is passed on.
        QuantityHelper.CustomParser = (NumberTryParseHandler<double>) ((string str, NumberStyles style, IFormatProvider provider, out double value) => RobustParser.TryParse(str, style, out value));
        // Turning Nagle off sends small request packets without waiting to batch them.
        ServicePointManager.UseNagleAlgorithm = false;
        // Skips the 100-continue round trip before request bodies are sent.
        ServicePointManager.Expect100Continue = false;
        // Allows up to 24 concurrent connections per endpoint and restricts connections to TLS
        // 1.2.
        ServicePointManager.DefaultConnectionLimit = 24;
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        if (engine.VerboseInit)
            UniLog.Log("Calling Coder<T>");
        // Reading this static property makes Coder<string>'s static initialization run now; the
        // value itself is never used.
        bool supportsStringCoding = Coder<string>.SupportsStringCoding;
        if (engine.VerboseInit)
            UniLog.Log("Performing a dummy texture decode");
        TextureDecoder.PrintInitInfo();
        UniLog.Log("BepuPhysics Version: " + typeof (Simulation).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
        UniLog.Log("FreeType Version: " + FreeTypeFont.FreeTypeVersion);
        UniLog.Log("Opus Version: " + Opus.Version);
        try
        {
            // Decodes a file name that should not exist only to get the decoder initialized; the
            // expected exception is swallowed.
            TextureDecoder.Decode("null.xyz", new bool?(false), Elements.Assets.AlphaHandling.KeepOriginal, int.MaxValue, 1f, (IBackingBufferAllocator) null);
        }
        catch
        {
        }
        // Subscribed after the dummy decode, so errors from that decode are not reported through
        // UniLog.
        TextureDecoder.OnErrorMessage += (Action<string>) (msg => UniLog.Error(msg, true));
        AssetHelper.Init();
        // Turns the executable name into a path under the application folder.
        VHACDInterface.Executable = Path.Combine(engine.AppPath, VHACDInterface.Executable);
        // Registers palette names such as "hero.red" so that string-based colour lookups resolve
        // to the RadiantUI constants.
        StringColorNode.RegisterColorConstant("neutrals.dark", RadiantUI_Constants.Neutrals.DARK);
        StringColorNode.RegisterColorConstant("neutrals.mid", RadiantUI_Constants.Neutrals.MID);
        StringColorNode.RegisterColorConstant("neutrals.midlight", RadiantUI_Constants.Neutrals.MIDLIGHT);
        StringColorNode.RegisterColorConstant("neutrals.light", RadiantUI_Constants.Neutrals.LIGHT);
        StringColorNode.RegisterColorConstant("hero.yellow", RadiantUI_Constants.Hero.YELLOW);
        StringColorNode.RegisterColorConstant("hero.green", RadiantUI_Constants.Hero.GREEN);
        StringColorNode.RegisterColorConstant("hero.red", RadiantUI_Constants.Hero.RED);
        StringColorNode.RegisterColorConstant("hero.purple", RadiantUI_Constants.Hero.PURPLE);
        StringColorNode.RegisterColorConstant("hero.cyan", RadiantUI_Constants.Hero.CYAN);
        StringColorNode.RegisterColorConstant("hero.orange", RadiantUI_Constants.Hero.ORANGE);
        StringColorNode.RegisterColorConstant("mid.yellow", RadiantUI_Constants.MidLight.YELLOW);
        StringColorNode.RegisterColorConstant("mid.green", RadiantUI_Constants.MidLight.GREEN);
        StringColorNode.RegisterColorConstant("mid.red", RadiantUI_Constants.MidLight.RED);
        StringColorNode.RegisterColorConstant("mid.purple", RadiantUI_Constants.MidLight.PURPLE);
        StringColorNode.RegisterColorConstant("mid.cyan", RadiantUI_Constants.MidLight.CYAN);
        StringColorNode.RegisterColorConstant("mid.orange", RadiantUI_Constants.MidLight.ORANGE);
        StringColorNode.RegisterColorConstant("sub.yellow", RadiantUI_Constants.Sub.YELLOW);
        StringColorNode.RegisterColorConstant("sub.green", RadiantUI_Constants.Sub.GREEN);
        StringColorNode.RegisterColorConstant("sub.red", RadiantUI_Constants.Sub.RED);
        StringColorNode.RegisterColorConstant("sub.purple", RadiantUI_Constants.Sub.PURPLE);
        StringColorNode.RegisterColorConstant("sub.cyan", RadiantUI_Constants.Sub.CYAN);
        StringColorNode.RegisterColorConstant("sub.orange", RadiantUI_Constants.Sub.ORANGE);
        StringColorNode.RegisterColorConstant("dark.yellow", RadiantUI_Constants.Dark.YELLOW);
        StringColorNode.RegisterColorConstant("dark.green", RadiantUI_Constants.Dark.GREEN);
        StringColorNode.RegisterColorConstant("dark.red", RadiantUI_Constants.Dark.RED);
        StringColorNode.RegisterColorConstant("dark.purple", RadiantUI_Constants.Dark.PURPLE);
        StringColorNode.RegisterColorConstant("dark.cyan", RadiantUI_Constants.Dark.CYAN);
        StringColorNode.RegisterColorConstant("dark.orange", RadiantUI_Constants.Dark.ORANGE);
        GlobalFFOptions.Configure((Action<FFOptions>) (options =>
        {
            // FFmpeg binaries are looked for under engine.RuntimeDataPath, and only warnings and
            // more severe messages are logged.
            options.BinaryFolder = engine.RuntimeDataPath;
            options.LogLevel = new FFMpegCore.Enums.FFMpegLogLevel?(FFMpegCore.Enums.FFMpegLogLevel.Warning);
        }));
        // Runs the FFT library's own setup.
        FastFourierTransform.Initialize();
        initialized = true;
    }
}
