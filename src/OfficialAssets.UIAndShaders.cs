using System;

public static partial class OfficialAssets
{
  public static partial class Graphics
  {
    public static partial class UI
    {

      public static partial class Circle
      {

        public static partial class Black_Border
        {

          /// <summary>
          /// Same pattern as every getter here: the address is built on the first read and reused
          /// after that. Its backing field lives in another part of this partial class.
          /// </summary>
          public static global::System.Uri Circle_Phi6
          {
              // Until the first read the cached value is null. The null check is the only marker
              // of "not built yet", so nothing else should assign null to the field.
              get
              {
                  // This Circle_Phi6 is a different asset from Light_Border.Circle_Phi6, since the
                  // two addresses differ. Always name it through its enclosing class.
                  if (__uri_Circle_Phi6 == null) { __uri_Circle_Phi6 = new global::System.Uri("resdb:///96f8f77befbd042390861434bbe0a871d8f1d0c11fd04848402c0bc3db8872bc.png"); }
                  // Returns the stored field rather than building a new Uri, so once the first
                  // read has finished, every read of Black_Border.Circle_Phi6 gets the same
                  // instance.
                  return __uri_Circle_Phi6;
              }
          }
        }

        /// <summary>
        /// Holds the light-border circle graphics. Each member pairs a private cache field with a
        /// read-only property that fills it on first use.
        /// </summary>
        public static class Light_Border
        {

          /// <summary>
          /// Stays null until Circle_10pc is first read, then keeps the same Uri for every later
          /// read.
          /// </summary>
          private static global::System.Uri __uri_Circle_10pc;

          /// <summary>
          /// Returns an absolute resdb address. Uri parses the string here, so a malformed literal
          /// would throw on the first read, not at type load.
          /// </summary>
          public static global::System.Uri Circle_10pc
          {
              // No setter is declared and the field is private, so outside code can only read this
              // address and only this getter ever writes the cache.
              get
              {
                  // The check and the assignment are separate steps with no lock. Two threads
                  // hitting the first read together may each build a Uri, and the last write wins.
                  // Both hold the same address, so compare the results with Equals, not by
                  // reference.
                  if (__uri_Circle_10pc == null) { __uri_Circle_10pc = new global::System.Uri("resdb:///c3a64ece609bf08e5ebdc82aed00f764145896b387ecab27752995e101dbc721.png"); }
                  // Trace: the first read finds the field null, builds the Uri and stores it, and
                  // this line returns it. A second read skips the if and returns that same object
                  // without parsing again.
                  return __uri_Circle_10pc;
              }
          }

          /// <summary>
          /// Static reference fields start as null by language rule. That default is what the
          /// first-read test in Circle_5pc relies on, so no initializer is needed here.
          /// </summary>
          private static global::System.Uri __uri_Circle_5pc;

          /// <summary>
          /// Uses the same cache-once shape as Circle_10pc but has its own field and literal.
          /// Reading one never fills the other.
          /// </summary>
          public static global::System.Uri Circle_5pc
          {
              // The getter takes no arguments and has no side effects beyond filling its own
              // field, so reading it repeatedly costs one null check after the first time.
              get
              {
                  // Uri.Scheme reads back as resdb for this address. The rest of the string is
                  // carried as given, so the literal must stay character for character to name the
                  // same asset.
                  if (__uri_Circle_5pc == null) { __uri_Circle_5pc = new global::System.Uri("resdb:///5b7b8c06da88fc6123e7b7d2339b5fef4b8487105172ea3a717bb5da25303f77.png"); }
                  // The value returned is never null. Either the field was already set, or the
                  // line above has just set it.
                  return __uri_Circle_5pc;
              }
          }

          /// <summary>
          /// Backs Circle_Phi1_5 only. The getter names this field three times, in the test, the
          /// assignment and the return, so a rename must change all three together or the property
          /// reads a different cache.
          /// </summary>
          private static global::System.Uri __uri_Circle_Phi1_5;

          /// <summary>
          /// The underscore in the name is part of the identifier and is not split or parsed by any
          /// code here. The address is whatever the literal in the getter says.
          /// </summary>
          public static global::System.Uri Circle_Phi1_5
          {
              // Same lazy read as its siblings. The first read pays for parsing the literal and
              // later reads return the stored reference.
              get
              {
                  // The field is written only while it is null. Nothing shown resets it, so after
                  // this runs once the address is fixed for the life of the type.
                  if (__uri_Circle_Phi1_5 == null) { __uri_Circle_Phi1_5 = new global::System.Uri("resdb:///4cf46cd5ed44a69b35a62c1da231c44e10889bcf12d96f150e0688a5d8436feb.png"); }
                  // Returns the cached Uri. Callers comparing it with another Circle_Phi1_5 read
                  // may use reference equality after the first read has completed on their thread.
                  return __uri_Circle_Phi1_5;
              }
          }

          /// <summary>
          /// Separate from the Circle_Phi1_5 and Circle_Phi2 caches despite the similar names. Each
          /// of the three properties builds and keeps its own address.
          /// </summary>
          private static global::System.Uri __uri_Circle_Phi12;

          /// <summary>
          /// Read-only property for the Circle_Phi12 address. Only its getter is defined, so
          /// assigning to it does not compile.
          /// </summary>
          public static global::System.Uri Circle_Phi12
          {
              // Follows the null-test, build, store, return order. Reordering the return before
              // the build would hand back null on the first read.
              get
              {
                  // The literal ends in .png like the other circle graphics. Keep that extension
                  // when changing the address, since it is part of the string the Uri holds.
                  if (__uri_Circle_Phi12 == null) { __uri_Circle_Phi12 = new global::System.Uri("resdb:///403530582785fe5014167e0c54e664967acfcc0708575b7991a736eb9eb7f9e9.png"); }
                  // Hands back the stored instance. After the first read this getter allocates
                  // nothing.
                  return __uri_Circle_Phi12;
              }
          }

