// Stand-in for Sage.Diagnostics.ArgumentValidator of the maker's Sage.Diagnostics library: argument checks that throw.
using System;

namespace Sage.Diagnostics
{
    public static class ArgumentValidator
    {
        /// <summary>Throws ArgumentNullException for null and ArgumentException for an empty string.</summary>
        public static void ValidateNonEmptyString(string value, string argumentName, string source)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName, source);
            }
            if (value.Length == 0)
            {
                throw new ArgumentException(source + ": the string is empty.", argumentName);
            }
        }

        /// <summary>Throws ArgumentNullException for null.</summary>
        public static void ValidateNonNullReference(object value, string argumentName, string source)
        {
            if (value == null)
            {
                throw new ArgumentNullException(argumentName, source);
            }
        }
    }
}
