/*
 * Gathers the shared vocabulary for configuring module channels: engineering-unit symbol strings,
 * numeric codes for input types, ranges and sensor types, a factory for RangeTypeValue scaling
 * records, a rounded Celsius-to-Fahrenheit conversion, and protected builders for per-channel tag
 * names. Each channel tag name is made by appending a fixed suffix to the "Ch" prefix from
 * GetChString, so all of them change together if that prefix changes.
 */
using System;

namespace TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel
{
    public class ChannelCommon : HelperBase
    {
        //Engineering Units
        public const string ENGINEERINGUNIT_VOLTAGE = "V";
        public const string ENGINEERINGUNIT_CURRENT = "mA";
        public const string ENGINEERINGUNIT_C = "°C";
        public const string ENGINEERINGUNIT_F = "°F";
        public const string ENGINEERINGUNIT_CONST_EU = "EU";
        public const string ENGINEERINGUNIT_OHMS = "Ω";
        public const string ENGINEERINGUNIT_PERCENTAGE = "%";

        /// <summary>
        /// Codes are not sequential: Current shares the value 6 with
        /// ChannelInputRange_Current.mA_0TO20, and Thermocouple shares 29 with
        /// SensorTypeList_Thermocouple.TYPE_J.
        /// </summary>
        public enum InputTypeList
        {
            Current = 6,
            Voltage = 0,
            RTD = 8,
            Resistance = 23,
            Thermocouple = 29,
        }

        /// <summary>
        /// Current range codes 6 and 7 follow the voltage codes 0 to 5, so the two range enums
        /// never share a value.
        /// </summary>
        public enum ChannelInputRange_Current
        {
            mA_0TO20 = 6,
            mA_4TO20 = 7
        }

        public enum ChannelInputRange_Voltage
        {
            VOLTAGE_0 = 0,
            VOLTAGE_1 = 1,
            VOLTAGE_2 = 2,
            VOLTAGE_3 = 3,
            VOLTAGE_4 = 4,
            VOLTAGE_5 = 5,
        }
        /// <summary>
        /// Codes run from 0 to 29, with every two-wire variant even and its three-wire twin the
        /// next odd number, so the low bit gives the wire count.
        /// </summary>
        public enum SensorTypeList_RTD
        {
            RTD100OHMS_WIRE2=0,
            RTD100OHMS_WIRE3=1,
            RTD200OHMS_WIRE2=2,
            RTD200OHMS_WIRE3=3,
            RTD500OHMS_WIRE2=4,
            RTD500OHMS_WIRE3=5,
            RTD1000OHMS_WIRE2=6,
            RTD1000OHMS_WIRE3=7,
            RTD100OHMS3916_WIRE2=8,
            RTD100OHMS3916_WIRE3=9,
            RTD200OHMS3916_WIRE2=10,
            RTD200OHMS3916_WIRE3=11,
            RTD500OHMS3916_WIRE2=12,
            RTD500OHMS3916_WIRE3=13,
            RTD1000OHMS3916_WIRE2=14,
            RTD1000OHMS3916_WIRE3=15,
            RTD120OHMS618_WIRE2=16,
            RTD120OHMS618_WIRE3=17,
            RTD200OHMS618_WIRE2=18,
            RTD200OHMS618_WIRE3=19,
            RTD500OHMS618_WIRE2=20,
            RTD500OHMS618_WIRE3=21,
            RTD1000OHMS618_WIRE2=22,
            RTD1000OHMS618_WIRE3=23,
            RTD120OHMS_WIRE2 = 24,
            RTD120OHMS_WIRE3=25,
            RTD10OHMS_WIRE2=26,
            RTD10OHMS_WIRE3 = 27,
            RTD604OHMS_WIRE2=28,
            RTD604OHMS_WIRE3=29
        }
        /// <summary>
        /// Uses the same even two-wire, odd three-wire pairing as the RTD list, over the codes 0 to
        /// 11.
        /// </summary>
        public enum SensorTypeList_Resistance
        {
            RESISTANCE250OHMS_WIRE2=0,
            RESISTANCE250OHMS_WIRE3=1,
            RESISTANCE500OHMS_WIRE2 = 2,
            RESISTANCE500OHMS_WIRE3 =3,
            RESISTANCE1000OHMS_WIRE2=4,
            RESISTANCE1000OHMS_WIRE3=5,
            RESISTANCE2000OHMS_WIRE2=6,
            RESISTANCE2000OHMS_WIRE3=7,
            RESISTANCE3000OHMS_WIRE2=8,
            RESISTANCE3000OHMS_WIRE3=9,
            RESISTANCE4000OHMS_WIRE2=10,
            RESISTANCE4000OHMS_WIRE3=11
        }
        /// <summary>
        /// Codes start at 29 rather than 0 and run through 37.
        /// </summary>
        public enum SensorTypeList_Thermocouple
        {
            TYPE_J = 29,
            TYPE_K = 30,
            TYPE_T = 31,
            TYPE_E = 32,
            TYPE_R = 33,
            TYPE_S = 34,
            TYPE_B = 35,
            TYPE_N = 36,
            TYPE_C = 37
        }
        /// <summary>
        /// The parameter order (high signal, low signal, high engineering, low engineering) differs
        /// from the initializer order, so positional callers must follow the signature; being
        /// virtual, a derived class can replace the record it builds.
        /// </summary>
        public virtual RangeTypeValue BuildInputValue(float hs, float ls, float he, float le)
        {
            return new RangeTypeValue() {HighSignal=hs,  HighEngineering = he, LowEngineering = le, LowSignal = ls };
        }
        #region Method Conversion
        /// <summary>
        /// Converting the Celsius To Fahrenheit Sample
        /// </summary>
        /// <param name="Value">Celsius</param>
        /// <returns>Fahrenheit</returns>
        public float ConvertFromCelsius(float Value)
        {
            // The multiply is done in double and then rounded to a whole degree with Math.Round's
            // default ties-to-even, so 25 gives 77 and 37 gives 98.6, which becomes 99; fractional
            // Fahrenheit is always lost.
            return (float)Math.Round(((Value * 1.8) + 32), 0);
        }
        #endregion
        #region Tag Name Convention

