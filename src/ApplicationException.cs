using System;

namespace CRS290NET
{
    /// <summary>
    /// Application Exception base class
    /// </summary>
    public class ApplicationException : Exception
    {

        private String message;

        /// <summary>
        /// Returns the message
        /// </summary>
        public override string Message
        {
            get
            {
                // The message is kept in its own field because the constructor does not pass it to
                // the base Exception.
                return message;
            }
        }

        public ApplicationException(String message)
        {
            this.message = message;
        }

    }
}
