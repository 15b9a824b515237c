/*
 * Validation error that carries the localized communicator password message and is caught as a
 * ValidatorException.
 */
using CRS290NET.Properties;

namespace CRS290NET.gui.controller {
                public class ComunicatorPasswordException : ValidatorException {
                
                public ComunicatorPasswordException()
                    : base(CRS290NET.Properties.Resources.comunicatorPasswordError) {
            
        }
        
    }
}