          /// <summary>
          /// Cache for Circle_Phi2. It starts null and is set once by the getter below.
          /// </summary>
          private static global::System.Uri __uri_Circle_Phi2;

          /// <summary>
          /// Another circle address in Light_Border. It is independent of Black_Border, which holds
          /// only Circle_Phi6.
          /// </summary>
          public static global::System.Uri Circle_Phi2
          {
              get
              {
                  // Built only when Circle_Phi2 is first read. Never reading the property means
                  // this Uri is never created.
                  if (__uri_Circle_Phi2 == null) { __uri_Circle_Phi2 = new global::System.Uri("resdb:///cb6bd15c284f070b02dd72f02a790e1c58b3e12c2af229cc7c9323b7320739e4.png"); }
                  // Returns the same object on every read after the first.
                  return __uri_Circle_Phi2;
              }
          }

          /// <summary>
          /// Cache for Circle_Phi3. Like the other fields in this class, it is touched only by its
          /// own getter.
          /// </summary>
          private static global::System.Uri __uri_Circle_Phi3;

          /// <summary>
          /// Exposes the Circle_Phi3 address. Only the getter is defined, so the value cannot be
          /// changed from outside.
          /// </summary>
          public static global::System.Uri Circle_Phi3
          {
              get
              {
                  // The test and the store use the same field name. That pairing is what keeps
                  // this property from returning another entry's cached address.
                  if (__uri_Circle_Phi3 == null) { __uri_Circle_Phi3 = new global::System.Uri("resdb:///c1a1009c0dd1f655baa47feae92f65a6236e6423f1cb662edd29ff9b6f03e2e3.png"); }
                  // Returns the cached Circle_Phi3 Uri, which is filled on the line above when
                  // needed.
                  return __uri_Circle_Phi3;
              }
          }

          /// <summary>
          /// Backs Light_Border.Circle_Phi6. It is separate from the field of the same name used by
          /// Black_Border.
          /// </summary>
          private static global::System.Uri __uri_Circle_Phi6;

          /// <summary>
          /// Reading Light_Border.Circle_Phi6 leaves Black_Border's cache untouched. The two caches
          /// fill independently, and a caller may build either, both or neither.
          /// </summary>
          public static global::System.Uri Circle_Phi6
          {
              // The getter has the same three-step body as the other Light_Border members, with
              // this class's own field.
              get
              {
                  // Same property name as in Black_Border, but a different address. Callers get a
                  // different image depending on which class they go through.
                  if (__uri_Circle_Phi6 == null) { __uri_Circle_Phi6 = new global::System.Uri("resdb:///0cc5dec93312eab8a08315ee0be06b8a544a185650ccbf2baa87161d86677a86.png"); }
                  // Returns the Light_Border instance. It is never Equal to
                  // Black_Border.Circle_Phi6, because the two literals differ.
                  return __uri_Circle_Phi6;
              }
          }
        }
      }

      /// <summary>
      /// Graphics for contact entries. Addresses differ by file extension as well as hash, so keep
      /// the extension when replacing one.
      /// </summary>
      public static class Contacts
      {

        /// <summary>
        /// Cache for ContactMask. It is distinct from the ContactsMaskBase field even though the
        /// names differ only by an s and a suffix.
        /// </summary>
        private static global::System.Uri __uri_ContactMask;

        /// <summary>
        /// ContactMask and ContactsMaskBase are separate properties with separate addresses and
        /// extensions. Check the exact spelling when choosing one, since the compiler accepts both.
        /// </summary>
        public static global::System.Uri ContactMask
        {
            // Lazy getter. The .png address is parsed on the first read only.
            get
            {
                // The literal ends in .png, unlike ContactsMaskBase. Loading code that branches on
                // extension will treat these two differently.
                if (__uri_ContactMask == null) { __uri_ContactMask = new global::System.Uri("resdb:///d64b4daa10d06bf927ab1e7c33875f15809bab9cc50c66f858f24cf655182e45.png"); }
                // Returns the stored ContactMask Uri.
                return __uri_ContactMask;
            }
        }

        /// <summary>
        /// Unlike its siblings, this asset's address ends in .psd. Code that loads it must not
        /// assume every UI address is a .png.
        /// </summary>
        private static global::System.Uri __uri_ContactsMaskBase;

        /// <summary>
        /// Read-only access to the .psd address. The getter shape matches every other member, so
        /// only the literal sets this entry apart.
        /// </summary>
        public static global::System.Uri ContactsMaskBase
        {
            get
            {
                // The extension is part of the address string. Changing it yields a different Uri,
                // not the same asset in another format.
                if (__uri_ContactsMaskBase == null) { __uri_ContactsMaskBase = new global::System.Uri("resdb:///a0596ed926212972c03f4c1a12d2cccc5983ba9c80e0907c65a2518d81ff3608.psd"); }
                // Returns the cached Uri. Its path ends in .psd, which callers can check through
                // Uri.AbsolutePath before choosing how to load it.
                return __uri_ContactsMaskBase;
            }
        }

        /// <summary>
        /// Cache for ContactStatus. It starts null and is filled by its own getter.
        /// </summary>
        private static global::System.Uri __uri_ContactStatus;

