/*
 * Data-model enum of five progress stages, numbered from Waiting at 0 through Failed at 4.
 */
using Elements.Data;

namespace FenrefenEngine
{
	[DataModelType]
	public enum ProgressStage
	{
		Waiting,
		Started,
		Progressing,
		Completed,
		Failed
	}
}
