using JetBrains.Annotations;
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

#pragma warning disable CS1591
#pragma warning disable CS8981
#pragma warning disable CS8632

public static partial class OfficialAssets
{
    public static partial class Graphics
    {
        public static partial class Fonts
        {
            public static partial class Noto_Mono
            {
                public static partial class @static
                {
                    public static partial class NotoSansMono_SemiCondensed
                    {
                        /// <summary>resdb:///ea15b8de98ed931934426f1b050711c347f4f48c8976b4807d1df022b9b36a48.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_Bold
                        {
                            get {
                                // The null test alone decides whether to build. A static reference
                                // field with no initializer starts as null, so the first read
                                // takes this branch and later reads skip it.
                                if (__uri_NotoSansMono_SemiCondensed_Bold == null) {
                                    // The verbatim literal is a constant, so every construction
                                    // here yields an equal Uri. If the constructor threw a
                                    // UriFormatException, the assignment would not happen, the
                                    // field would stay null and the next read would try again.
                                    __uri_NotoSansMono_SemiCondensed_Bold = new System.Uri(@"resdb:///ea15b8de98ed931934426f1b050711c347f4f48c8976b4807d1df022b9b36a48.ttf");
                                }

                                // Returns the field rather than a local. Reads that took the
                                // branch and reads that skipped it therefore hand back a value
                                // from the same place.
                                return __uri_NotoSansMono_SemiCondensed_Bold;
                            }
                        }

                        /// <summary>resdb:///9c0f9788d93d12f2981f8af443657c0e727f23b371d669f05119306ac0bb2fa3.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_ExtraBold
                        {
                            // Uses the same lazy pattern with its own backing field. The summary
                            // above repeats the literal passed to the constructor, so a change to
                            // the asset location has to be made in both places for the tooltip to
                            // stay accurate.
                            get {
                                // Trace: the first read finds null, builds the Uri and stores it;
                                // the second read finds a non-null reference and skips the
                                // constructor. In the usual case the string is parsed once per
                                // field.
                                if (__uri_NotoSansMono_SemiCondensed_ExtraBold == null) {
                                    __uri_NotoSansMono_SemiCondensed_ExtraBold = new System.Uri(@"resdb:///9c0f9788d93d12f2981f8af443657c0e727f23b371d669f05119306ac0bb2fa3.ttf");
                                }

                                // System.Uri is immutable, so every caller can share the one
                                // cached instance without being able to alter what the others see.
                                return __uri_NotoSansMono_SemiCondensed_ExtraBold;
                            }
                        }

                        /// <summary>resdb:///6614f37c7f7d46ba87eb74fb1de15d8e6160cc4cdc7bab65afc7d4479fd1f5df.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_ExtraLight
                        {
                            // UsedImplicitly on this property is the JetBrains annotation that
                            // marks a member as used even when no code references it directly,
                            // which keeps inspections from reporting it as dead.
                            get {
                                // The check compares against null with ==, which for two Uri
                                // operands goes through Uri's equality operator; a null field
                                // still compares equal to null, so the branch is taken only before
                                // the first successful assignment.
                                if (__uri_NotoSansMono_SemiCondensed_ExtraLight == null) {
                                    // The resulting Uri has Scheme "resdb", and the part after the
                                    // three slashes is the file name ending in .ttf that the
                                    // summary shows.
                                    __uri_NotoSansMono_SemiCondensed_ExtraLight = new System.Uri(@"resdb:///6614f37c7f7d46ba87eb74fb1de15d8e6160cc4cdc7bab65afc7d4479fd1f5df.ttf");
                                }

                                // Nothing resets the field after it is set, so the instance stays
                                // cached for the life of the application domain.
                                return __uri_NotoSansMono_SemiCondensed_ExtraLight;
                            }
                        }

                        /// <summary>resdb:///ecd0b57ca1f175c4a54fc006eb02349866e8b550a15b543594d9d25c29ca4798.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_Light
                        {
                            // Each getter in this class touches only its own field. Reading Light
                            // never builds the Bold or Medium Uri, and reading them in a different
                            // order gives the same results.
                            get {
                                // If two threads make the first read at the same moment, both can
                                // see null and each build an equal Uri. The last assignment is the
                                // one kept, and both callers still get a Uri with the same value.
                                if (__uri_NotoSansMono_SemiCondensed_Light == null) {
                                    // Built from a literal rather than from concatenation, so the
                                    // full asset string appears once in code and can be searched
                                    // for directly.
                                    __uri_NotoSansMono_SemiCondensed_Light = new System.Uri(@"resdb:///ecd0b57ca1f175c4a54fc006eb02349866e8b550a15b543594d9d25c29ca4798.ttf");
                                }

                                // Callers get a non-null Uri, because the branch above either
                                // assigns the field or throws before reaching this return.
                                return __uri_NotoSansMono_SemiCondensed_Light;
                            }
                        }

                        /// <summary>resdb:///ae4735a58cf4ea57928248b2152db9d888ca89dd78303ab92f8be419b318c767.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_Medium
                        {
                            // Same cached-getter shape. The property has no setter, so the stored
                            // Uri cannot be replaced from outside this class.
                            get {
                                if (__uri_NotoSansMono_SemiCondensed_Medium == null) {
                                    // Construction is deferred to here rather than done in a
                                    // static initializer, so a type load of this nested class does
                                    // not parse any of its strings.
                                    __uri_NotoSansMono_SemiCondensed_Medium = new System.Uri(@"resdb:///ae4735a58cf4ea57928248b2152db9d888ca89dd78303ab92f8be419b318c767.ttf");
                                }

                                // Returning the cached reference means reference comparisons
                                // (ReferenceEquals) between two reads usually succeed, though
                                // value equality through Uri.Equals is what callers should rely
                                // on.
                                return __uri_NotoSansMono_SemiCondensed_Medium;
                            }
                        }

