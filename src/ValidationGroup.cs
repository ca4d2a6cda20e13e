using System;
using System.Collections.Generic;
using Elements.Core;

namespace FenrefenEngine;

/// <summary>
/// The extra rules one delta record brought up while it was validated: other records of the same
/// batch that must be valid (or present) for this one to stand.
/// </summary>
public class ValidationGroup
{
	/// <summary>
	/// A dependency on the record that targets OtherMessage. CustomValidation, when set, reads that
	/// record and tells whether it is acceptable.
	/// </summary>
	public struct Rule
	{
		public RefID OtherMessage;

		public bool MustExist;

		public Func<BinaryReaderX, bool> CustomValidation;
	}

	public int RequestingRecordIndex { get; private set; }

	public SyncElement RequestingSyncElement { get; private set; }

	public List<Rule> ValidationRules { get; private set; }

	/// <summary>
	/// Takes over the rule list; it goes back to the pool with the group.
	/// </summary>
	public void Set(int requestingRecordIndex, SyncElement requestingSyncElement, List<Rule> validationRules)
	{
		if (ValidationRules != null)
		{
			List<Rule> rules = ValidationRules;
			Pool.Return(ref rules);
		}
		RequestingRecordIndex = requestingRecordIndex;
		RequestingSyncElement = requestingSyncElement;
		ValidationRules = validationRules;
	}
}
