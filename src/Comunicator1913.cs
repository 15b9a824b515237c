/*
 * Limits for the COM_1913 type: one device each in LIGHTS and CONFORT, and none in any other area.
 */
using System;

namespace CRS290NET
{
    public class Comunicator1913 : Comunicator
    {
        public override int getMaxDevices(DeviceAreas area)
        {
            int result = 0;
            if (area == DeviceAreas.LIGHTS || area == DeviceAreas.CONFORT)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Fixed codes that already end in a digit, matching the single slot per area; any other
        /// area gets an empty string.
        /// </summary>
        public override string suggestDeviceCode(DeviceAreas area)
        {
            String result = "";
            if (area == DeviceAreas.LIGHTS)
            {
                result = "R1";
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = "C1";
            }
            return result;
        }


        /// <summary>
        /// Reports false for every area.
        /// </summary>
        public override bool containsInteger(DeviceAreas area)
        {
            return false;
        }

        public override ComunicatorTypes getType()
        {
            return ComunicatorTypes.COM_1913;
        }
    }
}
