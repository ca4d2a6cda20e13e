/*
 * Value field interface for any value type; it uses the generic value binding unchanged.
 */
namespace FenrefenEngine;

public class FeedValueFieldInterface<T> : FeedValueItemInterface<T>;