                        /// <summary>resdb:///1e53aad1fa57093b1f8d99b4a644e31364f8305f566c46fbfe1737c3290eaa35.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_Regular
                        {
                            // The Regular weight follows the same pattern as its siblings. Nothing
                            // marks it as a default for the family, and other code picks which
                            // property to read.
                            get {
                                // The backing field name is "__uri_" plus the property name, here
                                // __uri_NotoSansMono_SemiCondensed_Regular; a renamed property
                                // needs its field renamed to match.
                                if (__uri_NotoSansMono_SemiCondensed_Regular == null) {
                                    // The leading @ makes the literal verbatim, so backslashes
                                    // would be kept as written; none appear, and the string reads
                                    // the same either way.
                                    __uri_NotoSansMono_SemiCondensed_Regular = new System.Uri(@"resdb:///1e53aad1fa57093b1f8d99b4a644e31364f8305f566c46fbfe1737c3290eaa35.ttf");
                                }

                                return __uri_NotoSansMono_SemiCondensed_Regular;
                            }
                        }

                        /// <summary>resdb:///4208f60b103fb308c3f1b85a155bde75a7a13b9a083017d9aecbc778b1803975.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_SemiBold
                        {
                            // This is the only getter for the SemiBold Uri of this family in this
                            // class. Each weight has its own property and field pair, with no
                            // shared lookup table.
                            get {
                                // A true result here means this is the first completed read, or an
                                // earlier construction threw.
                                if (__uri_NotoSansMono_SemiCondensed_SemiBold == null) {
                                    __uri_NotoSansMono_SemiCondensed_SemiBold = new System.Uri(@"resdb:///4208f60b103fb308c3f1b85a155bde75a7a13b9a083017d9aecbc778b1803975.ttf");
                                }

                                // The same Uri is returned on every later call, so caching it
                                // again in the caller adds nothing.
                                return __uri_NotoSansMono_SemiCondensed_SemiBold;
                            }
                        }

                        /// <summary>resdb:///f9cc83d80407f80841da3659b3eadea3ae33cbb31c52a3006e6f7d8941b43661.ttf</summary>
                        [JetBrains.Annotations.UsedImplicitly]
                        public static global::System.Uri NotoSansMono_SemiCondensed_Thin
                        {
                            // Thin is the last weight listed under this class. It uses the same
                            // lazy pattern, and its field is not among the __uri_ declarations at
                            // the end of Noto_Sans.
                            get {
                                if (__uri_NotoSansMono_SemiCondensed_Thin == null) {
                                    // Example: the first read of NotoSansMono_SemiCondensed_Thin
                                    // builds a Uri from the literal below and stores it; a second
                                    // read returns that object without parsing.
                                    __uri_NotoSansMono_SemiCondensed_Thin = new System.Uri(@"resdb:///f9cc83d80407f80841da3659b3eadea3ae33cbb31c52a3006e6f7d8941b43661.ttf");
                                }

                                return __uri_NotoSansMono_SemiCondensed_Thin;
                            }
                        }
                    }
                }
            }

            public static partial class Noto_Sans
            {
                /// <summary>resdb:///18ee64cb5a5a842f036857f771e3a35ba9708a6d13b047d573ead088682083b9.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_Black
                {
                    // Noto_Sans properties sit directly under Fonts.Noto_Sans with no further
                    // nesting, so this one is reached as
                    // OfficialAssets.Graphics.Fonts.Noto_Sans.NotoSans_Black.
                    get {
                        // Reads the private static __uri_NotoSans_Black declared further down in
                        // this class; its default of null is what makes the first read build the
                        // Uri.
                        if (__uri_NotoSans_Black == null) {
                            // The assignment happens only after the constructor returns, so the
                            // field is never left holding a partly built value.
                            __uri_NotoSans_Black = new System.Uri(@"resdb:///18ee64cb5a5a842f036857f771e3a35ba9708a6d13b047d573ead088682083b9.ttf");
                        }

                        // Hands back the field just tested or assigned. There is no second lookup
                        // and no copy.
                        return __uri_NotoSans_Black;
                    }
                }

                /// <summary>resdb:///762c352a46db1bee0638978332d2256001171cfd3983e43b4cde7d5ce4112366.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_BlackItalic
                {
                    // Italic variants get their own property and field rather than a parameter, so
                    // BlackItalic and Black are cached separately and neither read builds the
                    // other.
                    get {
                        // The branch is taken once per field in the usual case; after that the
                        // cost of a read is one null comparison and one field load.
                        if (__uri_NotoSans_BlackItalic == null) {
                            __uri_NotoSans_BlackItalic = new System.Uri(@"resdb:///762c352a46db1bee0638978332d2256001171cfd3983e43b4cde7d5ce4112366.ttf");
                        }

                        return __uri_NotoSans_BlackItalic;
                    }
                }

                /// <summary>resdb:///13a813c49624ae3ba3c5c6e72c5ebffc4b9e1e6ea32f421c04069b037c6ad431.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_Bold
                {
                    // Same pattern as NotoSans_Black. The two properties differ only in their
                    // literal and their backing field.
                    get {
                        if (__uri_NotoSans_Bold == null) {
                            // The Uri is absolute, since the string carries a scheme. Callers can
                            // pass it where an absolute Uri is expected without combining it with
                            // a base.
                            __uri_NotoSans_Bold = new System.Uri(@"resdb:///13a813c49624ae3ba3c5c6e72c5ebffc4b9e1e6ea32f421c04069b037c6ad431.ttf");
                        }

                        // A non-null Uri is returned, since the only path past the if either
                        // assigned the field or found it already set.
                        return __uri_NotoSans_Bold;
                    }
                }

