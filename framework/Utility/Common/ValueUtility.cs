using System;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// Argument checks that throw the matching Argument* exception.
    /// </summary>
    public static class ValueUtility
    {
        /// <summary>Throws ArgumentNullException when the value is null.</summary>
        public static void AssertNotNullObject(string name, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>Throws ArgumentNullException when the value is null, ArgumentException when it is empty.</summary>
        public static void AssertNotEmptyOrNullString(string name, string value)
        {
            AssertNotNullObject(name, value);
            if (value.Length == 0)
            {
                throw new ArgumentException("The value must not be empty.", name);
            }
        }

        /// <summary>Throws ArgumentOutOfRangeException when the value is not between min and max, both included.</summary>
        public static void AssertValueIsInRange(int value, int min, int max)
        {
            if (value < min || value > max)
            {
                throw new ArgumentOutOfRangeException("value", value, String.Format("The value must be between {0} and {1}.", min, max));
            }
        }

        /// <summary>True when the string has at least one character.</summary>
        public static bool IsNotEmptyOrNullString(this string value)
        {
            return !String.IsNullOrEmpty(value);
        }
    }
}
