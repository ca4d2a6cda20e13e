/*
 * Turns objects into short values for debug display: names for slots and users, boxed values for
 * fields, the type name for other world elements, and the object itself otherwise.
 */
using Elements.Core;

namespace FenrefenEngine
{
    public static class DebugHelper
    {
        /// <summary>
        /// Checks run in order, so the generic IWorldElement case applies only to elements that are
        /// not a Slot, User or IField.
        /// </summary>
        public static object ToStringWrap(this object obj)
        {
            if (obj is null)
                return null;
            else if (obj is Slot slot)
                return $"Slot: {slot.Name}\nParent: {slot.Parent?.Name}";
            else if (obj is User user)
                return "User: " + user.UserName;
            else if (obj is IField field)
                return field.BoxedValue;
            else if (obj is IWorldElement)
                return obj.GetType().Name;
            return obj;
        }
    }
}
