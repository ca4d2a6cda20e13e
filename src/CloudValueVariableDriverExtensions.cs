namespace FenrefenEngine;

/// <summary>
/// Extension methods for <see cref="CloudValueVariableDriver{T}"/>
/// </summary>
public static class CloudValueVariableDriverExtensions
{
    /// <summary>
    /// Creates a simple <see cref="CloudValueVariable{T}"/> driver for a preexisting <see cref="IField{T}"/> and drives its value from a Cloud value. 
    /// Using the <paramref name="writeBack"/> parameter will enable writing value changes to the Cloud. Note that this requires that the Cloud allows
    /// the current user to write to the value at specified <paramref name="path"/>.
    /// </summary>
    /// <param name="field">The driven field</param>
    public static CloudValueVariableDriver<T> SyncWithCloudVariable<T>(this IField<T> field, string path, bool writeBack = true)
    {
        // The field's current value becomes the fallback, so it is kept until a cloud value
        // applies.
        return SyncWithCloudVariable(field, path, field.Value, writeBack);
    }

    /// <inheritdoc cref="SyncWithCloudVariable{T}(IField{T},string,bool)"/>
    public static CloudValueVariableDriver<T> SyncWithCloudVariable<T>(this IField<T> field, string path, T fallbackValue, bool writeBack = true)
    {
        // The driver is attached as a component on the field's nearest parent slot, not on the
        // field itself.
        var slot = field.FindNearestParent<Slot>().AttachComponent<CloudValueVariableDriver<T>>();
        slot.FallbackValue.Value = fallbackValue;
        slot.Path.Value = path;
        slot.Target.Target = field;
        // Write-back only succeeds if the cloud grants the current user write access to this path.
        slot.WriteBack.Value = writeBack;
        return slot;
    }
}