        /// <summary>
        /// Third contact graphic. It shares nothing with ContactMask or ContactsMaskBase beyond the
        /// enclosing class.
        /// </summary>
        public static global::System.Uri ContactStatus
        {
            // Same null test, build, store and return as the rest of Contacts.
            get
            {
                // A .png address. The first read builds it here and later reads reuse it.
                if (__uri_ContactStatus == null) { __uri_ContactStatus = new global::System.Uri("resdb:///561fa86d18594c7e14a1856ee715f40aea3edcd5516a0fbff703f529b1efbd35.png"); }
                // Returns the stored ContactStatus Uri.
                return __uri_ContactStatus;
            }
        }
      }

      /// <summary>
      /// Gradient graphics, with the same lazy, cache-once pattern as the other classes.
      /// </summary>
      public static class Gradients
      {

        /// <summary>
        /// The only cache in Gradients. It stays null until CenteredAlphaGradient is read.
        /// </summary>
        private static global::System.Uri __uri_CenteredAlphaGradient;

        /// <summary>
        /// The sole member of Gradients, reached as Graphics.UI.Gradients.CenteredAlphaGradient.
        /// </summary>
        public static global::System.Uri CenteredAlphaGradient
        {
            // Lazy getter. The address is parsed once and kept afterwards.
            get
            {
                // Builds the .png address on first use. The literal is the only place it is
                // defined in this code.
                if (__uri_CenteredAlphaGradient == null) { __uri_CenteredAlphaGradient = new global::System.Uri("resdb:///ccee3fe1b9275e0817609427588e1f94e004ec650cb20a6d26ec1188e21fce6a.png"); }
                // Returns the cached Uri.
                return __uri_CenteredAlphaGradient;
            }
        }
      }
    }
  }

  /// <summary>
  /// Ground textures. Each property returns the same Uri instance on every read once it has been
  /// built.
  /// </summary>
  public static class ScratchSpace
  {

    /// <summary>
    /// Cache for GroundTex. It is separate from GroundTexLight's field, so reading one never fills
    /// the other.
    /// </summary>
    private static global::System.Uri __uri_GroundTex;

    /// <summary>
    /// ScratchSpace sits directly under OfficialAssets, not under Graphics, so its full path is
    /// OfficialAssets.ScratchSpace.GroundTex.
    /// </summary>
    public static global::System.Uri GroundTex
    {
        // Same three-step getter as the UI classes. The nesting differs, but the caching does not.
        get
        {
            // Built on the first read. After that the field is never null again, because nothing
            // here clears it.
            if (__uri_GroundTex == null) { __uri_GroundTex = new global::System.Uri("resdb:///56af2f9d2af071ccb38c1d85dc4edfbfffb3f647c50aa0327ad7eca68d616c07.png"); }
            // Returns the stored instance. It is non-null from here on.
            return __uri_GroundTex;
        }
    }

    /// <summary>
    /// Cache for GroundTexLight. It starts null and is set once by its getter.
    /// </summary>
    private static global::System.Uri __uri_GroundTexLight;

    /// <summary>
    /// Second ground texture address, read the same lazy way as GroundTex.
    /// </summary>
    public static global::System.Uri GroundTexLight
    {
        // Getter with the usual null test, build, store and return order.
        get
        {
            // Separate from GroundTex: a distinct address, not a variant derived from it.
            if (__uri_GroundTexLight == null) { __uri_GroundTexLight = new global::System.Uri("resdb:///beb245c16db509cdea869014b17e57fe2fbc56250ff45bb439a6450885e510d6.png"); }
            // Returns the cached GroundTexLight Uri.
            return __uri_GroundTexLight;
        }
    }
  }

  public static partial class Shaders
  {

    /// <summary>
    /// Every shader address in this class ends in .unityshader. Each property caches its own Uri in
    /// the private field just above it.
    /// </summary>
    private static global::System.Uri __uri_BillboardUnlit;

    /// <summary>
    /// First shader entry. The pattern is the same as the graphics classes, with only the extension
    /// differing.
    /// </summary>
    public static global::System.Uri BillboardUnlit
    {
        // Parses the .unityshader literal on the first read. After that, the field answers every
        // read.
        get
        {
            // The literal is fixed at compile time. Pointing this property at another shader means
            // replacing the whole string, hash and extension together.
            if (__uri_BillboardUnlit == null) { __uri_BillboardUnlit = new global::System.Uri("resdb:///21d43e804bd3be9e503f72f1253bb540925c6938c541e2abf51895fe9d6cb20c.unityshader"); }
            // Returns the cached shader address, never null after the line above.
            return __uri_BillboardUnlit;
        }
    }

    /// <summary>
    /// Cache for Blur. It is distinct from Blur_PerObject's field, so each keeps its own address.
    /// </summary>
    private static global::System.Uri __uri_Blur;

    /// <summary>
    /// Blur and Blur_PerObject are separate entries with unrelated literals. No code here derives
    /// one from the other.
    /// </summary>
    public static global::System.Uri Blur
    {
        get
        {
            // Built on the first read of Blur only. Reading Blur_PerObject does not trigger it.
            if (__uri_Blur == null) { __uri_Blur = new global::System.Uri("resdb:///2df6aef1ccb6380b0d652e8e92e2a0f84a436176b7b90fa9b5bed450a676e110.unityshader"); }
            return __uri_Blur;
        }
    }

    /// <summary>
    /// Cache for Blur_PerObject, filled once by its getter.
    /// </summary>
    private static global::System.Uri __uri_Blur_PerObject;

