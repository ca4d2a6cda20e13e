namespace FenrefenEngine;

/// <summary>
/// One group of a user's streams, with the stream configuration version its messages carry.
/// </summary>
public class StreamGroup
{
	public string Name { get; }

	public ushort GroupIndex { get; }

	public uint LastConfigurationVersion { get; set; }

	public StreamGroup(string name, ushort groupIndex)
	{
		Name = name;
		GroupIndex = groupIndex;
	}
}
