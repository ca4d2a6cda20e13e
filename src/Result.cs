namespace FenrefenEngine;

/// <summary>
/// The outcome of an import: whether it succeeded, and a message that tells why when it did not.
/// </summary>
public readonly struct Result
{
	public readonly bool IsSuccess;

	public readonly object Value;

	public readonly string Message;

	public Result(bool succeeded, object value, string message)
	{
		IsSuccess = succeeded;
		Value = value;
		Message = message;
	}

	public static Result Success() => new Result(succeeded: true, null, null);

	public static Result Failure(string message) => new Result(succeeded: false, null, message);
}
