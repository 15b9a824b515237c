/*
 * Declares option enumerations for communicators, credit requests, credit presets and languages;
 * ES is 5, which breaks the sequence.
 */
using CRS290NET.gui;
using System.Xml.Serialization;

namespace CRS290NET
{
    public enum ComunicatorTypes
    {
        COM_1942, COM_01941_TP, COM_01941_RF, COM_1913, COM_EMPTY
    }

    public enum CreditRequestType
    {
        CALL, SMS,
    }

    public enum CreditPreset
    {
        CUSTOM, TIM, VODAFONE, WIND,
    }

    public enum ComunicatorLanguages
    {
        IT, EN, ES = 5
    }
}
