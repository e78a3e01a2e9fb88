/*
 * Argument checks that throw: ArgumentNullException for null, ArgumentException for a null or
 * empty string, each carrying only the given message.
 */
using System;

namespace QuareFen.Wpf
{
    /// <summary>
    /// Argument checks that throw with the caller's message.
    /// </summary>
    public static class Guard
    {
        public static void ArgumentIsNotNull(object argument, string message)
        {
            if (argument == null)
            {
                // The parameter name is passed as null, so the exception names no parameter.
                throw new ArgumentNullException(null, message);
            }
        }

        public static void ArgumentIsNotNullOrEmpty(string argument, string message)
        {
            if (string.IsNullOrEmpty(argument))
            {
                throw new ArgumentException(message);
            }
        }
    }
}
