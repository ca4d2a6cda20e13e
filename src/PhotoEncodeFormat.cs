/*
 * Data-model enum of three encoding choices; WebP is zero, so it is the default.
 */
using Elements.Data;
using FenrefenEngine;

namespace FenrefenEngine
{
	[DataModelType]
	public enum PhotoEncodeFormat
	{
		WebP,
		JPG,
		PNG
	}
}
