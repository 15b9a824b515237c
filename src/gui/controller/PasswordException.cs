/*
 * Validation error whose message is the localized passwordIncorrectError resource text.
 */
using CRS290NET.Properties;

namespace CRS290NET.gui.controller
{
    public class PasswordException : ValidatorException
    {
        public PasswordException() : base(Resources.passwordIncorrectError) { }
    }
}
