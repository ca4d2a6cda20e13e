using System;

namespace FenrefenEngine;

/// <summary>
/// A delegate is also a field of its target's RefID, as a reference is (see SyncRef.Inspector.cs).
/// </summary>
public partial class SyncDelegate<T> : IField<RefID>
{
	public bool CanWrite => !IsDriven || ActiveLink.IsModificationAllowed;

	object IField.BoxedValue
	{
		get
		{
			return Value;
		}
		set
		{
			Value = (RefID)value;
		}
	}

	Type IField.ValueType => typeof(RefID);

	Type IValue.ValueType => typeof(RefID);

	Type IField<RefID>.ValueType => typeof(RefID);
}
