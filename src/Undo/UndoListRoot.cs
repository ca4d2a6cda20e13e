/*
 * Undo-category component holding only a reference to its owner user.
 */
namespace FenrefenEngine.Undo;

[Category(new string[] { "Undo" })]
public class UndoListRoot : Component
{
	public readonly UserRef OwnerUser;
}