                /// <summary>resdb:///7e34616e092593c340449baf9a259075a054c6419511ccf21ff0d83a1c9dd0d0.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_BoldItalic
                {
                    // BoldItalic follows the same per-property cache. Its field,
                    // __uri_NotoSans_BoldItalic, is declared among the others at the end of the
                    // class.
                    get {
                        if (__uri_NotoSans_BoldItalic == null) {
                            // If this literal were edited to an invalid form, the exception would
                            // surface on every read of this property, because the field would
                            // never be assigned.
                            __uri_NotoSans_BoldItalic = new System.Uri(@"resdb:///7e34616e092593c340449baf9a259075a054c6419511ccf21ff0d83a1c9dd0d0.ttf");
                        }

                        return __uri_NotoSans_BoldItalic;
                    }
                }

                /// <summary>resdb:///4efc2789b9fcaa87b6b55f19c25ac9a2919e4f9ca31d6b5b97bea7977d729d4f.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_Condensed
                {
                    // NotoSans_Condensed uses the field __uri_NotoSans_Condensed. The similarly
                    // named fields with an extra underscore, such as
                    // __uri_NotoSans_Condensed_Bold, are separate fields that this getter never
                    // touches.
                    get {
                        // The field starts null, so the first read of this property parses its
                        // string; other Condensed properties do not share this field.
                        if (__uri_NotoSans_Condensed == null) {
                            __uri_NotoSans_Condensed = new System.Uri(@"resdb:///4efc2789b9fcaa87b6b55f19c25ac9a2919e4f9ca31d6b5b97bea7977d729d4f.ttf");
                        }

                        // The cached value is the one returned by every read that finds the field
                        // set.
                        return __uri_NotoSans_Condensed;
                    }
                }

                /// <summary>resdb:///99d1327cf0f50c52849c21f661e2b2fb1876970b76e50678c104d13795c73b1e.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedBlack
                {
                    // This is CondensedBlack without an underscore. It reads
                    // __uri_NotoSans_CondensedBlack, not __uri_NotoSans_Condensed_Black, and the
                    // two names must not be swapped when editing.
                    get {
                        if (__uri_NotoSans_CondensedBlack == null) {
                            // Constructed once here; the summary above this property shows the
                            // same literal for quick lookup.
                            __uri_NotoSans_CondensedBlack = new System.Uri(@"resdb:///99d1327cf0f50c52849c21f661e2b2fb1876970b76e50678c104d13795c73b1e.ttf");
                        }

                        return __uri_NotoSans_CondensedBlack;
                    }
                }

                /// <summary>resdb:///63c569b4d1691017f8f21be364670763ae4036ee0fa2287c0db296de5e2065f9.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedBlackItalic
                {
                    // Combines width, weight and italic in one name. Each such combination is a
                    // separate property with its own cached field, with no composition from parts.
                    get {
                        if (__uri_NotoSans_CondensedBlackItalic == null) {
                            // Trace: read once, the field goes from null to a Uri built from this
                            // literal; read again, the branch is skipped and the same Uri is
                            // returned.
                            __uri_NotoSans_CondensedBlackItalic = new System.Uri(@"resdb:///63c569b4d1691017f8f21be364670763ae4036ee0fa2287c0db296de5e2065f9.ttf");
                        }

                        return __uri_NotoSans_CondensedBlackItalic;
                    }
                }

                /// <summary>resdb:///976444b6a2ef8f06b089d5d68ac5035672bec65aa536fc80a14f71093de67068.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedBold
                {
                    // CondensedBold is cached in __uri_NotoSans_CondensedBold, which is set only
                    // by this getter in the code here.
                    get {
                        if (__uri_NotoSans_CondensedBold == null) {
                            // Because the literal never changes at run time, a repeat construction
                            // after a lost race produces a Uri equal to the first.
                            __uri_NotoSans_CondensedBold = new System.Uri(@"resdb:///976444b6a2ef8f06b089d5d68ac5035672bec65aa536fc80a14f71093de67068.ttf");
                        }

                        return __uri_NotoSans_CondensedBold;
                    }
                }

                /// <summary>resdb:///bc04e61992e36b55c95314efbbf7a4e7c2cbff12616c0dd20db6191f1f1cbc8a.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedBoldItalic
                {
                    // Same shape. Reading this property does not build the non-italic
                    // CondensedBold Uri.
                    get {
                        if (__uri_NotoSans_CondensedBoldItalic == null) {
                            // A UriFormatException from this constructor would propagate to the
                            // caller and leave the field null for a retry on the next read.
                            __uri_NotoSans_CondensedBoldItalic = new System.Uri(@"resdb:///bc04e61992e36b55c95314efbbf7a4e7c2cbff12616c0dd20db6191f1f1cbc8a.ttf");
                        }

                        return __uri_NotoSans_CondensedBoldItalic;
                    }
                }

                /// <summary>resdb:///2051251f37de03298b71f27dfd4c75e26f64b124a972251e80fd7e874a718fa5.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedExtraBold
                {
                    // CondensedExtraBold is backed by __uri_NotoSans_CondensedExtraBold, declared
                    // with the others at the end of Noto_Sans.
                    get {
                        if (__uri_NotoSans_CondensedExtraBold == null) {
                            // The resulting Uri's scheme is resdb, and its path is the .ttf name
                            // shown in the summary.
                            __uri_NotoSans_CondensedExtraBold = new System.Uri(@"resdb:///2051251f37de03298b71f27dfd4c75e26f64b124a972251e80fd7e874a718fa5.ttf");
                        }

                        return __uri_NotoSans_CondensedExtraBold;
                    }
                }

