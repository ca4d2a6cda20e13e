namespace FenrefenEngine;

public static class FieldDriveExtensions
{
	/// <summary>
	/// Puts the drive in front of the target: a drive that drove the target before drives the
	/// passthrough field instead, and this drive takes the target (so it can build on the value the
	/// other drive gives).
	/// </summary>
	public static void InsertLink<T>(this FieldDrive<T> drive, IField<T> target, IField<T> passthrough)
	{
		if (target.ActiveLink is LinkRef<IField<T>> previous && previous != drive)
		{
			previous.Target = passthrough;
		}
		drive.Target = target;
	}
}
