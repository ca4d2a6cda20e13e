/*
 * Exposes a display index that can be read and set.
 */
namespace FenrefenEngine;

public interface IDisplayManagerComponent
{
	int DisplayIndex
	{
		get;
		set;
	}
}