    public static global::System.Uri Blur_PerObject
    {
        get
        {
            // Its own .unityshader literal. Swapping the field name here with Blur's would make
            // the two properties share one cache.
            if (__uri_Blur_PerObject == null) { __uri_Blur_PerObject = new global::System.Uri("resdb:///a5156059298034383b96a639aecbeb655b0455ac6e5f38e201dae37517033412.unityshader"); }
            return __uri_Blur_PerObject;
        }
    }

    private static global::System.Uri __uri_ChannelMatrix;

    /// <summary>
    /// Read-only ChannelMatrix address. Like every shader entry, it exposes only a getter.
    /// </summary>
    public static global::System.Uri ChannelMatrix
    {
        get
        {
            if (__uri_ChannelMatrix == null) { __uri_ChannelMatrix = new global::System.Uri("resdb:///f40b628760236dfee5d9e2e650d6fda73f5e4478520ea812fdf5fa0ce7de11d2.unityshader"); }
            return __uri_ChannelMatrix;
        }
    }

    private static global::System.Uri __uri_Debug;

    /// <summary>
    /// Inside OfficialAssets.Shaders the simple name Debug resolves to this property. Code there
    /// that needs another type named Debug must qualify it.
    /// </summary>
    public static global::System.Uri Debug
    {
        get
        {
            // Lazy build of the Debug shader address, stored for later reads.
            if (__uri_Debug == null) { __uri_Debug = new global::System.Uri("resdb:///2dbcff4f3dd9dae81bcfe1baf99db28714b717bb691c7b59feae2d4e7cc61025.unityshader"); }
            return __uri_Debug;
        }
    }

    private static global::System.Uri __uri_DepthProjection;

    /// <summary>
    /// DepthProjection and GetDepth are separate entries with separate literals. Neither reads the
    /// other.
    /// </summary>
    public static global::System.Uri DepthProjection
    {
        get
        {
            if (__uri_DepthProjection == null) { __uri_DepthProjection = new global::System.Uri("resdb:///c72bba47c6e411cf9601b12f5127237bb0ca501f20f9aa7ebdbe79f3c7bd5d69.unityshader"); }
            return __uri_DepthProjection;
        }
    }

    private static global::System.Uri __uri_FogBoxVolume;

    public static global::System.Uri FogBoxVolume
    {
        get
        {
            if (__uri_FogBoxVolume == null) { __uri_FogBoxVolume = new global::System.Uri("resdb:///4dac1bd376976162b1cebd5b96ff00a2d11e17b1acbd5b44d7767e5edd86e9f2.unityshader"); }
            return __uri_FogBoxVolume;
        }
    }

    private static global::System.Uri __uri_Fresnel;

    /// <summary>
    /// Fresnel, FresnelLerp and OverlayFresnel each have their own field and address. The shared
    /// word in their names links nothing in code.
    /// </summary>
    public static global::System.Uri Fresnel
    {
        get
        {
            if (__uri_Fresnel == null) { __uri_Fresnel = new global::System.Uri("resdb:///d4f673ed16241f92664eefe7cd4d40cde3ce2c187c5b35b0aa884c75f557d02f.unityshader"); }
            return __uri_Fresnel;
        }
    }

    private static global::System.Uri __uri_FresnelLerp;

    public static global::System.Uri FresnelLerp
    {
        get
        {
            if (__uri_FresnelLerp == null) { __uri_FresnelLerp = new global::System.Uri("resdb:///ddd0455d1ac1dd314b61851ac646ec02564fc0919e4359327b9cfddbf65a631f.unityshader"); }
            return __uri_FresnelLerp;
        }
    }

    private static global::System.Uri __uri_FurFX_3_0_20Layer;

    /// <summary>
    /// The digits and underscores in FurFX_3_0_20Layer are part of the identifier only. No code
    /// here reads numbers out of the name.
    /// </summary>
    public static global::System.Uri FurFX_3_0_20Layer
    {
        get
        {
            if (__uri_FurFX_3_0_20Layer == null) { __uri_FurFX_3_0_20Layer = new global::System.Uri("resdb:///c6a5f13bef0dba1d8302c7f1c61b8481a45ac065302d8fbeaf271c349940bc97.unityshader"); }
            return __uri_FurFX_3_0_20Layer;
        }
    }

    private static global::System.Uri __uri_Gamma;

    public static global::System.Uri Gamma
    {
        get
        {
            if (__uri_Gamma == null) { __uri_Gamma = new global::System.Uri("resdb:///af0c8a45e68d8a0fbfc5799419907afd2ef68eb4c8b849d2e56916575a86e20b.unityshader"); }
            return __uri_Gamma;
        }
    }

    private static global::System.Uri __uri_GetDepth;

    public static global::System.Uri GetDepth
    {
        get
        {
            if (__uri_GetDepth == null) { __uri_GetDepth = new global::System.Uri("resdb:///25a3783250623f6b9bed74a700fab743163e54e69febda403dd86c80081d025a.unityshader"); }
            return __uri_GetDepth;
        }
    }

    private static global::System.Uri __uri_GradientSkybox;

    /// <summary>
    /// GradientSkybox is a shader entry, unrelated to the Graphics.UI.Gradients class. The two are
    /// in different classes with different extensions.
    /// </summary>
    public static global::System.Uri GradientSkybox
    {
        get
        {
            if (__uri_GradientSkybox == null) { __uri_GradientSkybox = new global::System.Uri("resdb:///d42a2c5eb36d3ff7a9626b9630dea7c86f8511fadeed1b923e868d8a75c5c24a.unityshader"); }
            return __uri_GradientSkybox;
        }
    }

    private static global::System.Uri __uri_Grayscale;

