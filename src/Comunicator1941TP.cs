/*
 * Limits for the COM_01941_TP type: 10 LIGHTS, 40 CONFORT, 32 SCENARI and one SAI device. Any
 * other area, SAI_PARTIALIZED included, gets 0.
 */
using System;

namespace CRS290NET
{
    public class Comunicator1941TP : Comunicator
    {
        public override int getMaxDevices(DeviceAreas area)
        {
            int result = 0;
            if (area == DeviceAreas.LIGHTS)
            {
                result = 10;
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = 40;
            }
            if (area == DeviceAreas.SAI)
            {
                result = 1;
            }
            if (area == DeviceAreas.SCENARI)
            {
                result = 32;
            }
            return result;
        }

        /// <summary>
        /// Code prefix per area. SAI, the single-slot area, gets its full code, and areas without
        /// capacity get an empty string.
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
            if (area == DeviceAreas.SAI)
            {
                result = "SAI";
            }
            if (area == DeviceAreas.SCENARI)
            {
                result = "SC";
            }
            return result;
        }

        /// <summary>
        /// False only for SAI, and true for every other area, including those with no capacity.
        /// </summary>
        public override bool containsInteger(DeviceAreas area)
        {
            bool result = true;
            if (area == DeviceAreas.SAI)
            {
                result = false;
            }
            return result;
        }

        public override ComunicatorTypes getType()
        {
            return ComunicatorTypes.COM_01941_TP;
        }
    }
}