        /// <summary>
        /// "D1" only sets a minimum of one digit, so 3 gives "Ch3", 12 gives "Ch12" and -1 gives
        /// "Ch-1"; every channel tag helper below appends its suffix to this, e.g.
        /// GetHighSignalString(2) returns "Ch2HighSignal".
        /// </summary>
        protected string GetChString(int iChannel)
        {
            return string.Format("Ch{0:D1}", iChannel);
        }
        protected string GetChannelInputTypeString(int iChannel)
        {
            return this.GetChString(iChannel) + "RangeType";
        }
        protected string GetChannelWireRTDString(int iChannel)
        {
            return this.GetChString(iChannel) + "ThreeWireRTD";
        }
        protected string GetChannelAlarmsEnString(int iChannel)
        {
            return this.GetChString(iChannel) + "AlarmsEn";
        }
        protected string GetChannelProcessAlarmLatchString(int iChannel)
        {
            return this.GetChString(iChannel) + "ProcessAlarmLatch";
        }
        protected string GetChannelRateAlarmLatchString(int iChannel)
        {
            return this.GetChString(iChannel) + "RateAlarmLatch";
        }
        /// <summary>
        /// This is the only tag name with no channel prefix, so it names one value for the whole
        /// module.
        /// </summary>
        protected string GetTempModeString()
        {
            return "TempMode";
        }
        protected string GetCyclicLeadDisableString(int iChannel)
        {
            return this.GetChString(iChannel) + "CyclicLeadDisable";
        }
        /// <summary>
        /// Yields the channel's data tag, e.g. channel 0 gives "Ch0Data".
        /// </summary>
        protected string GetEngineeringUnitsString(int iChannel)
        {
            return this.GetChString(iChannel) + "Data";
        }
        protected string GetHighSignalString(int iChannel)
        {
            return this.GetChString(iChannel) + "HighSignal";
        }
        protected string GetLowSignalString(int iChannel)
        {
            return this.GetChString(iChannel) + "LowSignal";
        }
        protected string GetHighEngineeringString(int iChannel)
        {
            return this.GetChString(iChannel) + "HighEngineering";
        }
        protected string GetLowEngineeringString(int iChannel)
        {
            return this.GetChString(iChannel) + "LowEngineering";
        }
        #endregion
    }
}
