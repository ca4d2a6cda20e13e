/*
 * Toggle interface for boolean feed values; it adds nothing to the generic value binding.
 */
using Elements.Core;

namespace FenrefenEngine;

[Category(["Radiant UI/Data Feeds/Interfaces"])]
public class FeedToggleInterface : FeedValueItemInterface<bool>;
