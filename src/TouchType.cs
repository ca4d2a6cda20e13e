using Elements.Data;

namespace FenrefenEngine
{
	/// <summary>
	/// Physical is zero and therefore the default for unset values.
	/// </summary>
	[DataModelType]
	public enum TouchType
	{
		Physical,
		Remote,
		/// <summary>
		/// A touch from outside the canvas the touchable belongs to.
		/// </summary>
		OutsideCanvas
	}
}
