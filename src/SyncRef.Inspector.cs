using System;

namespace FenrefenEngine;

/// <summary>
/// A reference is also a field of its target's RefID, so that the code that edits, receives and
/// compares fields (the inspector's member editors among it) takes references as well.
/// </summary>
public partial class SyncRef<T> : IField<RefID>
{
	public bool CanWrite => !IsDriven || ActiveLink.IsModificationAllowed || (ActiveLink is RefDrive<T> drive && drive.HasReferenceHook);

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
