/*
 * Slot helpers that record a transform undo step through the world's undo manager. Each one
 * creates an UpdateTransform that saves the slot's current transform state. The general method
 * lets the caller choose parent, position, rotation and scale; the other three save one channel
 * with parent false.
 */
using FenrefenEngine.Undo;

namespace FenrefenEngine.Undo;

public static class UpdateTransformExtensions
{
	public static UpdateTransform CreateTransformUndoState(this Slot slot, bool parent, bool position = true, bool rotation = true, bool scale = true)
	{
		// No updateCheck or description is passed, so Do receives null for both.
		return slot.World.Do(delegate(UpdateTransform s)
		{
			s.SaveOriginalPosition(slot, parent, position, rotation, scale);
		});
	}

	public static UpdateTransform CreatePositionUndoState(this Slot slot)
	{
		return slot.World.Do(delegate(UpdateTransform s)
		{
			s.SaveOriginalPosition(slot, parent: false, position: true, rotation: false, scale: false);
		});
	}

	public static UpdateTransform CreateRotationUndoState(this Slot slot)
	{
		return slot.World.Do(delegate(UpdateTransform s)
		{
			s.SaveOriginalPosition(slot, parent: false, position: false, rotation: true, scale: false);
		});
	}

	public static UpdateTransform CreateScaleUndoState(this Slot slot)
	{
		return slot.World.Do(delegate(UpdateTransform s)
		{
			s.SaveOriginalPosition(slot, parent: false, position: false, rotation: false, scale: true);
		});
	}
}
