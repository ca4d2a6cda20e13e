/*
 * Setting component holding a single flag, KeepOriginalScreenshotFormat, which decides whether
 * saved screenshots are copied as they are or converted to JPG.
 */
using System;
using Elements.Core;
using Elements.Data;

namespace FenrefenEngine
{
  [OldTypeName("WindowsSettings", null)]
  [OldTypeName("WindowsSettings", "Assembly-CSharp")]
  [SettingCategory("Misc")]
  [Category(new string[] {"Hidden"})]
  public class OperatingSystemSettings : SettingComponent<OperatingSystemSettings>
  {
    [SettingProperty(null, null, null, false, 0L, null, null, false)]
    public Sync<bool> KeepOriginalScreenshotFormat;

    protected override void InitializeSyncMembers()
    {
      base.InitializeSyncMembers();
      // The flag's sync member is created here, after the inherited members.
      KeepOriginalScreenshotFormat = new Sync<bool>();
    }

    public override ISyncMember GetSyncMember(int index)
    {
      // The index order is fixed: the three inherited members sit at 0 to 2 and the flag at 3. Any
      // other index throws ArgumentOutOfRangeException.
      switch (index)
      {
        case 0:
          return persistent;
        case 1:
          return updateOrder;
        case 2:
          return EnabledField;
        case 3:
          return KeepOriginalScreenshotFormat;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    public static OperatingSystemSettings __New()
    {
      return new OperatingSystemSettings();
    }
  }
}
