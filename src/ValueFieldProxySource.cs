/*
 * Makes a field grabbable in the UI: grabbing builds a new value proxy in the world from the
 * referenced field's current value.
 */
using Elements.Core;
using FenrefenEngine.UIX;

namespace FenrefenEngine
{
	[Category(new string[] { "UIX/Interaction" })]
	public class ValueFieldProxySource<T> : Component, IUIGrabbable, IValueFieldProxySource
	{
		public readonly SyncRef<IField<T>> Field;

		IField IValueFieldProxySource.Field
		{
			get
			{
				return Field.Target;
			}
			set
			{
				// A field of another value type throws an invalid cast exception, while null
				// clears the reference.
				Field.Target = (IField<T>)(object)value;
			}
		}

		public IGrabbable TryGrab(Component grabber, UIX.Canvas.InteractionData eventData, in float3 point)
		{
			// With no field referenced, nothing is grabbed.
			if (Field.Target == null)
			{
				return null;
			}
			return ValueProxy<T>.Construct(World, Field.Target.Value);
		}
	}
}
