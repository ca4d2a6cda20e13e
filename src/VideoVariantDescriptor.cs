/*
 * Describes a video texture asset that has exactly one form. Every instance equals every other,
 * hashes to 0, has an empty identifier and query string, and accepts conversion to and combination
 * with any other. Its load chain holds a single null entry, and asking for a cloud chain throws.
 */
using Elements.Assets;
using System;
using System.Collections.Generic;

namespace FenrefenEngine;

public class VideoVariantDescriptor : IEngineAssetVariantDescriptor<VideoVariantDescriptor>, IEquatable<VideoVariantDescriptor>
{
    public Type CorrespondingAssetType => typeof(VideoTexture);

    public int VariantVersion => 0;

    public bool IsValid => true;

    public string ValidationError => null;

    public string VariantIdentifier => "";

    public bool RequireExactVariant => false;

    public bool OriginalAsset => true;

    public bool IsComposite => false;


    public bool CanConvertTo(VideoVariantDescriptor descriptor) => true;

    public VideoVariantDescriptor CombineWith(VideoVariantDescriptor descriptor) => this;

    public bool Equals(VideoVariantDescriptor other) => true;

    /// <summary>
    /// Null or a non-video object compares unequal through the cast; any two video descriptors are
    /// equal.
    /// </summary>
    public override bool Equals(object obj) => this == obj as VideoVariantDescriptor;

    public override int GetHashCode() => 0;

    public string ToQueryString() => "";

    public static bool operator ==(VideoVariantDescriptor left, VideoVariantDescriptor right) => EqualityComparer<VideoVariantDescriptor>.Default.Equals(left, right);
    public static bool operator !=(VideoVariantDescriptor left, VideoVariantDescriptor right) => !(left == right);

    public void EnsureCurrentVersion() { }

    public void GenerateLoadChain(List<string> chain)
    {
        // Appends one null entry and leaves entries already in the list in place.
        chain.Add(null);
    }

    public List<IAssetVariantDescriptor> GenerateCloudChainNonGeneric()
    {
        throw new NotSupportedException();
    }
}
