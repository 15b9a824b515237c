/*
 * Validation error whose message is the localized communicator password check text, and which
 * handlers of ValidatorException catch.
 */
using CRS290NET.Properties;

namespace CRS290NET.gui.controller {
                public class ComunicatorCheckPasswordException : ValidatorException {
                
                public ComunicatorCheckPasswordException()
                    : base (CRS290NET.Properties.Resources.comunicatorCheckPasswordError) {
            
        }
        
    }
}