    public static global::System.Uri Grayscale
    {
        get
        {
            if (__uri_Grayscale == null) { __uri_Grayscale = new global::System.Uri("resdb:///a410b22a88dcf36cb30c52f56710048c0e4a2c5a27f4282fbddfea72415cc6b2.unityshader"); }
            return __uri_Grayscale;
        }
    }

    private static global::System.Uri __uri_HSV;

    /// <summary>
    /// HSV, LUT and the other short names are used as they stand. Each is one cached address, like
    /// every longer-named entry.
    /// </summary>
    public static global::System.Uri HSV
    {
        get
        {
            if (__uri_HSV == null) { __uri_HSV = new global::System.Uri("resdb:///c729e59563841032ce216dfafefacffaa7ac88765272297e2cc5f4c01637db03.unityshader"); }
            return __uri_HSV;
        }
    }

    private static global::System.Uri __uri_Invert;

    public static global::System.Uri Invert
    {
        get
        {
            if (__uri_Invert == null) { __uri_Invert = new global::System.Uri("resdb:///82395ba89b044e6257e82abdb1dbaa68e2a97462bdab2de21b9a2d72ff0271ae.unityshader"); }
            return __uri_Invert;
        }
    }

    private static global::System.Uri __uri_LegacyCircleSegment;

    /// <summary>
    /// LegacyCircleSegment is a shader address and shares no cache with the Circle graphics
    /// classes.
    /// </summary>
    public static global::System.Uri LegacyCircleSegment
    {
        get
        {
            if (__uri_LegacyCircleSegment == null) { __uri_LegacyCircleSegment = new global::System.Uri("resdb:///470cdc2189126c6900af94f78d13c0647b5fd96c419a82305755febabe041350.unityshader"); }
            return __uri_LegacyCircleSegment;
        }
    }

    private static global::System.Uri __uri_LUT;

    public static global::System.Uri LUT
    {
        get
        {
            if (__uri_LUT == null) { __uri_LUT = new global::System.Uri("resdb:///e2ad69ec8aac21ac37074d4aea7f4d46a1b046a6df0d657393bdf6a836b30842.unityshader"); }
            return __uri_LUT;
        }
    }

    /// <summary>
    /// Cache for Matcap, set once on first read and never cleared by the code shown.
    /// </summary>
    private static global::System.Uri __uri_Matcap;

    public static global::System.Uri Matcap
    {
        get
        {
            if (__uri_Matcap == null) { __uri_Matcap = new global::System.Uri("resdb:///4383e4ab3574ec0bf1f4ae3c3a1e32f478e85f0a7aca5b5cf73d60a7868b8b19.unityshader"); }
            return __uri_Matcap;
        }
    }

    /// <summary>
    /// This field caches the Uri of the shader named Null. A null value here only means "not yet
    /// built", never "no shader".
    /// </summary>
    private static global::System.Uri __uri_Null;

    /// <summary>
    /// Despite its name, this getter never returns null: after the first read it always yields the
    /// address below.
    /// </summary>
    public static global::System.Uri Null
    {
        get
        {
            // The check is on the field, not on the asset name. The Null shader's address is built
            // the same way as every other one.
            if (__uri_Null == null) { __uri_Null = new global::System.Uri("resdb:///f3c71e1d3b4dec8e927a0ee3a7e176a87f6efb2a0cb646f3efb330dc065c8dc0.unityshader"); }
            return __uri_Null;
        }
    }

    private static global::System.Uri __uri_OverlayFresnel;

    /// <summary>
    /// OverlayFresnel and OverlayUnlit form a pair of separate entries, each built and cached
    /// independently.
    /// </summary>
    public static global::System.Uri OverlayFresnel
    {
        get
        {
            if (__uri_OverlayFresnel == null) { __uri_OverlayFresnel = new global::System.Uri("resdb:///dbb3d96c2e8863ca8ae8523ebb9421574f21df7d0ac14ec78a985b5475e08468.unityshader"); }
            return __uri_OverlayFresnel;
        }
    }

    private static global::System.Uri __uri_OverlayUnlit;

    public static global::System.Uri OverlayUnlit
    {
        get
        {
            if (__uri_OverlayUnlit == null) { __uri_OverlayUnlit = new global::System.Uri("resdb:///97be9dea5f2ae774e715ef5fc177096d1ca7de0e3a7b5de0a4236fba2d9ac38c.unityshader"); }
            return __uri_OverlayUnlit;
        }
    }

    private static global::System.Uri __uri_PBSColorMask;

    /// <summary>
    /// First of the PBSColorMask and PBSColorSplat entries. The plain and Specular variants each
    /// keep their own field and literal.
    /// </summary>
    public static global::System.Uri PBSColorMask
    {
        get
        {
            if (__uri_PBSColorMask == null) { __uri_PBSColorMask = new global::System.Uri("resdb:///2b21b2af22ab16a2bff552576319236b6f26e1aee19d28da05a96c681def6b3d.unityshader"); }
            return __uri_PBSColorMask;
        }
    }

    private static global::System.Uri __uri_PBSColorMaskSpecular;

    public static global::System.Uri PBSColorMaskSpecular
    {
        get
        {
            if (__uri_PBSColorMaskSpecular == null) { __uri_PBSColorMaskSpecular = new global::System.Uri("resdb:///523f989b17a23291535f0745b0213719e84ad42075ebd2e9739c9802a0caee1b.unityshader"); }
            return __uri_PBSColorMaskSpecular;
        }
    }

    private static global::System.Uri __uri_PBSColorSplat;

    public static global::System.Uri PBSColorSplat
    {
        get
        {
            if (__uri_PBSColorSplat == null) { __uri_PBSColorSplat = new global::System.Uri("resdb:///d63bdb9fbe231de5e3d356743c08177276aed56243601b838ac981117eaecc95.unityshader"); }
            return __uri_PBSColorSplat;
        }
    }

