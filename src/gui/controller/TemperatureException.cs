/*
 * Validation error with the localized temperature message, caught by ValidatorException handlers.
 */
using CRS290NET.Properties;

namespace CRS290NET.gui.controller {
                public class TemperatureException : ValidatorException {
                
                public TemperatureException()
                    : base(CRS290NET.Properties.Resources.temperatureError) {
            
        }
        
    }
}
