namespace CRS290NET
{
    public enum DeviceAreas
    {
        // dispositivi
        LIGHTS = 0, CONFORT = 1, SCENARI = 2, SAI = 3,
        // dispositivi ma solo partializzabili
        SAI_PARTIALIZED = 4,
        SIM = 5, NO_AREA = 6
    }
}
