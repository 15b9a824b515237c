/*
 * Validation error whose message is the localized wrongPasswordError resource text.
 */
using CRS290NET.Properties;

namespace CRS290NET.gui.controller
{
    public class WrongPasswordException : ValidatorException
    {
        public WrongPasswordException() : base(Resources.wrongPasswordError) { }
    }
}
