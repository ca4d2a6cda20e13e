using FenrefenEngine.Store;

namespace FenrefenEngine;

public static class LocalVariableSyncExtensions
{
	/// <summary>
	/// Keeps the field with a variable of the local database on this machine: the stored value is
	/// read into the field, and from then on each change of the field is written back.
	/// </summary>
	public static void SyncWithLocalVariable<T>(this IField<T> field, string path)
	{
		LocalDB db = field.World.Engine.LocalDB;
		field.World.Coroutines.StartTask(async delegate
		{
			LocalDB.VariableResult<T> result = await db.TryReadVariableAsync<T>(path);
			if (field.IsRemoved)
			{
				return;
			}
			if (result.hasValue)
			{
				field.Value = result.value;
			}
			field.Changed += delegate
			{
				db.WriteVariableAsync(path, field.Value);
			};
		});
	}
}
