/*
 * Validation error for phone numbers, carrying a fixed message from the resources.
 */
namespace CRS290NET.gui.controller
{
    public class PhoneNumberValidatorException : ValidatorException
    {
        public PhoneNumberValidatorException()
            : base(CRS290NET.Properties.Resources.comunicatorPhoneNumberError) 
        {
        }
    }
}
