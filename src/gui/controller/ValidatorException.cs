using System;

namespace CRS290NET.gui.controller {
    /// <summary>
    /// Validator Exception base class
    /// </summary>
    public class ValidatorException : ApplicationException
    {

        /// <summary>
        /// Validation errors carry a translated message from the resources.
        /// </summary>
        public ValidatorException(String message) : base (message) {

        }

    }


    /// <summary>
    /// Name Validator Exception subclass
    /// </summary>
    public class NameValidatorException : ValidatorException 
    {
        
        public NameValidatorException() : base (CRS290NET.Properties.Resources.nameError){ 
        }
    }

    /// <summary>
    /// Comunicator Type Exception subclass
    /// </summary>
    public class ComunicatorTypeException : ValidatorException 
    {
        
        public ComunicatorTypeException() : base (CRS290NET.Properties.Resources.comunicatorAreaError){ 
        
        }
    }

    /// <summary>
    /// Hours Exception subclass
    /// </summary>
    public class HoursException : ValidatorException {

        public HoursException() : base (CRS290NET.Properties.Resources.hoursError) {
        }
    }

    /// <summary>
    /// Device Code Exception subclass
    /// </summary>
    public class DeviceCodeException : ValidatorException {

        public DeviceCodeException() : base (CRS290NET.Properties.Resources.deviceCodeError) {
        }
    }

    /// <summary>
    /// Image Import Exception subclass
    /// </summary>
    public class ImageImportException : ApplicationException {

        /// <summary>
        /// This derives from ApplicationException directly, so a catch for ValidatorException does
        /// not catch it.
        /// </summary>
        public ImageImportException () : base (CRS290NET.Properties.Resources.importImageError) {
        }
    }

    /// <summary>
    /// Wrong Password Exception subclass
    /// </summary>
    public class OkPasswordException : ValidatorException {

        public OkPasswordException () : base (CRS290NET.Properties.Resources.wrongPasswordError) {
        }
    }
}
