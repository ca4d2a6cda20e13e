/*
 * A value item holding a bool.
 */
namespace FenrefenEngine;

public class DataFeedToggle : DataFeedValueElement<bool>
{
}