    private static global::System.Uri __uri_PBSColorSplatSpecular;

    public static global::System.Uri PBSColorSplatSpecular
    {
        get
        {
            if (__uri_PBSColorSplatSpecular == null) { __uri_PBSColorSplatSpecular = new global::System.Uri("resdb:///9bfd28adb7670f8b4a2b6555708d6931ba5045833cf5de0a94031fe23b0f5f32.unityshader"); }
            return __uri_PBSColorSplatSpecular;
        }
    }

    private static global::System.Uri __uri_PBSDisplace;

    /// <summary>
    /// The PBSDisplace family has four entries: plain, Specular, SpecularTransparent and
    /// Transparent. Each holds a distinct literal and cache.
    /// </summary>
    public static global::System.Uri PBSDisplace
    {
        get
        {
            if (__uri_PBSDisplace == null) { __uri_PBSDisplace = new global::System.Uri("resdb:///4268df1c4c72adede444ce48ed3f9e58abfd4ff2e88e9f20865af726404462ee.unityshader"); }
            return __uri_PBSDisplace;
        }
    }

    private static global::System.Uri __uri_PBSDisplaceSpecular;

    public static global::System.Uri PBSDisplaceSpecular
    {
        get
        {
            if (__uri_PBSDisplaceSpecular == null) { __uri_PBSDisplaceSpecular = new global::System.Uri("resdb:///626d1b82a6470e5e67b87ce32987e07ae89cdfd5613c874f1906c3d9427005de.unityshader"); }
            return __uri_PBSDisplaceSpecular;
        }
    }

    private static global::System.Uri __uri_PBSDisplaceSpecularTransparent;

    /// <summary>
    /// The suffix order here is Specular then Transparent, while PBSDualSidedTransparentSpecular
    /// uses the reverse. Look names up exactly rather than building them from parts.
    /// </summary>
    public static global::System.Uri PBSDisplaceSpecularTransparent
    {
        get
        {
            if (__uri_PBSDisplaceSpecularTransparent == null) { __uri_PBSDisplaceSpecularTransparent = new global::System.Uri("resdb:///31a9ba786dfcb0eae15611881ee0749d687459fa41e9e106869ac541e3e48322.unityshader"); }
            return __uri_PBSDisplaceSpecularTransparent;
        }
    }

    private static global::System.Uri __uri_PBSDisplaceTransparent;

    public static global::System.Uri PBSDisplaceTransparent
    {
        get
        {
            if (__uri_PBSDisplaceTransparent == null) { __uri_PBSDisplaceTransparent = new global::System.Uri("resdb:///8b0e7af1f15eb73931b2b1ea3b36a1f43449cf0fab11a9bed074f33b5b4ea909.unityshader"); }
            return __uri_PBSDisplaceTransparent;
        }
    }

    private static global::System.Uri __uri_PBSDistanceLerp;

    /// <summary>
    /// The PBSDistanceLerp family mirrors the Displace one, with four separate cached addresses.
    /// </summary>
    public static global::System.Uri PBSDistanceLerp
    {
        get
        {
            if (__uri_PBSDistanceLerp == null) { __uri_PBSDistanceLerp = new global::System.Uri("resdb:///73bd6e06140038f8697271c27d02190569a9520c0715395e6d72e66f0c012c16.unityshader"); }
            return __uri_PBSDistanceLerp;
        }
    }

    private static global::System.Uri __uri_PBSDistanceLerpSpecular;

    public static global::System.Uri PBSDistanceLerpSpecular
    {
        get
        {
            if (__uri_PBSDistanceLerpSpecular == null) { __uri_PBSDistanceLerpSpecular = new global::System.Uri("resdb:///241206cf7275a4eb9dcbd55fbc48d6d0366927d42f1dc84fdd9fb62bd2c0c14a.unityshader"); }
            return __uri_PBSDistanceLerpSpecular;
        }
    }

    private static global::System.Uri __uri_PBSDistanceLerpSpecularTransparent;

    public static global::System.Uri PBSDistanceLerpSpecularTransparent
    {
        get
        {
            if (__uri_PBSDistanceLerpSpecularTransparent == null) { __uri_PBSDistanceLerpSpecularTransparent = new global::System.Uri("resdb:///cc0413d22e7538a5ff560da38b6374f796b48bc7fef6e1ddc3a51222c2185da5.unityshader"); }
            return __uri_PBSDistanceLerpSpecularTransparent;
        }
    }

    private static global::System.Uri __uri_PBSDistanceLerpTransparent;

    public static global::System.Uri PBSDistanceLerpTransparent
    {
        get
        {
            if (__uri_PBSDistanceLerpTransparent == null) { __uri_PBSDistanceLerpTransparent = new global::System.Uri("resdb:///5aa393a53650ecf40367c022ad9f390ca59542fd984d44143afc35d780449780.unityshader"); }
            return __uri_PBSDistanceLerpTransparent;
        }
    }

    private static global::System.Uri __uri_PBSDualSided;

    /// <summary>
    /// PBSDualSided and its three variants each fill their own field on first read.
    /// </summary>
    public static global::System.Uri PBSDualSided
    {
        get
        {
            if (__uri_PBSDualSided == null) { __uri_PBSDualSided = new global::System.Uri("resdb:///c2823629fc07c51e7bf2ec8cc591461529518f34b2e1bcd3b1abcc4f2417b800.unityshader"); }
            return __uri_PBSDualSided;
        }
    }

    private static global::System.Uri __uri_PBSDualSidedSpecular;

