/*
 * Comparison helpers that turn two object operands into a boolean. Apart from string equality,
 * every result comes from the first operand's IComparable.CompareTo, so non-string operands must
 * implement IComparable or the cast throws.
 */
using System;

namespace BrivaNix.CoreBlocks.Utils
{
    public static class ComparisonUtils
    {
        public static bool CompareEqual(Object a, Object b)
        {
            // Strings use ordinal == here, while the ordering methods below use string's
            // culture-sensitive CompareTo.
            if (a is string && b is string)
                return a as string == b as string;
            else
                return (int)((IComparable)a).CompareTo((IComparable)b) == 0;
        }

        public static bool CompareNotEqual(Object a, Object b)
        {
            if (a is string && b is string)
                return a as string != b as string;
            else
                return (int)((IComparable)a).CompareTo((IComparable)b) != 0;
        }

        /// <summary>
        /// Only the sign of CompareTo matters: comparing 5 with 3 gives a positive value, hence
        /// true.
        /// </summary>
        public static bool CompareMoreThan(Object a, Object b)
        {
            return (int)((IComparable)a).CompareTo((IComparable)b) > 0;
        }

        public static bool CompareLessThan(Object a, Object b)
        {
            return (int)((IComparable)a).CompareTo((IComparable)b) < 0;
        }

        public static bool CompareMoreThanOrEqual(Object a, Object b)
        {
            return (int)((IComparable)a).CompareTo((IComparable)b) >= 0;
        }

        public static bool CompareLessThanOrEqual(Object a, Object b)
        {
            return (int)((IComparable)a).CompareTo((IComparable)b) <= 0;
        }
    }
}
