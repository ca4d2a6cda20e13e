/*
 * Holds a format string for the marked member, stored exactly as given.
 */
using System;

namespace FenrefenEngine
{
    public class FormatAttribute : Attribute
    {
        public readonly string FormatString;

        public FormatAttribute(string formatString)
        {
            FormatString = formatString;
        }
    }
}
