/*
 * Describes a splash image together with its loading-bar offset and relative size. The descriptor
 * can be built from a file path or a stream. Both routes load the bitmap with the same settings
 * and hand it to FromTexture, which fills any option left unset with its default.
 */
using Elements.Assets;
using Elements.Core;
using System;
using System.IO;

#nullable disable
namespace FenrefenEngine
{
  public class SplashScreenDescriptor
  {
    public const float DEFAULT_SPLASH_SIZE = 1f;
    
    public required Bitmap2D Texture { get; set; }

    public float2 LoadingBarOffset { get; set; }
    public float SplashScreenRelativeSize { get; set; }

    public static float2 DEFAULT_SPLASH_OFFSET = new float2(0.0f, -0.75f);

    public static SplashScreenDescriptor FromFile(
      string filePath,
      float2? loadingBarOffset = null,
      float? relativeSize = null)
    {
        
        // A missing file returns null instead of throwing, unlike FromStream, which throws on a
        // null stream.
        if (!File.Exists(filePath))
        return null;
      return SplashScreenDescriptor.FromTexture(Bitmap2D.Load(filePath, new bool?(true), Elements.Assets.AlphaHandling.KeepOriginal, int.MaxValue, 1f), loadingBarOffset, relativeSize);
    }

    public static SplashScreenDescriptor FromStream(
      System.IO.Stream stream,
      float2? loadingBarOffset = null,
      float? relativeSize = null,
      string extension = "png")
    {
      if (stream == null)
        throw new ArgumentNullException(nameof (stream));
      // A stream carries no file name, so extension names the image format for the loader.
      return SplashScreenDescriptor.FromTexture(Bitmap2D.Load(stream, extension, new bool?(true), Elements.Assets.AlphaHandling.KeepOriginal, int.MaxValue, 1f), loadingBarOffset, relativeSize);
    }

    private static SplashScreenDescriptor FromTexture(
      Bitmap2D texture,
      float2? loadingBarOffset = null,
      float? relativeSize = null)
    {
      // Unset options become offset (0, -0.75) and size 1, the same value as DEFAULT_SPLASH_SIZE.
      return new SplashScreenDescriptor()
      {
        Texture = texture,
        LoadingBarOffset = loadingBarOffset ?? SplashScreenDescriptor.DEFAULT_SPLASH_OFFSET,
        SplashScreenRelativeSize = relativeSize ?? 1f
      };
    }
  }
}