                /// <summary>resdb:///9bcbcda579c7acdb867bbb458f6c4008053f6aa5fb8be22875b0b35e8cc5677a.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedExtraBoldItalic
                {
                    // Same lazy cache for the extra-bold italic condensed variant; nothing here
                    // orders its first read relative to other properties.
                    get {
                        if (__uri_NotoSans_CondensedExtraBoldItalic == null) {
                            // The assignment stores the reference for all later readers in the
                            // application domain, because the field is static.
                            __uri_NotoSans_CondensedExtraBoldItalic = new System.Uri(@"resdb:///9bcbcda579c7acdb867bbb458f6c4008053f6aa5fb8be22875b0b35e8cc5677a.ttf");
                        }

                        return __uri_NotoSans_CondensedExtraBoldItalic;
                    }
                }

                /// <summary>resdb:///61b0429ffa2cc649dd7d0f7539016d14836c844c09d2ec9f0ae6082f34f6c1bd.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedExtraLight
                {
                    // CondensedExtraLight holds its own field; no fallback to another weight
                    // exists if construction fails.
                    get {
                        if (__uri_NotoSans_CondensedExtraLight == null) {
                            // Built once on the first read that finds null; the literal's form
                            // decides success or failure on every attempt alike.
                            __uri_NotoSans_CondensedExtraLight = new System.Uri(@"resdb:///61b0429ffa2cc649dd7d0f7539016d14836c844c09d2ec9f0ae6082f34f6c1bd.ttf");
                        }

                        return __uri_NotoSans_CondensedExtraLight;
                    }
                }

                /// <summary>resdb:///3b572416d2a2dd2447a96bd78041b932f04a4622b5bf01234dadbb603995c471.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedExtraLightItalic
                {
                    // Same pattern for the extra-light italic condensed variant, backed by
                    // __uri_NotoSans_CondensedExtraLightItalic.
                    get {
                        if (__uri_NotoSans_CondensedExtraLightItalic == null) {
                            __uri_NotoSans_CondensedExtraLightItalic = new System.Uri(@"resdb:///3b572416d2a2dd2447a96bd78041b932f04a4622b5bf01234dadbb603995c471.ttf");
                        }

                        // Returns the field after the branch, which is set at this point unless
                        // the constructor threw.
                        return __uri_NotoSans_CondensedExtraLightItalic;
                    }
                }

                /// <summary>resdb:///9f60b2322fbe9172efad3b6514d73f5db8e6f75c8f22b34e24d7a1168114a337.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedItalic
                {
                    // CondensedItalic has no weight in its name; it is still a distinct property
                    // with its own field and literal.
                    get {
                        if (__uri_NotoSans_CondensedItalic == null) {
                            // The stored Uri is immutable, so sharing it between callers needs no
                            // copying.
                            __uri_NotoSans_CondensedItalic = new System.Uri(@"resdb:///9f60b2322fbe9172efad3b6514d73f5db8e6f75c8f22b34e24d7a1168114a337.ttf");
                        }

                        return __uri_NotoSans_CondensedItalic;
                    }
                }

                /// <summary>resdb:///a784768c07dc6fa94d5fbec94f99bd2bae7d288cd75bca5fc40b675a8e56d2b8.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedLight
                {
                    // CondensedLight follows the same single-field cache; only this getter writes
                    // __uri_NotoSans_CondensedLight in the code shown.
                    get {
                        if (__uri_NotoSans_CondensedLight == null) {
                            // The literal is used exactly as written, with no trimming or case
                            // change before parsing.
                            __uri_NotoSans_CondensedLight = new System.Uri(@"resdb:///a784768c07dc6fa94d5fbec94f99bd2bae7d288cd75bca5fc40b675a8e56d2b8.ttf");
                        }

                        return __uri_NotoSans_CondensedLight;
                    }
                }

                /// <summary>resdb:///c44f39bd7aa52a0fa5962347584d06ee9e5dd5c5a8534b2caaee740b34c67241.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedLightItalic
                {
                    // Same pattern for the light italic condensed variant. Its first read pays for
                    // parsing and later reads do not.
                    get {
                        if (__uri_NotoSans_CondensedLightItalic == null) {
                            __uri_NotoSans_CondensedLightItalic = new System.Uri(@"resdb:///c44f39bd7aa52a0fa5962347584d06ee9e5dd5c5a8534b2caaee740b34c67241.ttf");
                        }

                        // Returns the cached reference, so callers comparing two reads with Equals
                        // see equal values.
                        return __uri_NotoSans_CondensedLightItalic;
                    }
                }

                /// <summary>resdb:///b439dea60f3d8a4ffeb9360f13d503cac6e3f94287fb73a48b33a6ccac4e414f.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedMedium
                {
                    // CondensedMedium is backed by __uri_NotoSans_CondensedMedium; renaming the
                    // property alone would leave the getter pointing at the old field name.
                    get {
                        if (__uri_NotoSans_CondensedMedium == null) {
                            // A first read here is independent of any read of the non-condensed or
                            // italic Medium properties.
                            __uri_NotoSans_CondensedMedium = new System.Uri(@"resdb:///b439dea60f3d8a4ffeb9360f13d503cac6e3f94287fb73a48b33a6ccac4e414f.ttf");
                        }

                        return __uri_NotoSans_CondensedMedium;
                    }
                }

