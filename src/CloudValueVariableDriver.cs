using Elements.Core;
using SkyFrost.Base;

namespace FenrefenEngine;

/// <summary>
/// Drives a field from a cloud variable of the signed-in user, or with <see cref="FallbackValue"/>
/// while the variable can't be read. With <see cref="WriteBack"/>, values written to the driven
/// field are also written to the cloud.
/// </summary>
[Category("Cloud/Variables")]
[GenericTypes(GenericTypesAttribute.Group.EnginePrimitives)]
public class CloudValueVariableDriver<T> : CloudVariableBase
{
	public readonly FieldDrive<T> Target;

	public readonly Sync<T> FallbackValue;

	public readonly Sync<bool> WriteBack;

	public static bool IsValidGenericType => Coder<T>.IsEnginePrimitive;

	protected override bool ShouldUpdate => true;

	protected override string OwnerId => Engine.Cloud.Session.CurrentUserID;

	protected override void OnAwake()
	{
		base.OnAwake();
		FallbackValue.Value = Coder<T>.Default;
		Target.SetupValueSetHook(OnTargetSet);
	}

	private void OnTargetSet(IField<T> field, T value)
	{
		field.Value = value;
		if (WriteBack.Value && CanWrite)
		{
			Proxy.SetValue(value);
		}
	}

	protected override void ValueUpdated(CloudVariableProxy proxy)
	{
		if (Target.Target != null)
		{
			Target.Target.Value = proxy.ReadValue<T>();
		}
	}

	protected override void ValueReset(bool soft = false)
	{
		// A soft reset keeps what the field shows; a hard one puts the fallback back.
		if (!soft && Target.Target != null)
		{
			Target.Target.Value = FallbackValue.Value;
		}
	}
}
