/*
 * Data-model enum of sixteen visemes numbered 0 to 15, followed by a count.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum Viseme
	{
		Silence,
		PP,
		FF,
		TH,
		DD,
		kk,
		CH,
		SS,
		nn,
		RR,
		aa,
		E,
		ih,
		oh,
		ou,
		Laughter,
		/// <summary>
		/// COUNT is 16, the number of entries before it.
		/// </summary>
		COUNT
	}
}