                /// <summary>resdb:///b64d803a0d505606b2931c1029a9601626c5917d5bbbdfa28b8e4d5c5719cdcb.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedMediumItalic
                {
                    // Same cached-getter pattern for the medium italic condensed variant.
                    get {
                        if (__uri_NotoSans_CondensedMediumItalic == null) {
                            // If concurrent first reads both build a Uri, the later assignment
                            // replaces the earlier one with an equal value.
                            __uri_NotoSans_CondensedMediumItalic = new System.Uri(@"resdb:///b64d803a0d505606b2931c1029a9601626c5917d5bbbdfa28b8e4d5c5719cdcb.ttf");
                        }

                        return __uri_NotoSans_CondensedMediumItalic;
                    }
                }

                /// <summary>resdb:///fe5f045763c665db843c51da633e6a23dc4d0653a756350da46c318f60c82fd9.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedSemiBold
                {
                    // CondensedSemiBold is cached in __uri_NotoSans_CondensedSemiBold and nowhere
                    // else in the code shown.
                    get {
                        if (__uri_NotoSans_CondensedSemiBold == null) {
                            // Construction happens only on the branch; a read that finds the field
                            // set skips this line.
                            __uri_NotoSans_CondensedSemiBold = new System.Uri(@"resdb:///fe5f045763c665db843c51da633e6a23dc4d0653a756350da46c318f60c82fd9.ttf");
                        }

                        return __uri_NotoSans_CondensedSemiBold;
                    }
                }

                /// <summary>resdb:///51212ed27b18fa23df7d921cd3f30fb9e70aefa99e28fee30a4f4fe48b4a516f.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedSemiBoldItalic
                {
                    // Same pattern for the semibold italic condensed variant. The summary above
                    // matches the constructor literal.
                    get {
                        if (__uri_NotoSans_CondensedSemiBoldItalic == null) {
                            __uri_NotoSans_CondensedSemiBoldItalic = new System.Uri(@"resdb:///51212ed27b18fa23df7d921cd3f30fb9e70aefa99e28fee30a4f4fe48b4a516f.ttf");
                        }

                        // The value returned is the one most recently stored in the field.
                        return __uri_NotoSans_CondensedSemiBoldItalic;
                    }
                }

                /// <summary>resdb:///f58f9e603092e7ae2a054bfe72e2e484394bf3a816903cd207a44d9887059ffe.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedThin
                {
                    // CondensedThin uses its own backing field. Reading it leaves
                    // CondensedThinItalic unbuilt.
                    get {
                        if (__uri_NotoSans_CondensedThin == null) {
                            // Trace: on an empty field, this line parses the literal and stores
                            // the Uri; the return below then reads that stored value.
                            __uri_NotoSans_CondensedThin = new System.Uri(@"resdb:///f58f9e603092e7ae2a054bfe72e2e484394bf3a816903cd207a44d9887059ffe.ttf");
                        }

                        return __uri_NotoSans_CondensedThin;
                    }
                }

                /// <summary>resdb:///8ff6798fd8fd0cf4d291d1aad765e47b6e125ec3d8532ab6a32f5e3e4d668a68.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_CondensedThinItalic
                {
                    // Same pattern for the thin italic condensed variant, backed by
                    // __uri_NotoSans_CondensedThinItalic.
                    get {
                        if (__uri_NotoSans_CondensedThinItalic == null) {
                            // The constructor's result is kept for the rest of the run; nothing
                            // here clears it.
                            __uri_NotoSans_CondensedThinItalic = new System.Uri(@"resdb:///8ff6798fd8fd0cf4d291d1aad765e47b6e125ec3d8532ab6a32f5e3e4d668a68.ttf");
                        }

                        return __uri_NotoSans_CondensedThinItalic;
                    }
                }

                /// <summary>resdb:///d0ba2f6bcc66ff9cadf6c0c8022484ba591db8a170691437485fb95b25dc18b8.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraBold
                {
                    // ExtraBold without a width prefix uses __uri_NotoSans_ExtraBold, separate
                    // from the condensed extra-bold fields.
                    get {
                        if (__uri_NotoSans_ExtraBold == null) {
                            // The first read of this property builds the Uri; it does not touch
                            // the ExtraBoldItalic field.
                            __uri_NotoSans_ExtraBold = new System.Uri(@"resdb:///d0ba2f6bcc66ff9cadf6c0c8022484ba591db8a170691437485fb95b25dc18b8.ttf");
                        }

                        return __uri_NotoSans_ExtraBold;
                    }
                }

                /// <summary>resdb:///e86f228fe098f0d2a6edbfb00a42e954c7d6c026353c1df0362145c55c130fb4.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraBoldItalic
                {
                    // Same pattern for the extra-bold italic variant.
                    get {
                        if (__uri_NotoSans_ExtraBoldItalic == null) {
                            __uri_NotoSans_ExtraBoldItalic = new System.Uri(@"resdb:///e86f228fe098f0d2a6edbfb00a42e954c7d6c026353c1df0362145c55c130fb4.ttf");
                        }

                        // The Uri returned is absolute with scheme resdb, like every other
                        // property in this class.
                        return __uri_NotoSans_ExtraBoldItalic;
                    }
                }

