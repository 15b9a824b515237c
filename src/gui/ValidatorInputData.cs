/*
 * Checks user input for names, phone numbers, passwords, communicator types, device codes,
 * temperatures and hours. Each public method returns normally when the input is acceptable and
 * otherwise throws an exception type specific to that field, so callers learn which field failed
 * through try/catch. Most numeric checks work by parsing inside a try block and rethrowing any
 * failure or out-of-range value as the field's own exception. Device codes and entered passwords
 * are compared against values the Comunicator supplies.
 */
using System;
using CRS290NET.Properties;
using CRS290NET.gui;
using CRS290NET.gui.controller;

namespace CRS290NET.gui
{
    class ValidatorInputData
    {
        public static void validateName(String name)
        {
            // Only a leading space is rejected; a name with spaces inside it or at its end passes.
            if (name == null || name.Length <= 0)
            {
                throw new NameValidatorException();
            }
            else if (name.StartsWith(" "))
            {
                throw new NameValidatorException();
            }
        }

        public static void validatePhoneNumber(String phoneNumber)
        {
            if (phoneNumber == null || phoneNumber.Length <= 0)
            {
                throw new PhoneNumberValidatorException();
            }
            else
            {
                try
                {
                    // The parsed value is discarded, and only success matters. A number with
                    // leading zeros passes, while one too large for a long raises
                    // OverflowException and is rejected like a non-digit.
                    long l = Int64.Parse(phoneNumber);
                }
                catch (Exception)
                {
                    throw new PhoneNumberValidatorException();
                }
                
            }


           
        }

        public static void validatePassword(String password, String confirmPassword)
        {
            // Length is checked before content, so a too-short entry fails with
            // ComunicatorPasswordException even when it isn't numeric.
            if (password == null || password.Length < Constants.PASSWORD_MIN_DIGITS || password.Length > Constants.PASSWORD_MAX_DIGITS)
            {
                throw new ComunicatorPasswordException();
            }
            else
            {
                // A password that is not numeric throws the same exception as a mismatch with the
                // confirmation.
                if (isOnlyNumber(password))
                {
                    if (confirmPassword == null || confirmPassword.Length <= 0)
                    {
                        throw new ComunicatorConfirmPasswordException();
                    }
                    
                    else if (password.CompareTo(confirmPassword) != 0)
                    {
                        throw new ComunicatorCheckPasswordException();
                    }
                }
                else
                {
                    throw new ComunicatorCheckPasswordException();
                }
                
            }

        }

        public static void validateType(int itemIndex)
        {
            if(itemIndex<0 || itemIndex>=Comunicator.TYPES.Length)
            {                
               throw new ComunicatorTypeException();
            }
        }


        public static void validateCode(Comunicator comunicator, DeviceAreas area, String code)
        {
            if (code == null || code.Length <= 0)
            {
                throw new DeviceCodeException();
            }

            // This is the prefix an accepted code must start with; for COM_01941_TP a code may
            // start with GR instead.
            String codeDevice = comunicator.suggestDeviceCode(area);
            String suggestedGRcode = "GR";



            if (!code.StartsWith(codeDevice))
            {
                if (!(comunicator.getType() == ComunicatorTypes.COM_01941_TP && code.StartsWith(suggestedGRcode)))
                {

                    throw new DeviceCodeException();
                }
            }
            // if contains number
            if (comunicator.containsInteger(area))
            {
                String suffix;
                // For a TP code starting with GR, the suffix is what follows GR; otherwise it is
                // what follows the device prefix. For example, GR5 gives 5.
                if(comunicator.getType()==ComunicatorTypes.COM_01941_TP && code.StartsWith(suggestedGRcode))
                {                      
                      suffix = code.Substring(suggestedGRcode.Length);                                            
                }
                else
                    suffix = code.Substring(codeDevice.Length);                
                try
                {
                    // An empty or non-numeric suffix makes Parse throw, and the catch below turns
                    // that into DeviceCodeException. Range failures thrown inside the try are
                    // rethrown the same way.
                    int n = Int32.Parse(suffix);
                    if (comunicator.getType() == ComunicatorTypes.COM_01941_TP)
                    {
                        // With the device prefix, LIGHTS allows 1 to 2 and other areas allow 1 to
                        // getMaxDevices. With GR, codes GR1 to GR8 pass and GR9 fails.
                        if (code.StartsWith(codeDevice))
                        {
                            if (area == DeviceAreas.LIGHTS)
                            {
                                if (n < 1 || n > 2)
                                    throw new DeviceCodeException();
                            }
                            else
                            {
                                if (n < 1 || n > comunicator.getMaxDevices(area))
                                    throw new DeviceCodeException();
                            }



                        }
                        else
                        {
                            if (n < 1 || n > 8)
                                throw new DeviceCodeException();

                        }



                    }
                    else
                    {
                        if (n < 1 || n > comunicator.getMaxDevices(area))
                        {
                            throw new DeviceCodeException();
                        }
                    }



                }
                catch (Exception)
                {
                    throw new DeviceCodeException();
                }

            }
            else // if it's a not integer device
            {
                // Without a number the code must equal the prefix exactly, so a code that adds any
                // characters after it fails.
                if (!code.Equals(codeDevice))
                {
                    throw new DeviceCodeException();
                }

            }



        }