    public static global::System.Uri PBSDualSidedSpecular
    {
        get
        {
            if (__uri_PBSDualSidedSpecular == null) { __uri_PBSDualSidedSpecular = new global::System.Uri("resdb:///632930829a4f04c026bf5a958c83cff509f0cc6611783c84d749cb1130d6e0e4.unityshader"); }
            return __uri_PBSDualSidedSpecular;
        }
    }

    private static global::System.Uri __uri_PBSDualSidedTransparent;

    public static global::System.Uri PBSDualSidedTransparent
    {
        get
        {
            if (__uri_PBSDualSidedTransparent == null) { __uri_PBSDualSidedTransparent = new global::System.Uri("resdb:///38bd622313ee9e01d0bca90cbaab870761d39236f80bd52e489c06a14c092db0.unityshader"); }
            return __uri_PBSDualSidedTransparent;
        }
    }

    private static global::System.Uri __uri_PBSDualSidedTransparentSpecular;

    public static global::System.Uri PBSDualSidedTransparentSpecular
    {
        get
        {
            if (__uri_PBSDualSidedTransparentSpecular == null) { __uri_PBSDualSidedTransparentSpecular = new global::System.Uri("resdb:///30ca9f4c0b7f7b058254a5cedfb601a2b3fe5f98696d4b1c0c0cc4e2ea59366a.unityshader"); }
            return __uri_PBSDualSidedTransparentSpecular;
        }
    }

    private static global::System.Uri __uri_PBSIntersect;

    /// <summary>
    /// PBSIntersect and PBSIntersectSpecular have no Transparent variants in this class. Only the
    /// two shown entries exist here.
    /// </summary>
    public static global::System.Uri PBSIntersect
    {
        get
        {
            if (__uri_PBSIntersect == null) { __uri_PBSIntersect = new global::System.Uri("resdb:///b17bc96084b403d7b494ddda1183da0a65d6cfec27a4466637af5e779901bc34.unityshader"); }
            return __uri_PBSIntersect;
        }
    }

    private static global::System.Uri __uri_PBSIntersectSpecular;

    public static global::System.Uri PBSIntersectSpecular
    {
        get
        {
            if (__uri_PBSIntersectSpecular == null) { __uri_PBSIntersectSpecular = new global::System.Uri("resdb:///f26127c55f37b7b202e5b732f9a1e744a512b2ceb776bb7e85517823298074b2.unityshader"); }
            return __uri_PBSIntersectSpecular;
        }
    }

    private static global::System.Uri __uri_PBSLerp;

    /// <summary>
    /// PBSLerp differs from the PBSDistanceLerp entries. It has its own address, and only a plain
    /// and a Specular form.
    /// </summary>
    public static global::System.Uri PBSLerp
    {
        get
        {
            if (__uri_PBSLerp == null) { __uri_PBSLerp = new global::System.Uri("resdb:///985e7a45c1edea976b2bead8e5432f6b2c60a83a3969c24cddd9a1c37f8c1df0.unityshader"); }
            return __uri_PBSLerp;
        }
    }

    private static global::System.Uri __uri_PBSLerpSpecular;

    public static global::System.Uri PBSLerpSpecular
    {
        get
        {
            if (__uri_PBSLerpSpecular == null) { __uri_PBSLerpSpecular = new global::System.Uri("resdb:///e1cceea7d899976744109d260de569629b0975ad757c757d4ed560b17640da49.unityshader"); }
            return __uri_PBSLerpSpecular;
        }
    }

    private static global::System.Uri __uri_PBSMetallic;

    /// <summary>
    /// PBSMetallic and PBSSpecular are separate top-level PBS entries, each cached on its own.
    /// </summary>
    public static global::System.Uri PBSMetallic
    {
        get
        {
            if (__uri_PBSMetallic == null) { __uri_PBSMetallic = new global::System.Uri("resdb:///303d72dffa18528fb377dd34c596aa15ee13973445ac5e637b989a7917aaf366.unityshader"); }
            return __uri_PBSMetallic;
        }
    }

    private static global::System.Uri __uri_PBSMultiUV;

    public static global::System.Uri PBSMultiUV
    {
        get
        {
            if (__uri_PBSMultiUV == null) { __uri_PBSMultiUV = new global::System.Uri("resdb:///55c57a7c7ef3295dd948cd366998e8157efba09a4f1ceb5162f46825522a4e24.unityshader"); }
            return __uri_PBSMultiUV;
        }
    }

    private static global::System.Uri __uri_PBSMultiUVSpecular;

    public static global::System.Uri PBSMultiUVSpecular
    {
        get
        {
            if (__uri_PBSMultiUVSpecular == null) { __uri_PBSMultiUVSpecular = new global::System.Uri("resdb:///faccb8c0c09abe22de5f4785623b6f603fa8c644e9d6b5a495615e4d43918cfa.unityshader"); }
            return __uri_PBSMultiUVSpecular;
        }
    }

    private static global::System.Uri __uri_PBSRim;

    /// <summary>
    /// The PBSRim family has six entries, including two ZWrite variants. Each is a separate field
    /// and literal.
    /// </summary>
    public static global::System.Uri PBSRim
    {
        get
        {
            if (__uri_PBSRim == null) { __uri_PBSRim = new global::System.Uri("resdb:///5dc9e45eb0e9e1c5c4b3d7debbe21e5aa1eb8c90c46a00a07a6db04c2f728344.unityshader"); }
            return __uri_PBSRim;
        }
    }

    private static global::System.Uri __uri_PBSRimSpecular;