                /// <summary>resdb:///4c03d1fbddc6cf1b71b097f14a6e64a6476853c32b66e0ddce16a069725e5ff4.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensed
                {
                    // ExtraCondensed reads __uri_NotoSans_ExtraCondensed;
                    // __uri_NotoSans_ExtraCondensed_Regular and the other underscore-joined fields
                    // are separate and untouched here.
                    get {
                        if (__uri_NotoSans_ExtraCondensed == null) {
                            // Parsed once per field in the usual case; later reads cost one
                            // comparison and one load.
                            __uri_NotoSans_ExtraCondensed = new System.Uri(@"resdb:///4c03d1fbddc6cf1b71b097f14a6e64a6476853c32b66e0ddce16a069725e5ff4.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensed;
                    }
                }

                /// <summary>resdb:///4bd32ca05cf5d94a31cc7e5277f3c54d86ef85b43231ac709962af3d14c47499.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedBlack
                {
                    // ExtraCondensedBlack pairs with __uri_NotoSans_ExtraCondensedBlack, not with
                    // __uri_NotoSans_ExtraCondensed_Black.
                    get {
                        if (__uri_NotoSans_ExtraCondensedBlack == null) {
                            // If this constructor throws, the exception reaches the caller and the
                            // field remains null.
                            __uri_NotoSans_ExtraCondensedBlack = new System.Uri(@"resdb:///4bd32ca05cf5d94a31cc7e5277f3c54d86ef85b43231ac709962af3d14c47499.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedBlack;
                    }
                }

                /// <summary>resdb:///fe7b2d438e725faffe1305857a6949833acb6e9b854da2456390ef898ac10100.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedBlackItalic
                {
                    // Same lazy cache for the black italic extra-condensed variant.
                    get {
                        if (__uri_NotoSans_ExtraCondensedBlackItalic == null) {
                            __uri_NotoSans_ExtraCondensedBlackItalic = new System.Uri(@"resdb:///fe7b2d438e725faffe1305857a6949833acb6e9b854da2456390ef898ac10100.ttf");
                        }

                        // Returns the field after it has been set, either by this call or an
                        // earlier one.
                        return __uri_NotoSans_ExtraCondensedBlackItalic;
                    }
                }

                /// <summary>resdb:///bd2a50b6601b7be9ce716439955a6af47870f3c4d73275f9eb374cecfe5f559c.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedBold
                {
                    // ExtraCondensedBold is backed by __uri_NotoSans_ExtraCondensedBold, declared
                    // among the fields below.
                    get {
                        if (__uri_NotoSans_ExtraCondensedBold == null) {
                            // The literal is a compile-time constant, so the value built here
                            // cannot depend on call order or program state.
                            __uri_NotoSans_ExtraCondensedBold = new System.Uri(@"resdb:///bd2a50b6601b7be9ce716439955a6af47870f3c4d73275f9eb374cecfe5f559c.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedBold;
                    }
                }

                /// <summary>resdb:///83eaa8cb538ea089c44d965c92729e4943066b24e0ff2daa700913c18e2dae4b.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedBoldItalic
                {
                    // Same pattern for the bold italic extra-condensed variant.
                    get {
                        if (__uri_NotoSans_ExtraCondensedBoldItalic == null) {
                            // Trace: the first read stores a Uri built from this literal; a second
                            // read returns it without reaching this line.
                            __uri_NotoSans_ExtraCondensedBoldItalic = new System.Uri(@"resdb:///83eaa8cb538ea089c44d965c92729e4943066b24e0ff2daa700913c18e2dae4b.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedBoldItalic;
                    }
                }

                /// <summary>resdb:///b065108256a7a31d42ebde19b99c19f6640def95eade9af0aa74903881931b4f.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedExtraBold
                {
                    // ExtraCondensedExtraBold keeps its own field, named by prefixing "__uri_" to
                    // the property name.
                    get {
                        if (__uri_NotoSans_ExtraCondensedExtraBold == null) {
                            // Construction occurs only when the field is null, which after startup
                            // means only before the first successful read.
                            __uri_NotoSans_ExtraCondensedExtraBold = new System.Uri(@"resdb:///b065108256a7a31d42ebde19b99c19f6640def95eade9af0aa74903881931b4f.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedExtraBold;
                    }
                }

                /// <summary>resdb:///8a22d23ef87d9f20a50a1bac30e9a871085a7ab95a950885701d893f7a274237.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedExtraBoldItalic
                {
                    // Same pattern for the extra-bold italic extra-condensed variant.
                    get {
                        if (__uri_NotoSans_ExtraCondensedExtraBoldItalic == null) {
                            // The stored reference is shared by every later reader of this
                            // property.
                            __uri_NotoSans_ExtraCondensedExtraBoldItalic = new System.Uri(@"resdb:///8a22d23ef87d9f20a50a1bac30e9a871085a7ab95a950885701d893f7a274237.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedExtraBoldItalic;
                    }
                }

                /// <summary>resdb:///857deb25c0b2965f9d4ccfabf86b0e276bc4f6a05815f6c2af7d6a87a8c72e10.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedExtraLight
                {
                    // ExtraCondensedExtraLight is backed by
                    // __uri_NotoSans_ExtraCondensedExtraLight; no other getter shown writes it.
                    get {
                        if (__uri_NotoSans_ExtraCondensedExtraLight == null) {
                            // The assignment completes only after the Uri is fully constructed, so
                            // readers never see a partial value.
                            __uri_NotoSans_ExtraCondensedExtraLight = new System.Uri(@"resdb:///857deb25c0b2965f9d4ccfabf86b0e276bc4f6a05815f6c2af7d6a87a8c72e10.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedExtraLight;
                    }
                }

                /// <summary>resdb:///94c192e85261e4730a537b2209ced6e6a534d5abd53fd506062555c911aee09c.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedExtraLightItalic
                {
                    // Same pattern for the extra-light italic extra-condensed variant.
                    get {
                        if (__uri_NotoSans_ExtraCondensedExtraLightItalic == null) {
                            // An invalid literal here would throw on each read, because the field
                            // would never be assigned.
                            __uri_NotoSans_ExtraCondensedExtraLightItalic = new System.Uri(@"resdb:///94c192e85261e4730a537b2209ced6e6a534d5abd53fd506062555c911aee09c.ttf");
                        }

                        return __uri_NotoSans_ExtraCondensedExtraLightItalic;
                    }
                }

                /// <summary>resdb:///3f7564f1f2fa5ffbae0834447c5055b2f8edc3809c31369e16085084d915b5de.ttf</summary>
                [JetBrains.Annotations.UsedImplicitly]
                public static global::System.Uri NotoSans_ExtraCondensedItalic
                {
                    // ExtraCondensedItalic is the last property in this class. It follows the same
                    // check, build, store and return sequence as the others.
                    get {
                        if (__uri_NotoSans_ExtraCondensedItalic == null) {
                            // Example: the first read stores a Uri whose scheme is resdb; every
                            // later read returns that stored object.
                            __uri_NotoSans_ExtraCondensedItalic = new System.Uri(@"resdb:///3f7564f1f2fa5ffbae0834447c5055b2f8edc3809c31369e16085084d915b5de.ttf");
                        }

                        // Returns the cached Uri; this is the final getter before the backing
                        // field declarations.
                        return __uri_NotoSans_ExtraCondensedItalic;
                    }
                }

                /// <summary>
                /// Backing fields for the lazy getters. Each one is private (no access modifier),
                /// static and null until its getter first assigns it. Each name is "__uri_" plus
                /// the matching property name, so NotoSans_Black maps to __uri_NotoSans_Black.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_Black;
                static global::System.Uri? __uri_NotoSans_BlackItalic;
                static global::System.Uri? __uri_NotoSans_Bold;
                static global::System.Uri? __uri_NotoSans_BoldItalic;
                /// <summary>
                /// __uri_NotoSans_Condensed backs NotoSans_Condensed. The fields from here through
                /// __uri_NotoSans_CondensedThinItalic use the names with no underscore after
                /// Condensed.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_Condensed;
                static global::System.Uri? __uri_NotoSans_CondensedBlack;
                static global::System.Uri? __uri_NotoSans_CondensedBlackItalic;
                static global::System.Uri? __uri_NotoSans_CondensedBold;
                static global::System.Uri? __uri_NotoSans_CondensedBoldItalic;
                static global::System.Uri? __uri_NotoSans_CondensedExtraBold;
                static global::System.Uri? __uri_NotoSans_CondensedExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_CondensedExtraLight;
                static global::System.Uri? __uri_NotoSans_CondensedExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_CondensedItalic;
                static global::System.Uri? __uri_NotoSans_CondensedLight;
                static global::System.Uri? __uri_NotoSans_CondensedLightItalic;
                /// <summary>
                /// Being static, one value per field is shared by the whole application domain
                /// rather than per instance, which is what lets a single parse serve every caller.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_CondensedMedium;
                static global::System.Uri? __uri_NotoSans_CondensedMediumItalic;
                static global::System.Uri? __uri_NotoSans_CondensedSemiBold;
                static global::System.Uri? __uri_NotoSans_CondensedSemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_CondensedThin;
                static global::System.Uri? __uri_NotoSans_CondensedThinItalic;
                /// <summary>
                /// Fields whose names put no width before the weight, such as this one, back the
                /// properties with the same names, for example NotoSans_ExtraBold.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraBold;
                static global::System.Uri? __uri_NotoSans_ExtraBoldItalic;
                /// <summary>
                /// __uri_NotoSans_ExtraCondensed and the ExtraCondensed-prefixed fields after it,
                /// with no underscore after ExtraCondensed, follow the same naming as the
                /// properties that read them.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraCondensed;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedBlack;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedBlackItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedBold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedBoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedExtraBold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedExtraLight;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedItalic;
                /// <summary>
                /// Declaration order has no effect: static reference fields with no initializer all
                /// start as null regardless of where they appear in the class.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraCondensedLight;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedLightItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedMedium;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedMediumItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedSemiBold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedSemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedThin;
                static global::System.Uri? __uri_NotoSans_ExtraCondensedThinItalic;
                /// <summary>
                /// The fields from here on also follow the "__uri_" naming and stay null until
                /// something assigns them.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraLight;
                static global::System.Uri? __uri_NotoSans_ExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_Italic;
                static global::System.Uri? __uri_NotoSans_Light;
                static global::System.Uri? __uri_NotoSans_LightItalic;
                static global::System.Uri? __uri_NotoSans_Medium;
                static global::System.Uri? __uri_NotoSans_MediumItalic;
                static global::System.Uri? __uri_NotoSans_Regular;
                static global::System.Uri? __uri_NotoSans_SemiBold;
                static global::System.Uri? __uri_NotoSans_SemiBoldItalic;
                /// <summary>
                /// The SemiCondensed fields with no underscore are distinct from the SemiCondensed_
                /// fields further down, even when the rest of the name matches.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_SemiCondensed;
                static global::System.Uri? __uri_NotoSans_SemiCondensedBlack;
                static global::System.Uri? __uri_NotoSans_SemiCondensedBlackItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedBold;
                static global::System.Uri? __uri_NotoSans_SemiCondensedBoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedExtraBold;
                static global::System.Uri? __uri_NotoSans_SemiCondensedExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedExtraLight;
                static global::System.Uri? __uri_NotoSans_SemiCondensedExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedLight;
                static global::System.Uri? __uri_NotoSans_SemiCondensedLightItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedMedium;
                static global::System.Uri? __uri_NotoSans_SemiCondensedMediumItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedSemiBold;
                static global::System.Uri? __uri_NotoSans_SemiCondensedSemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensedThin;
                static global::System.Uri? __uri_NotoSans_SemiCondensedThinItalic;
                static global::System.Uri? __uri_NotoSans_Thin;
                static global::System.Uri? __uri_NotoSans_ThinItalic;
                /// <summary>
                /// The fields with prefixes NotoSansCJKjp, NotoSansHebrew and NotoSansThai share
                /// the same Uri? type and default of null as the rest. Being private to Noto_Sans,
                /// they can be assigned only by code in this class, its other partial parts or
                /// types nested in it.
                /// </summary>
                static global::System.Uri? __uri_NotoSansCJKjp_Black;
                static global::System.Uri? __uri_NotoSansCJKjp_Bold;
                static global::System.Uri? __uri_NotoSansCJKjp_DemiLight;
                static global::System.Uri? __uri_NotoSansCJKjp_Light;
                static global::System.Uri? __uri_NotoSansCJKjp_Medium;
                static global::System.Uri? __uri_NotoSansCJKjp_Regular;
                static global::System.Uri? __uri_NotoSansCJKjp_Thin;
                /// <summary>
                /// The nullable annotation on Uri? marks that the field legitimately holds null
                /// before its first assignment.
                /// </summary>
                static global::System.Uri? __uri_NotoSansHebrew_VariableFont_wdth_wght;
                static global::System.Uri? __uri_NotoSansThai_Black;
                static global::System.Uri? __uri_NotoSansThai_Bold;
                static global::System.Uri? __uri_NotoSansThai_ExtraBold;
                static global::System.Uri? __uri_NotoSansThai_ExtraLight;
                static global::System.Uri? __uri_NotoSansThai_Light;
                static global::System.Uri? __uri_NotoSansThai_Medium;
                static global::System.Uri? __uri_NotoSansThai_Regular;
                static global::System.Uri? __uri_NotoSansThai_SemiBold;
                static global::System.Uri? __uri_NotoSansThai_Thin;
                /// <summary>
                /// The Thai fields come in groups by width (plain, Condensed_, ExtraCondensed_ and
                /// SemiCondensed_), each with the same set of weight names.
                /// </summary>
                static global::System.Uri? __uri_NotoSansThai_Condensed_Black;
                static global::System.Uri? __uri_NotoSansThai_Condensed_Bold;
                static global::System.Uri? __uri_NotoSansThai_Condensed_ExtraBold;
                static global::System.Uri? __uri_NotoSansThai_Condensed_ExtraLight;
                static global::System.Uri? __uri_NotoSansThai_Condensed_Light;
                static global::System.Uri? __uri_NotoSansThai_Condensed_Medium;
                static global::System.Uri? __uri_NotoSansThai_Condensed_Regular;
                static global::System.Uri? __uri_NotoSansThai_Condensed_SemiBold;
                static global::System.Uri? __uri_NotoSansThai_Condensed_Thin;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Black;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Bold;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_ExtraBold;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_ExtraLight;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Light;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Medium;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Regular;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_SemiBold;
                static global::System.Uri? __uri_NotoSansThai_ExtraCondensed_Thin;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Black;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Bold;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_ExtraBold;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_ExtraLight;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Light;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Medium;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Regular;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_SemiBold;
                static global::System.Uri? __uri_NotoSansThai_SemiCondensed_Thin;
                /// <summary>
                /// From here the fields join width and weight with an underscore, for example
                /// __uri_NotoSans_Condensed_Bold. That is a different field from
                /// __uri_NotoSans_CondensedBold above, and each must be paired with the property of
                /// exactly matching name.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_Condensed_Black;
                static global::System.Uri? __uri_NotoSans_Condensed_BlackItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_Bold;
                static global::System.Uri? __uri_NotoSans_Condensed_BoldItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_ExtraBold;
                static global::System.Uri? __uri_NotoSans_Condensed_ExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_ExtraLight;
                static global::System.Uri? __uri_NotoSans_Condensed_ExtraLightItalic;
                /// <summary>
                /// __uri_NotoSans_Condensed_Italic differs from __uri_NotoSans_CondensedItalic by
                /// the underscore alone; assigning one leaves the other null.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_Condensed_Italic;
                static global::System.Uri? __uri_NotoSans_Condensed_Light;
                static global::System.Uri? __uri_NotoSans_Condensed_LightItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_Medium;
                static global::System.Uri? __uri_NotoSans_Condensed_MediumItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_Regular;
                static global::System.Uri? __uri_NotoSans_Condensed_SemiBold;
                static global::System.Uri? __uri_NotoSans_Condensed_SemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_Condensed_Thin;
                static global::System.Uri? __uri_NotoSans_Condensed_ThinItalic;
                /// <summary>
                /// The ExtraCondensed_ group mirrors the Condensed_ group weight for weight, from
                /// Black through ThinItalic.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Black;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_BlackItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Bold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_BoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_ExtraBold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_ExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_ExtraLight;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_ExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Italic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Light;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_LightItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Medium;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_MediumItalic;
                /// <summary>
                /// As with every field here, nothing resets this value once set, so a getter that
                /// assigns it will return the same object afterwards.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Regular;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_SemiBold;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_SemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_Thin;
                static global::System.Uri? __uri_NotoSans_ExtraCondensed_ThinItalic;
                /// <summary>
                /// The SemiCondensed_ group repeats the same weight list as the Condensed_ and
                /// ExtraCondensed_ groups.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Black;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_BlackItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Bold;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_BoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_ExtraBold;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_ExtraBoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_ExtraLight;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_ExtraLightItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Italic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Light;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_LightItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Medium;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_MediumItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Regular;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_SemiBold;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_SemiBoldItalic;
                static global::System.Uri? __uri_NotoSans_SemiCondensed_Thin;
                /// <summary>
                /// This is the last backing field. A new asset property needs a matching
                /// declaration here, named "__uri_" plus the property name, before its getter
                /// compiles.
                /// </summary>
                static global::System.Uri? __uri_NotoSans_SemiCondensed_ThinItalic;
            }
        }
    }
}
