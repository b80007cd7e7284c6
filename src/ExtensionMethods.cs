using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Null-check helpers work on a null receiver because extension methods are static calls.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Adds method to readily perform null check on a variable/property value/etc.
        /// </summary>
        /// <param name="source">Object to check null on</param>
        /// <returns>Result of check as Boolean</returns>
        public static bool IsNull(this object source)
        {
            return (source == null);
        }

        /// <summary>
        /// Adds method to readily perform not null check on a variable/property value/etc.
        /// </summary>
        /// <param name="source">Object to check for null on</param>
        /// <returns>Result of check as Boolean</returns>
        public static bool IsNotNull(this object source)
        {
            return !(source == null);
        }

        /// <summary>
        /// Checks if one string contains another case insensitive.
        /// </summary>
        /// <param name="source">String object that you want search through.</param>
        /// <param name="value">String object that you want to find.</param>
        /// <returns>Returns true is source contain the value. Otherwise it will return false.</returns>
        public static bool ContainsCaseInsensitive(this String source, String value)
        {
            if ((source == null) || (value == null))
            {
                return false;
            }
            // Uses invariant culture ignoring case; an empty value always matches because IndexOf
            // returns 0.
            if (source.IndexOf(value, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
