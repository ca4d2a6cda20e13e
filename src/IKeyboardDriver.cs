/*
 * Keyboard driver queried for the state of a single key and for typed text as a string delta.
 */
namespace FenrefenEngine;

public interface IKeyboardDriver
{
	bool GetKeyState(Renderite.Shared.Key key);

	string GetTypeDelta();
}
