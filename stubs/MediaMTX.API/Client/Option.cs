// Stand-in for the MediaMTX API client's Option<T>: a value that is either set or left out of a
// request.
namespace MediaMTX.API.Client;

public readonly struct Option<T>
{
	public bool IsSet { get; }

	public T Value { get; }

	public Option(T value)
	{
		IsSet = true;
		Value = value;
	}

	public static implicit operator Option<T>(T value) => new Option<T>(value);
}
