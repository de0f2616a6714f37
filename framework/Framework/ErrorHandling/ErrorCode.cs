using System;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>
    /// A type-safe enumeration of error codes. Each code carries its message text with {0}-style
    /// places for the arguments passed where the error is raised; derived classes add the codes of
    /// their own area.
    /// </summary>
    public class ErrorCode
    {
        /// <summary>A component could not be initialised.</summary>
        public static readonly ErrorCode ComponentInitializationError =
            new ErrorCode("ComponentInitializationError", "The component could not be initialized: {0}");

        /// <summary>
        /// Creates a code.
        /// </summary>
        /// <param name="name">The code's name.</param>
        /// <param name="message">The message text, with {0}-style places for the arguments.</param>
        protected ErrorCode(string name, string message)
        {
            Name = name;
            Message = message;
        }

        /// <summary>The code's name.</summary>
        public string Name { get; private set; }

        /// <summary>The message text, with {0}-style places for the arguments.</summary>
        public string Message { get; private set; }

        /// <summary>
        /// Formats the message with the given arguments. Arguments the text has no place for are
        /// ignored; places with no argument stay empty.
        /// </summary>
        public string Format(object[] args)
        {
            object[] values = new object[Math.Max(10, args == null ? 0 : args.Length)];
            if (args != null)
            {
                Array.Copy(args, values, args.Length);
            }
            return String.Format(Message, values);
        }

        /// <summary>Returns the code's name.</summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
