/*
 * Lists the dynamic bone collision data kinds, stored as a byte, and the three outcomes of a
 * dynamic variable write.
 */
namespace FenrefenEngine;

public enum DynamicBoneCollisionDataType : byte
{
	Regular,
	LeftHand,
	RightHand
}

public enum DynamicVariableWriteResult
{
	Success,
	NotFound,
	Failed
}