    public static global::System.Uri PBSRimSpecular
    {
        get
        {
            if (__uri_PBSRimSpecular == null) { __uri_PBSRimSpecular = new global::System.Uri("resdb:///1ef6752fc1971cd8ba92c9f0a129a3044a36dac1b66b65a13973700672f1e4ab.unityshader"); }
            return __uri_PBSRimSpecular;
        }
    }

    private static global::System.Uri __uri_PBSRimTransparent;

    public static global::System.Uri PBSRimTransparent
    {
        get
        {
            if (__uri_PBSRimTransparent == null) { __uri_PBSRimTransparent = new global::System.Uri("resdb:///671c3083de7aaa81d3d4b47f2d367317bb705726b07e7bf79c3c25e63c740094.unityshader"); }
            return __uri_PBSRimTransparent;
        }
    }

    private static global::System.Uri __uri_PBSRimTransparentSpecular;

    public static global::System.Uri PBSRimTransparentSpecular
    {
        get
        {
            if (__uri_PBSRimTransparentSpecular == null) { __uri_PBSRimTransparentSpecular = new global::System.Uri("resdb:///b25bbd3452351dabefb015740c494906a4203b9184aeb5d6eafea29abc6a559d.unityshader"); }
            return __uri_PBSRimTransparentSpecular;
        }
    }

    private static global::System.Uri __uri_PBSRimTransparentZWrite;

    /// <summary>
    /// The ZWrite entries add a name segment after Transparent. Their addresses are as unrelated to
    /// the other Rim entries as any two in this class.
    /// </summary>
    public static global::System.Uri PBSRimTransparentZWrite
    {
        get
        {
            if (__uri_PBSRimTransparentZWrite == null) { __uri_PBSRimTransparentZWrite = new global::System.Uri("resdb:///b64771e081311af0d72307f6e219c5d181d13373f05c17343ee6529d4d827e64.unityshader"); }
            return __uri_PBSRimTransparentZWrite;
        }
    }

    private static global::System.Uri __uri_PBSRimTransparentZWriteSpecular;

    public static global::System.Uri PBSRimTransparentZWriteSpecular
    {
        get
        {
            if (__uri_PBSRimTransparentZWriteSpecular == null) { __uri_PBSRimTransparentZWriteSpecular = new global::System.Uri("resdb:///d953099a5df0052028a8494ee01eb1e6d8e6be876547f11bfd38df3cd197666d.unityshader"); }
            return __uri_PBSRimTransparentZWriteSpecular;
        }
    }

    private static global::System.Uri __uri_PBSSlice;

    /// <summary>
    /// PBSSlice mirrors the Displace and DistanceLerp families, with four separately cached
    /// addresses.
    /// </summary>
    public static global::System.Uri PBSSlice
    {
        get
        {
            if (__uri_PBSSlice == null) { __uri_PBSSlice = new global::System.Uri("resdb:///61d7cf002d50c73b6bf4f45f4a316b03506ba43485edf1e1d3cfc3da1b2241fc.unityshader"); }
            return __uri_PBSSlice;
        }
    }

    private static global::System.Uri __uri_PBSSliceSpecular;

    public static global::System.Uri PBSSliceSpecular
    {
        get
        {
            if (__uri_PBSSliceSpecular == null) { __uri_PBSSliceSpecular = new global::System.Uri("resdb:///0d9641cf6425a42344edb3c4f9f1105df815ea019c7e52051bca4cc28a593769.unityshader"); }
            return __uri_PBSSliceSpecular;
        }
    }

    private static global::System.Uri __uri_PBSSliceTransparent;

    public static global::System.Uri PBSSliceTransparent
    {
        get
        {
            if (__uri_PBSSliceTransparent == null) { __uri_PBSSliceTransparent = new global::System.Uri("resdb:///a6483a8162c9ae7c1302b7b486f137b40020c6e27c402f2a7beea3f2bf738191.unityshader"); }
            return __uri_PBSSliceTransparent;
        }
    }

    private static global::System.Uri __uri_PBSSliceTransparentSpecular;

    public static global::System.Uri PBSSliceTransparentSpecular
    {
        get
        {
            if (__uri_PBSSliceTransparentSpecular == null) { __uri_PBSSliceTransparentSpecular = new global::System.Uri("resdb:///048ca5131ac1aa3f03b8e8fb1c7e736f1e60110d5d193e4663f62209886c806a.unityshader"); }
            return __uri_PBSSliceTransparentSpecular;
        }
    }

    private static global::System.Uri __uri_PBSSpecular;

    /// <summary>
    /// PBSSpecular has no surface-type word in its name. It is still just one cached .unityshader
    /// address.
    /// </summary>
    public static global::System.Uri PBSSpecular
    {
        get
        {
            if (__uri_PBSSpecular == null) { __uri_PBSSpecular = new global::System.Uri("resdb:///f9ff14cc4a9dbe9e9087f6381327444832114f1769ed5131311561b3a9132312.unityshader"); }
            return __uri_PBSSpecular;
        }
    }

    private static global::System.Uri __uri_PBSStencil;

    /// <summary>
    /// Last shader entry. It has the same cache-once getter, and its field is written only inside
    /// this property.
    /// </summary>
    public static global::System.Uri PBSStencil
    {
        get
        {
            // Builds the PBSStencil address on first read. Later reads return the stored instance
            // from the line below.
            if (__uri_PBSStencil == null) { __uri_PBSStencil = new global::System.Uri("resdb:///c07ac102617d50888fc9631385a19561ee107154be803c4b99806e22031438f2.unityshader"); }
            // Returns the cached PBSStencil Uri, which is non-null once the line above has run.
            return __uri_PBSStencil;
        }
    }
  }
}