        public static void validateTemperature(String temperature)
        {
            if (temperature == null || temperature.Length == 0 || temperature.StartsWith(" "))
            {
                throw new TemperatureException();
            }
            int n = temperature.IndexOf(".");
            if (n != -1)
            {
                // Normalising the point to a comma lets 21.5 and 21,5 go through the same checks.
                temperature = temperature.Replace(".", ",");
            }
            n = temperature.IndexOf(",");
            if (n != -1)
            {
                // Everything after the first comma counts as the fraction: 21,5 passes, but 21,55
                // has two digits and fails.
                String dec = temperature.Substring(n + 1);
                if (dec.Length > 1)
                {
                    throw new TemperatureException();
                }
            }
                       
            
            try
            {
                // The point was turned into a comma above, so the comma is the decimal mark.
                double d = Double.Parse(temperature, new System.Globalization.CultureInfo("it-IT"));
                // Values equal to either bound pass; only values strictly outside the bounds are
                // rejected.
                if (d > Constants.TEMPERATURE_UPPER_BOUND || d < Constants.TEMPERATURE_LOWER_BOUND)
                {
                    throw new TemperatureException();
                }
            }
           
            catch (FormatException)
            {                
                throw new TemperatureException();
            }

           
        }


        public static void validateHours(String hours)
        {
            if (hours == null || hours.Length <= 0 || hours.StartsWith(" "))
            {
                throw new HoursException();
            }
            else
            {
                try
                {
                    // The bounds are inclusive. The HoursException thrown here is caught below and
                    // replaced by a new one of the same type.
                    int n = Int32.Parse(hours);
                    if (n > Constants.HOURS_UPPER_BOUND || n < Constants.HOURS_LOWER_BOUND)
                    {
                        throw new HoursException();
                    }

                }
                catch (Exception)
                {
                    throw new HoursException();
                }
            }

        }

        public static void validateInsertPassword(Comunicator comunicator, String password)
        {
            if (password == null || password.Length <= 0 || password.StartsWith(" "))
            {                
                throw new PasswordException();
            }
            else
            {
                try
                {
                    // The passwords are compared as numbers, not text, so an entry of 0123 matches
                    // a stored password of 123. A stored password that isn't numeric makes every
                    // entry fail.
                    long insertPassword = Int64.Parse(password);
                    long cPassword = Int64.Parse(comunicator.Password);
                    if (insertPassword != cPassword)
                    {
                        throw new PasswordException();
                    }

                }
                catch (Exception)
                {
                    throw new PasswordException();
                }
            }
        }




        /// <summary>
        /// Returns true when the whole text parses as a long and false on a FormatException.
        /// </summary>
        private static Boolean isOnlyNumber(String text)
        {
            Boolean isNumber = false;
            try
            {
                long n = Int64.Parse(text);
                isNumber = true;
            }
            catch (FormatException)
            {
                isNumber = false;
            }
            return isNumber;
        }

    }
}
