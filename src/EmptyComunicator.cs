/*
 * Placeholder type COM_EMPTY with no capacity in any area, so canAddDevice is always false for it;
 * Comunicator.getComunicator never creates it.
 */
namespace CRS290NET
{
    public class EmptyComunicator : Comunicator
    {
        public override int getMaxDevices(DeviceAreas area)
        {
            return 0;
        }

        public override string suggestDeviceCode(DeviceAreas area)
        {
            return "";
        }

        public override bool containsInteger(DeviceAreas area)
        {
            return true;
        }

        public override ComunicatorTypes getType()
        {
            return ComunicatorTypes.COM_EMPTY;
        }
    }
}
