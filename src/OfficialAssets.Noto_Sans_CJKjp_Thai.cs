public static partial class OfficialAssets
{
    public static partial class Graphics
    {
        public static partial class Fonts
        {
            public static partial class Noto_Sans
            {
                /// <summary>
                /// Gives the ExtraCondensedLight entry as a System.Uri built on first use and kept
                /// in a static field. The first get pays for parsing the literal. Every later get
                /// that finds the field set returns that same object without parsing again.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedLight
                {
                    // There is only a getter, so callers cannot replace the Uri. Within this
                    // getter the field is written only while it is null, so a stored value is not
                    // overwritten here.
                    get
                    {
                        // The check runs without a lock. Two threads that both find the field null
                        // will each build a Uri, and the later store wins. The results are equal
                        // by value but are different objects, which matters only to reference
                        // comparisons.
                        if (__uri_NotoSans_ExtraCondensedLight == null)
                        {
                            // The Uri(string) constructor parses the literal at this point. The
                            // three slashes after the scheme leave the authority empty, so the
                            // path is a slash followed by a hex string and the .ttf extension. If
                            // parsing ever threw, the field would stay null, and each later get
                            // would parse and throw again rather than failing once.
                            __uri_NotoSans_ExtraCondensedLight = new("resdb:///de3af8a0356e93e1fc68794c5ff844a24e889b71bbc6a98e1324251710c81e95.ttf");
                        }
                        // The field is read again here instead of a local. During the race above,
                        // a thread can therefore return an instance that another thread stored
                        // after its own assignment.
                        return __uri_NotoSans_ExtraCondensedLight;
                    }
                }

                /// <summary>
                /// Italic partner of ExtraCondensedLight, cached in its own static field. Reading
                /// one property does not create the Uri for any other, so only the entries actually
                /// requested are ever parsed.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedLightItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedLightItalic == null)
                        {
                            __uri_NotoSans_ExtraCondensedLightItalic = new("resdb:///bc83a256e61f6bdf4c4a406bf0c17fe04a7015229ffa98e6283927b01848ecc4.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedLightItalic;
                    }
                }

                /// <summary>
                /// Same null-check-then-store pattern as the entries above. Once built, this Uri
                /// stays referenced from a static field for the life of the application domain and
                /// is not reclaimed by the garbage collector.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedMedium
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedMedium == null)
                        {
                            __uri_NotoSans_ExtraCondensedMedium = new("resdb:///bae4b7e2ea5f7726bfd0af457b1eaab6f4d273e014fbfcfa70b3a98230797a3d.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedMedium;
                    }
                }

                /// <summary>
                /// System.Uri exposes no setters, so handing the same cached instance to every
                /// caller cannot let one caller change what another one sees.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedMediumItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedMediumItalic == null)
                        {
                            __uri_NotoSans_ExtraCondensedMediumItalic = new("resdb:///ab9e8a0dd7d02a3cf3655f5ab796b07ccc2b9e3cf7d0c5463e3f678e411f2b47.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedMediumItalic;
                    }
                }

                /// <summary>
                /// Reached as
                /// OfficialAssets.Graphics.Fonts.Noto_Sans.NotoSans_ExtraCondensedSemiBold. Every
                /// nesting level is a static class, so there is no instance to create before
                /// reading it.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedSemiBold
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedSemiBold == null)
                        {
                            __uri_NotoSans_ExtraCondensedSemiBold = new("resdb:///64fec87d02a2fa5950ce56c0c2bf6fbc1ea25d8d6e2866dead788c13d6a6816a.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedSemiBold;
                    }
                }

                /// <summary>
                /// Two racing first reads produce Uri objects that Uri.Equals treats as equal,
                /// because Uri compares by value. Code that keys a dictionary on these properties
                /// therefore still finds the same entry.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedSemiBoldItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedSemiBoldItalic == null)
                        {
                            __uri_NotoSans_ExtraCondensedSemiBoldItalic = new("resdb:///c75bd315a164586a1ae2f3a03f8fc99844035ece3fe280cf736225533e6bdcfe.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedSemiBoldItalic;
                    }
                }

                /// <summary>
                /// Returns a resdb Uri whose path ends in .ttf. Nothing in this getter opens or
                /// checks the resource, so a path with no matching content goes unnoticed until
                /// some consumer tries to resolve it.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedThin
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedThin == null)
                        {
                            __uri_NotoSans_ExtraCondensedThin = new("resdb:///e7420f12c304a2fe00d1436ace1e7c7568627c7d0fba0d3de88176e38c873369.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedThin;
                    }
                }

                /// <summary>
                /// Italic partner of ExtraCondensedThin. The literal is fixed at compile time, so
                /// this property yields an equivalent Uri on every run.
                /// </summary>
                public static System.Uri NotoSans_ExtraCondensedThinItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraCondensedThinItalic == null)
                        {
                            __uri_NotoSans_ExtraCondensedThinItalic = new("resdb:///5c6a6b0ccc321a6d098f5edb14a50bfd0c0c430629d032b6ab82fdd2fc92ea98.ttf");
                        }
                        return __uri_NotoSans_ExtraCondensedThinItalic;
                    }
                }

                /// <summary>
                /// First of the entries whose names carry no width word. The pattern is the same:
                /// the first get allocates one Uri, and later gets allocate nothing.
                /// </summary>
                public static System.Uri NotoSans_ExtraLight
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraLight == null)
                        {
                            __uri_NotoSans_ExtraLight = new("resdb:///3b4937b2d0fee94bfc3bec03012339e1a8492783b7c142e4f84bf4b67b7a567b.ttf");
                        }
                        return __uri_NotoSans_ExtraLight;
                    }
                }

                /// <summary>
                /// Differs from NotoSans_ExtraLight only in its field and its literal. When copying
                /// this block for a new entry, change both. A shared field would make two
                /// properties return whichever Uri was created first.
                /// </summary>
                public static System.Uri NotoSans_ExtraLightItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ExtraLightItalic == null)
                        {
                            __uri_NotoSans_ExtraLightItalic = new("resdb:///3333d506b937f2057f322971dda56581d3294ccb6a073e5c3018e3a27866b846.ttf");
                        }
                        return __uri_NotoSans_ExtraLightItalic;
                    }
                }

                /// <summary>
                /// Italic entry with no weight word. Once the Uri exists, a lookup costs one static
                /// field read and a null comparison, so callers may read it in hot paths without
                /// keeping their own copy.
                /// </summary>
                public static System.Uri NotoSans_Italic
                {
                    get
                    {
                        if (__uri_NotoSans_Italic == null)
                        {
                            __uri_NotoSans_Italic = new("resdb:///feb3e57888ce3acb604f270c278cfb304c674306518771619ddbdefca42a066b.ttf");
                        }
                        return __uri_NotoSans_Italic;
                    }
                }

                /// <summary>
                /// Light weight entry. ToString on the cached Uri gives its canonical string form,
                /// while OriginalString gives back exactly the literal passed to the constructor.
                /// </summary>
                public static System.Uri NotoSans_Light
                {
                    get
                    {
                        if (__uri_NotoSans_Light == null)
                        {
                            __uri_NotoSans_Light = new("resdb:///ad161dc21b079cabda74ba05032d63f729fb54ed899e995401bde1e49e19872e.ttf");
                        }
                        return __uri_NotoSans_Light;
                    }
                }

                /// <summary>
                /// Light italic entry, built on first access and reused afterwards. The getter
                /// takes no parameters and has no side effect beyond filling its own field.
                /// </summary>
                public static System.Uri NotoSans_LightItalic
                {
                    get
                    {
                        if (__uri_NotoSans_LightItalic == null)
                        {
                            __uri_NotoSans_LightItalic = new("resdb:///43c9b71cd1d78267e6cb255c2efcf7e018bbdf14721691f0a8ae16ff14957357.ttf");
                        }
                        return __uri_NotoSans_LightItalic;
                    }
                }

                /// <summary>
                /// Medium weight entry. The cache is a plain static field, so construction can
                /// happen more than once under concurrent first access. Every value stored is
                /// equivalent, because each comes from the same literal.
                /// </summary>
                public static System.Uri NotoSans_Medium
                {
                    get
                    {
                        if (__uri_NotoSans_Medium == null)
                        {
                            __uri_NotoSans_Medium = new("resdb:///8c1dc004996029f804283dd398ca2a05d4d33ebcba5c0d25ea13fd2026572279.ttf");
                        }
                        return __uri_NotoSans_Medium;
                    }
                }

                /// <summary>
                /// Medium italic entry. The returned Uri has the scheme resdb and IsAbsoluteUri
                /// true, so it can be passed where an absolute URI is required.
                /// </summary>
                public static System.Uri NotoSans_MediumItalic
                {
                    get
                    {
                        if (__uri_NotoSans_MediumItalic == null)
                        {
                            __uri_NotoSans_MediumItalic = new("resdb:///79c5da7292be70321fc0e4fec579d1e53b6bf6475e1989254a821baa228e5c04.ttf");
                        }
                        return __uri_NotoSans_MediumItalic;
                    }
                }

                /// <summary>
                /// Regular upright entry. This getter fills only its own field, so reading it first
                /// does not create the Uris of the other entries.
                /// </summary>
                public static System.Uri NotoSans_Regular
                {
                    get
                    {
                        if (__uri_NotoSans_Regular == null)
                        {
                            __uri_NotoSans_Regular = new("resdb:///fe8c022f48d8dd29f17b744d16f9346f4357e16f7d4f7be58b000ae7c291b614.ttf");
                        }
                        return __uri_NotoSans_Regular;
                    }
                }

                /// <summary>
                /// SemiBold upright entry. The first get costs one string parse and one allocation.
                /// Later gets only read the field and compare it with null.
                /// </summary>
                public static System.Uri NotoSans_SemiBold
                {
                    get
                    {
                        if (__uri_NotoSans_SemiBold == null)
                        {
                            __uri_NotoSans_SemiBold = new("resdb:///e691fe27813ec6ed11d0a5be4c6c1f6739996ed682462eaa3244a6185217dd6c.ttf");
                        }
                        return __uri_NotoSans_SemiBold;
                    }
                }

                /// <summary>
                /// SemiBold italic entry. Once stored, the cached value stays in place even if a
                /// caller throws after receiving it, so the next caller gets the same object.
                /// </summary>
                public static System.Uri NotoSans_SemiBoldItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiBoldItalic == null)
                        {
                            __uri_NotoSans_SemiBoldItalic = new("resdb:///2278c2c315883b452a3ae4387f57638490c9d7645e334c961129af4e744a4150.ttf");
                        }
                        return __uri_NotoSans_SemiBoldItalic;
                    }
                }

                /// <summary>
                /// First of the SemiCondensed entries. Its name carries no weight or slant word,
                /// yet it still has its own field and its own literal.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensed
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensed == null)
                        {
                            __uri_NotoSans_SemiCondensed = new("resdb:///ef909f2a05f7b0699606b946d93c8e508b00a94f43c42f79fbb3463ca262eefe.ttf");
                        }
                        return __uri_NotoSans_SemiCondensed;
                    }
                }

                /// <summary>
                /// SemiCondensed Black. Each getter in this group tests, builds and returns
                /// independently, so the order in which callers read them has no effect on their
                /// values.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedBlack
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedBlack == null)
                        {
                            __uri_NotoSans_SemiCondensedBlack = new("resdb:///63bfd81cf795cf1ee0718264054dc68672511b1eefe9cc0c4f23b57d8c99a983.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedBlack;
                    }
                }

                /// <summary>
                /// SemiCondensed Black italic. After the first read, two reads on one thread return
                /// the same reference, so ReferenceEquals holds between them.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedBlackItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedBlackItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedBlackItalic = new("resdb:///4489240144b899384483560c999e4cd400bf98b0f74d54355f40aa24035dd721.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedBlackItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed Bold. A test that needs a fresh Uri cannot get one through this
                /// property after the first read, because the getter offers no way to clear the
                /// field.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedBold
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedBold == null)
                        {
                            __uri_NotoSans_SemiCondensedBold = new("resdb:///7dc72912bc7578dd1150792845fd8e6e8556f79d566b7b8a2a7f2348c6ac9d58.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedBold;
                    }
                }

                /// <summary>
                /// SemiCondensed Bold italic. The Uri is created on the calling thread at first
                /// access, so the parse cost lands on whichever thread asks first.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedBoldItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedBoldItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedBoldItalic = new("resdb:///2732078581c1f06a0c4f8270d271d31f59592b0a940ecc79d3e6d2535a052e95.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedBoldItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed ExtraBold. The static field keeps the Uri reachable even when no
                /// caller holds it. This trades a small fixed memory cost for skipping repeat
                /// parses.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedExtraBold
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedExtraBold == null)
                        {
                            __uri_NotoSans_SemiCondensedExtraBold = new("resdb:///12625760a23d5a1812cc3ac62ba0bf1450fbdf6d4b0d87be0c50271798d4bf25.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedExtraBold;
                    }
                }

                /// <summary>
                /// SemiCondensed ExtraBold italic. Uri is a reference type, so callers share the
                /// one object rather than receiving a copy on each read.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedExtraBoldItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedExtraBoldItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedExtraBoldItalic = new("resdb:///025a3b0d123165f027114fa98bb8793ec33cbd3e21c79f400f01fe037aa3643d.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedExtraBoldItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed ExtraLight. The .ttf extension is part of the path string only;
                /// this getter does not look at it or choose behaviour by it.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedExtraLight
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedExtraLight == null)
                        {
                            __uri_NotoSans_SemiCondensedExtraLight = new("resdb:///e09b7b8e4eb560b7aaca57e48b186b3248b6b36187083a94db4df015a5217d98.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedExtraLight;
                    }
                }

                /// <summary>
                /// SemiCondensed ExtraLight italic. It has the same structure as its upright
                /// neighbour but a separate field, so each can be created or skipped on its own.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedExtraLightItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedExtraLightItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedExtraLightItalic = new("resdb:///69926b3df6d9a0668e484908a90659a75d040b503ed6bcd77a995b010aebbc0d.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedExtraLightItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed italic with no weight word. It pairs with NotoSans_SemiCondensed
                /// the same way the other italic entries pair with their upright forms.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedItalic = new("resdb:///ddbafd0655a7cd0906bcf8d64b48e4400a91fa1330c6f4ff4017b873b77f4a29.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed Light. The property is static, so it is read through the type path
                /// and needs no per-instance state set up first.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedLight
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedLight == null)
                        {
                            __uri_NotoSans_SemiCondensedLight = new("resdb:///070e569ccb5db7d8766c8295af0dc202be601bb149482270fb37a48e9506431c.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedLight;
                    }
                }

                /// <summary>
                /// SemiCondensed Light italic. Once the field holds a Uri, the getter does only a
                /// read and a comparison, and neither can throw.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedLightItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedLightItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedLightItalic = new("resdb:///cd3aae4cab9dc9060090ebe109e04d2f8b695b1be06c5f8e8c4113d526ad3fee.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedLightItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed Medium. == on Uri also compares by value, because System.Uri
                /// overloads the operator. Use ReferenceEquals to see whether two reads gave the
                /// very same object.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedMedium
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedMedium == null)
                        {
                            __uri_NotoSans_SemiCondensedMedium = new("resdb:///196abfbfceb84f0b1c5edee2251e12246674ec0e055498062af44a9b622f723f.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedMedium;
                    }
                }

                /// <summary>
                /// SemiCondensed Medium italic. To add a variant beside it, write a new static Uri
                /// field and a getter of this shape, with the field and the literal unique to the
                /// entry.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedMediumItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedMediumItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedMediumItalic = new("resdb:///e0dea8cb51e023ec2f0d9d9377534786ca8fae703aa163516e70624808156c3e.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedMediumItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed SemiBold. Its value is fixed by the literal, so the path string is
                /// the only thing that tells this entry apart from the others in its group.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedSemiBold
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedSemiBold == null)
                        {
                            __uri_NotoSans_SemiCondensedSemiBold = new("resdb:///81f429eb8de7c3bb82b8a6906c373540d18771174f420a5fbb7e79860cf9ee5f.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedSemiBold;
                    }
                }

                /// <summary>
                /// SemiCondensed SemiBold italic. No argument, configuration or environment value
                /// feeds into the Uri, so the result is the same on every machine.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedSemiBoldItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedSemiBoldItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedSemiBoldItalic = new("resdb:///af2afbb20a3eafd41d5d1e4fb2281a7d47f36fddcaf0054af743569452440f95.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedSemiBoldItalic;
                    }
                }

                /// <summary>
                /// SemiCondensed Thin. System.Uri has no special handling for the resdb scheme, so
                /// it parses this literal with the generic rules for a scheme-bearing absolute URI.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedThin
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedThin == null)
                        {
                            __uri_NotoSans_SemiCondensedThin = new("resdb:///721491eeba253eb2b566a6f39c201201db82086c59a28377785b9db1290dc79b.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedThin;
                    }
                }

                /// <summary>
                /// SemiCondensed Thin italic, the last of the eighteen SemiCondensed entries.
                /// Creating it has no effect on the other seventeen.
                /// </summary>
                public static System.Uri NotoSans_SemiCondensedThinItalic
                {
                    get
                    {
                        if (__uri_NotoSans_SemiCondensedThinItalic == null)
                        {
                            __uri_NotoSans_SemiCondensedThinItalic = new("resdb:///f5a2b1be41a5b87d1f5a205af230374b78934b32c6e3b4912ff39372562c6623.ttf");
                        }
                        return __uri_NotoSans_SemiCondensedThinItalic;
                    }
                }

                /// <summary>
                /// Thin entry with no width word. It sits after the SemiCondensed group rather than
                /// with the other entries of its kind, which affects only its place in the source,
                /// not how it behaves.
                /// </summary>
                public static System.Uri NotoSans_Thin
                {
                    get
                    {
                        if (__uri_NotoSans_Thin == null)
                        {
                            __uri_NotoSans_Thin = new("resdb:///d425d516c28336928deee0f9c9c56c879c78a282150147fe2f6e872dbe8bfb28.ttf");
                        }
                        return __uri_NotoSans_Thin;
                    }
                }

                /// <summary>
                /// Thin italic entry. Its path is a different hex string from NotoSans_Thin's, so
                /// the upright and italic forms resolve to separate paths through these properties.
                /// </summary>
                public static System.Uri NotoSans_ThinItalic
                {
                    get
                    {
                        if (__uri_NotoSans_ThinItalic == null)
                        {
                            __uri_NotoSans_ThinItalic = new("resdb:///6abec7808199441b05e76170cf5b00c5ae0628611b494142836cca8b3b7fe2de.ttf");
                        }
                        return __uri_NotoSans_ThinItalic;
                    }
                }

                /// <summary>
                /// First of the CJKjp entries. Unlike the Noto Sans and Thai literals, its literal
                /// ends in .otf, so code that filters or loads by extension has to accept both .ttf
                /// and .otf from this class.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Black
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Black == null)
                        {
                            __uri_NotoSansCJKjp_Black = new("resdb:///30bd064f624484ddc4ed77e2baab834b762078b8c3140a406eb7c42436beb7c3.otf");
                        }
                        return __uri_NotoSansCJKjp_Black;
                    }
                }

                /// <summary>
                /// CJKjp Bold, also .otf. Caching works the same regardless of extension, because
                /// the getter never looks inside the string.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Bold
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Bold == null)
                        {
                            __uri_NotoSansCJKjp_Bold = new("resdb:///9ca911f033c616162bc2d2f1d61c6739df8bc7a9bd027df0ed57c96029b33a7a.otf");
                        }
                        return __uri_NotoSansCJKjp_Bold;
                    }
                }

                /// <summary>
                /// CJKjp DemiLight, the only entry here with that weight word. It still maps to a
                /// single .otf Uri cached on first read.
                /// </summary>
                public static System.Uri NotoSansCJKjp_DemiLight
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_DemiLight == null)
                        {
                            __uri_NotoSansCJKjp_DemiLight = new("resdb:///8c7692687ac032cd98cfbcd14392d87d301a766ebd1317550542f7826775ee46.otf");
                        }
                        return __uri_NotoSansCJKjp_DemiLight;
                    }
                }

                /// <summary>
                /// CJKjp Light. Its field is separate from NotoSans_Light's even though the weight
                /// word matches, so the two properties return unrelated Uris.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Light
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Light == null)
                        {
                            __uri_NotoSansCJKjp_Light = new("resdb:///8a27ee3bccde01b4d084ff2c51f34e37f7f420fda52a2c035fa4a2f4cfb3fbac.otf");
                        }
                        return __uri_NotoSansCJKjp_Light;
                    }
                }

                /// <summary>
                /// CJKjp Medium, .otf. It is built on first get and then served from its static
                /// field. When reads are not concurrent, loading all seven CJKjp entries costs one
                /// parse each.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Medium
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Medium == null)
                        {
                            __uri_NotoSansCJKjp_Medium = new("resdb:///bcda0bcc22bab28ea4fedae800bfbf9ec76d71cc3b9f851779a35b7e438a839d.otf");
                        }
                        return __uri_NotoSansCJKjp_Medium;
                    }
                }

                /// <summary>
                /// CJKjp Regular. The property name separates family and weight with an underscore,
                /// but the literal's path does not contain that name at all.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Regular
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Regular == null)
                        {
                            __uri_NotoSansCJKjp_Regular = new("resdb:///f18253affd968c8ea592d8df6d84b1d4c5d3a46d267e53a1f6749e6c4f76a23d.otf");
                        }
                        return __uri_NotoSansCJKjp_Regular;
                    }
                }

                /// <summary>
                /// CJKjp Thin, the last of the .otf entries. The entries that follow go back to
                /// .ttf literals.
                /// </summary>
                public static System.Uri NotoSansCJKjp_Thin
                {
                    get
                    {
                        if (__uri_NotoSansCJKjp_Thin == null)
                        {
                            __uri_NotoSansCJKjp_Thin = new("resdb:///d6d322494b97484247fb7d9deaaeb8593bac81eedfdc627968414b2dc6295a94.otf");
                        }
                        return __uri_NotoSansCJKjp_Thin;
                    }
                }

                /// <summary>
                /// The only entry with VariableFont_wdth_wght in its name. It is a single Uri
                /// cached like the others, and no other Hebrew entry appears here.
                /// </summary>
                public static System.Uri NotoSansHebrew_VariableFont_wdth_wght
                {
                    get
                    {
                        if (__uri_NotoSansHebrew_VariableFont_wdth_wght == null)
                        {
                            __uri_NotoSansHebrew_VariableFont_wdth_wght = new("resdb:///838341dcb5c33b3160dc6077637049fd9c49564323215e1e2754d6754bb1a463.ttf");
                        }
                        return __uri_NotoSansHebrew_VariableFont_wdth_wght;
                    }
                }

                /// <summary>
                /// First of the Thai entries with no width word. They use the same lazy static
                /// caching and .ttf literals as the Noto Sans ones.
                /// </summary>
                public static System.Uri NotoSansThai_Black
                {
                    get
                    {
                        if (__uri_NotoSansThai_Black == null)
                        {
                            __uri_NotoSansThai_Black = new("resdb:///f54ba7c503cf182ab0e94fd1946cd26dba8aca22ee1b8703d7b54ca118e405f1.ttf");
                        }
                        return __uri_NotoSansThai_Black;
                    }
                }

                /// <summary>
                /// Thai Bold. The first caller on any thread triggers the parse, and no thread
                /// waits for another, because there is no lock.
                /// </summary>
                public static System.Uri NotoSansThai_Bold
                {
                    get
                    {
                        if (__uri_NotoSansThai_Bold == null)
                        {
                            __uri_NotoSansThai_Bold = new("resdb:///5dca36e197886f0a8d4dfb2464e5733d5754f0d9fbf274041555c8f32b2d8706.ttf");
                        }
                        return __uri_NotoSansThai_Bold;
                    }
                }

                /// <summary>
                /// Thai ExtraBold. Each get after the first is a field read, a null comparison and
                /// a return, with no allocation.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraBold
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraBold == null)
                        {
                            __uri_NotoSansThai_ExtraBold = new("resdb:///5851f3b33f261fe77d453eba35ee0d59d7c15c1943b5bf0234b66aeab82f2a8d.ttf");
                        }
                        return __uri_NotoSansThai_ExtraBold;
                    }
                }

                /// <summary>
                /// Thai ExtraLight. The property has no setter, so pointing it at a different
                /// resource means changing the literal here and rebuilding.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraLight
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraLight == null)
                        {
                            __uri_NotoSansThai_ExtraLight = new("resdb:///d1a2848d03f5702ea62fb1321cb7912fa6c062d65c9ef68833dc0d600bf426bd.ttf");
                        }
                        return __uri_NotoSansThai_ExtraLight;
                    }
                }

                /// <summary>
                /// Thai Light. The getter depends on no other field or property being set up first,
                /// so it can be read at any point during program startup.
                /// </summary>
                public static System.Uri NotoSansThai_Light
                {
                    get
                    {
                        if (__uri_NotoSansThai_Light == null)
                        {
                            __uri_NotoSansThai_Light = new("resdb:///0719f87c39d864ef988c97ec9fc1f9443ee8e8e0984ef6caac50d633f3e433e3.ttf");
                        }
                        return __uri_NotoSansThai_Light;
                    }
                }

                /// <summary>
                /// Thai Medium. A Uri built during a concurrent first read may be dropped when
                /// another thread's store replaces it; that instance is then simply collected.
                /// </summary>
                public static System.Uri NotoSansThai_Medium
                {
                    get
                    {
                        if (__uri_NotoSansThai_Medium == null)
                        {
                            __uri_NotoSansThai_Medium = new("resdb:///965e611936ba15485a15fbca2d3438840211bee4b9d17d12c9ecf8ea7c99b92b.ttf");
                        }
                        return __uri_NotoSansThai_Medium;
                    }
                }

                /// <summary>
                /// Thai Regular with no width word. It is distinct from
                /// NotoSansThai_Condensed_Regular and NotoSansThai_ExtraCondensed_Regular, which
                /// have their own fields and literals.
                /// </summary>
                public static System.Uri NotoSansThai_Regular
                {
                    get
                    {
                        if (__uri_NotoSansThai_Regular == null)
                        {
                            __uri_NotoSansThai_Regular = new("resdb:///9aee503e8c9126e238639973a7eb7830ae02b4aed2a8f453b0f86300c2b5a9af.ttf");
                        }
                        return __uri_NotoSansThai_Regular;
                    }
                }

                /// <summary>
                /// Thai SemiBold. These Thai names put one underscore before the weight, while the
                /// width groups below add a Condensed or ExtraCondensed segment between
                /// underscores.
                /// </summary>
                public static System.Uri NotoSansThai_SemiBold
                {
                    get
                    {
                        if (__uri_NotoSansThai_SemiBold == null)
                        {
                            __uri_NotoSansThai_SemiBold = new("resdb:///27585538235cd1bfa057737ad2f5444bd89bb872999a37185e19d7fcc5a9e487.ttf");
                        }
                        return __uri_NotoSansThai_SemiBold;
                    }
                }

                /// <summary>
                /// Thai Thin, the last of the nine Thai entries without a width word. It behaves
                /// like its siblings.
                /// </summary>
                public static System.Uri NotoSansThai_Thin
                {
                    get
                    {
                        if (__uri_NotoSansThai_Thin == null)
                        {
                            __uri_NotoSansThai_Thin = new("resdb:///bd0e1299bf31bb58caf7e763b75524df50137188079222a57a78106c760b5b1a.ttf");
                        }
                        return __uri_NotoSansThai_Thin;
                    }
                }

                /// <summary>
                /// First of the nine Thai Condensed entries. Names and fields gain a _Condensed_
                /// segment, and the caching is unchanged.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Black
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Black == null)
                        {
                            __uri_NotoSansThai_Condensed_Black = new("resdb:///1176b6740b557306949d57b93e8312064b7d547cb3bff8ee502f101d01a9e625.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Black;
                    }
                }

                /// <summary>
                /// Thai Condensed Bold. A first read that fails leaves this field null, so the next
                /// get attempts the same parse again.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Bold
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Bold == null)
                        {
                            __uri_NotoSansThai_Condensed_Bold = new("resdb:///bd8b8dac9310c9363a990768768f1ac3da430c7290a8d4103c5c5540adc09c61.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Bold;
                    }
                }

                /// <summary>
                /// Thai Condensed ExtraBold. Its result does not depend on any other Thai entry
                /// having been read first.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_ExtraBold
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_ExtraBold == null)
                        {
                            __uri_NotoSansThai_Condensed_ExtraBold = new("resdb:///e3cb56b312b08a5b79ccb509500de2f927158358e48950b1f7b4c84b70ca9f3a.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_ExtraBold;
                    }
                }

                /// <summary>
                /// Thai Condensed ExtraLight. Racing instances are equal by value, so the caching
                /// race never changes what a caller sees through Equals or ==.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_ExtraLight
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_ExtraLight == null)
                        {
                            __uri_NotoSansThai_Condensed_ExtraLight = new("resdb:///f0912f30244b857963579b18f368397473298dccfceecd72265c8244439f371f.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_ExtraLight;
                    }
                }

                /// <summary>
                /// Thai Condensed Light. The getter returns the field rather than a new Uri, so
                /// repeated reads in a loop add no allocation after the first.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Light
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Light == null)
                        {
                            __uri_NotoSansThai_Condensed_Light = new("resdb:///ab09708be6c36d8ff9f7c60d3001ce4619304aed8c80b645f996a2d1a81c58c1.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Light;
                    }
                }

                /// <summary>
                /// Thai Condensed Medium, using the same create-once-then-reuse getter. The literal
                /// is the only per-entry data, so two entries pointing at one resource would need
                /// identical literals.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Medium
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Medium == null)
                        {
                            __uri_NotoSansThai_Condensed_Medium = new("resdb:///b05f4459c621dbd2f69f0ea7ec9373dab2a7fbbe22f1da2d8f440cfe59b49da2.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Medium;
                    }
                }

                /// <summary>
                /// Thai Condensed Regular. Reading it alongside the Thai Regular entry creates two
                /// separate Uri objects with different paths.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Regular
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Regular == null)
                        {
                            __uri_NotoSansThai_Condensed_Regular = new("resdb:///c1d9a7ea397584ae1a225ad094ad1030d1de98324fbb1755faa18541cad816aa.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Regular;
                    }
                }

                /// <summary>
                /// Thai Condensed SemiBold. The literal is parsed inside the getter, so a parse
                /// error would surface as an exception from this property at first read, not when
                /// the type is loaded.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_SemiBold
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_SemiBold == null)
                        {
                            __uri_NotoSansThai_Condensed_SemiBold = new("resdb:///21afffc2d9d6545ffefb9bae45dffe522635a477b19f3f9d0ebe86ec8971b047.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_SemiBold;
                    }
                }

                /// <summary>
                /// Thai Condensed Thin, the last of the Condensed group. The ExtraCondensed group
                /// that follows uses a separate field for each of its weights.
                /// </summary>
                public static System.Uri NotoSansThai_Condensed_Thin
                {
                    get
                    {
                        if (__uri_NotoSansThai_Condensed_Thin == null)
                        {
                            __uri_NotoSansThai_Condensed_Thin = new("resdb:///d27652162df389d015006c56823b3d2f1b6bb99bcfddb369da4c1be00d6b2213.ttf");
                        }
                        return __uri_NotoSansThai_Condensed_Thin;
                    }
                }

                /// <summary>
                /// First of the Thai ExtraCondensed entries. This group has seven entries, running
                /// from Black to Regular in the order shown.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_Black
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_Black == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_Black = new("resdb:///dc67d08245a48321353294079df3a086b061bed269d30c9f636b03c85c6fbc89.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_Black;
                    }
                }

                /// <summary>
                /// Thai ExtraCondensed Bold. The same weight word in another width maps to an
                /// unrelated literal, so callers must pick the property for the width they want.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_Bold
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_Bold == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_Bold = new("resdb:///54393d3636b90d8f5971f072acce415e94b9e9c9b774ceddd25aae6ac8b69172.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_Bold;
                    }
                }

                /// <summary>
                /// Thai ExtraCondensed ExtraBold. It is created on first get and returned from the
                /// field on every get that finds it set, so its parse cost is paid once per process
                /// in the usual case.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_ExtraBold
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_ExtraBold == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_ExtraBold = new("resdb:///b0b9b05db5bc3a52a270aff6531b3d78ffb023558b29b69485343b9c5d974082.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_ExtraBold;
                    }
                }

                /// <summary>
                /// Thai ExtraCondensed ExtraLight. Its getter touches one field only, so reads of
                /// different entries never contend with each other.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_ExtraLight
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_ExtraLight == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_ExtraLight = new("resdb:///a7ea47db041a034af1237b3f22baa66122c394248c58e58103d9ef17ca106162.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_ExtraLight;
                    }
                }

                /// <summary>
                /// Thai ExtraCondensed Light. A reference a caller got from an earlier read stays
                /// valid, because the static field keeps the object alive and nothing mutates it.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_Light
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_Light == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_Light = new("resdb:///37c3903f451c27db90635af4902be53887ff6027c1217a73f53694e6c890af46.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_Light;
                    }
                }

                public static System.Uri NotoSansThai_ExtraCondensed_Medium
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_Medium == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_Medium = new("resdb:///8032f0cd5258cf1ce313cd0b05bd5b032c05f17be790db9ed525c0da3fd6eab2.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_Medium;
                    }
                }

                /// <summary>
                /// Thai ExtraCondensed Regular, the last entry of the Noto_Sans class. It follows
                /// the same lazy pattern, so a new entry after it needs only another field and a
                /// getter of the same shape.
                /// </summary>
                public static System.Uri NotoSansThai_ExtraCondensed_Regular
                {
                    get
                    {
                        if (__uri_NotoSansThai_ExtraCondensed_Regular == null)
                        {
                            __uri_NotoSansThai_ExtraCondensed_Regular = new("resdb:///94296e7bc4fba618ed87141f02e6d43bee4bae6823f1bb61c3202735a408fc1a.ttf");
                        }
                        return __uri_NotoSansThai_ExtraCondensed_Regular;
                    }
                }
            }
        }
    }
}
