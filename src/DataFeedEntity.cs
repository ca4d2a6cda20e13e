/*
 * A feed item that carries one entity of type E.
 */
namespace FenrefenEngine;

public class DataFeedEntity<E> : DataFeedItem
{
	public E Entity { get; private set; }

	public void InitEntity(E entity)
	{
		Entity = entity;
	}
}
