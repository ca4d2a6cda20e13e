namespace FenrefenEngine;

/// <summary>
/// A haptic point known by a name, which sources and mappers look it up by.
/// </summary>
public class TagHapticPosition : HapticPointPosition
{
	public string Tag { get; private set; }

	public TagHapticPosition(string tag)
	{
		Tag = tag;
	}

	public override string ToString() => $"Tag {Tag}";
}
