/*
 * Limits for the COM_01941_RF type: two LIGHTS devices and four CONFORT devices, with no capacity
 * in any other area.
 */
using System;

namespace CRS290NET
{
    public class Comunicator1941RF : Comunicator
    {
        public override int getMaxDevices(DeviceAreas area)
        {
            int result = 0;
            if (area == DeviceAreas.LIGHTS)
            {
                result = 2;
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = 4;
            }
            return result;
        }

        /// <summary>
        /// Returns bare prefixes without a digit, unlike Comunicator1913; areas without capacity
        /// get an empty string.
        /// </summary>
        public override string suggestDeviceCode(DeviceAreas area)
        {
            String result = "";
            if (area == DeviceAreas.LIGHTS)
            {
                result = "R";
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = "C";
            }
            return result;
        }


        /// <summary>
        /// Reports true for every area, including areas with no capacity.
        /// </summary>
        public override bool containsInteger(DeviceAreas area)
        {
            return true;
        }

        public override ComunicatorTypes getType()
        {
            return ComunicatorTypes.COM_01941_RF;
        }
    }
}
