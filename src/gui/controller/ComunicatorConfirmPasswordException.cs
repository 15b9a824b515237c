using CRS290NET.Properties;

namespace CRS290NET.gui.controller {
                /// <summary>
                /// Validation failure carrying the localized communicator confirm password error
                /// text.
                /// </summary>
                public class ComunicatorConfirmPasswordException : ValidatorException {
                
                public ComunicatorConfirmPasswordException()
                    : base(CRS290NET.Properties.Resources.comunicatorConfirmPasswordError) {
            
        }
        
    }
}
