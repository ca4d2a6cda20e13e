namespace FenrefenEngine;

/// <summary>
/// Base of the data streams a user's machine sends to the others (values, audio); a stream is a
/// worker that belongs to its user.
/// </summary>
public abstract class Stream : Worker
{
	public User User => Parent as User;
}
