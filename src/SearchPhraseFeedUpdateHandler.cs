/*
 * Pairs an update handler with a search phrase as one immutable value, so the pair can be compared
 * and hashed as a single key. Two pairs are equal only when both the handler and the phrase match.
 */
using System;
using System.Collections.Generic;

namespace FenrefenEngine
{
    public readonly struct SearchPhraseFeedUpdateHandler : IEquatable<SearchPhraseFeedUpdateHandler>
    {
        public readonly DataFeedUpdateHandler handler;
        public readonly string searchPhrase;

        public SearchPhraseFeedUpdateHandler(DataFeedUpdateHandler handler, string searchPhrase)
        {
            this.handler = handler;
            this.searchPhrase = searchPhrase;
        }

        public override bool Equals(object? obj)
        {
            if (obj is SearchPhraseFeedUpdateHandler other)
            {
                return Equals(other);
            }
            return false;
        }

        public bool Equals(SearchPhraseFeedUpdateHandler other)
        {
            // The phrase comparison uses string content and is case-sensitive, and two null
            // phrases count as equal.
            return other.handler == handler && other.searchPhrase == searchPhrase;
        }

        public override int GetHashCode()
        {
            // Each field's hash is folded in turn by multiplying the running value and adding. A
            // null field adds 0, so equal pairs always give equal hashes.
            var hashCode = 929684751;
            hashCode = hashCode * -1521134295 + EqualityComparer<DataFeedUpdateHandler?>.Default.GetHashCode(handler);
            hashCode = hashCode * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(searchPhrase);
            return hashCode;
        }

        public static bool operator ==(SearchPhraseFeedUpdateHandler a, SearchPhraseFeedUpdateHandler b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(SearchPhraseFeedUpdateHandler a, SearchPhraseFeedUpdateHandler b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            // The null-conditional accesses let a default or partly null instance print empty
            // fields instead of throwing.
            return $"Handler: {handler?.Method} - {handler?.Target} ({handler?.GetHashCode()}), SearchPhrase: {searchPhrase} ({searchPhrase?.GetHashCode()}), HashCode: {GetHashCode()}";
        }
    }
}
