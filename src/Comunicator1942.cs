/*
 * Limits for the COM_1942 type, the only type here with capacity in SAI_PARTIALIZED: 8 LIGHTS, 40
 * CONFORT, 32 SCENARI and one each in SAI and SAI_PARTIALIZED. Together with COM_1913, it is one
 * of the two types for which isCreditConfigured can return true.
 */
using System;

namespace CRS290NET
{
    public class Comunicator1942 : Comunicator
    {
        public override int getMaxDevices(DeviceAreas area)
        {
            int result = 0;
            if (area == DeviceAreas.LIGHTS)
            {
                result = 8;
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = 40;
            }
            if (area == DeviceAreas.SAI)
            {
                result = 1;
            }
            if (area == DeviceAreas.SAI_PARTIALIZED)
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
        /// LIGHTS uses a GR prefix here rather than the R of the 1941 types. The other areas match
        /// those types, and SAIPAR is added for SAI_PARTIALIZED.
        /// </summary>
        public override string suggestDeviceCode(DeviceAreas area)
        {
            String result = "";
            if (area == DeviceAreas.LIGHTS)
            {
                result = "GR";
            }
            if (area == DeviceAreas.CONFORT)
            {
                result = "C";
            }
            if (area == DeviceAreas.SAI)
            {
                result = "SAI";
            }
            if (area == DeviceAreas.SAI_PARTIALIZED)
            {
                result = "SAIPAR";
            }
            if (area == DeviceAreas.SCENARI)
            {
                result = "SC";
            }
            return result;
        }

        /// <summary>
        /// False only for SAI; SAI_PARTIALIZED reports true even though it also has a single slot.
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
            return ComunicatorTypes.COM_1942;
        }
    }
}
