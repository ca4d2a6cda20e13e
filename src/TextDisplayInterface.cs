/*
 * Exposes three referenced fields on an entity interface: a heading, a body text and a rich-text
 * flag. Set writes all three through SyncFieldHelper.TrySetTarget. The sync members are created in
 * InitializeSyncMembers and then looked up by position through GetSyncMember.
 */
using System;
using SkyFrost.Base;

namespace FenrefenEngine;

public class TextDisplayInterface : EntityInterface
{
    public SyncRef<IField<string>> Heading;

    public SyncRef<IField<string>> Text;

    public SyncRef<IField<bool>> RTF;

    protected override string ItemTag => RecordTags.TextDisplay;

    /// <summary>
    /// Hands each reference and its value to SyncFieldHelper.TrySetTarget, one after another.
    /// </summary>
    public void Set(string heading, string text, bool rtf)
    {
        SyncFieldHelper.TrySetTarget(Heading, heading);
        SyncFieldHelper.TrySetTarget(Text, text);
        SyncFieldHelper.TrySetTarget(RTF, rtf);
    }

    protected override void InitializeSyncMembers()
    {
        // Runs first so the inherited members exist before the three references are added.
        base.InitializeSyncMembers();
        Heading = new SyncRef<IField<string>>();
        Text = new SyncRef<IField<string>>();
        RTF = new SyncRef<IField<bool>>();
    }

    public override ISyncMember GetSyncMember(int index)
    {
        // Indices 0 to 6 are inherited members and 7 to 9 are Heading, Text and RTF, so index 8
        // returns Text. Any other index throws.
        return index switch
        {
            0 => persistent, 
            1 => updateOrder, 
            2 => EnabledField, 
            3 => ItemName, 
            4 => SpawningUser, 
            5 => SpawningUserID, 
            6 => IsInstance, 
            7 => Heading, 
            8 => Text, 
            9 => RTF, 
            _ => throw new ArgumentOutOfRangeException(), 
        };
    }

    public static TextDisplayInterface __New()
    {
        return new TextDisplayInterface();
    }
}
