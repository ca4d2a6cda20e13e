/*
 * Data-model enum of three encodings: Full, which is zero, Quantized and Delta.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum ValueEncoding
	{
		Full,
		Quantized,
		Delta
	}
}
