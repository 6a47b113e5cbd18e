/*
 * Keeps each channel's input settings of an analog input module consistent. The range code stored
 * under a channel's input-type setting decides its signal class, sensor list, units and
 * signal/engineering limits: codes 0–5 are voltage, 6–7 current, 8–22 RTD, 23–28 resistance, and
 * every other code thermocouple. BufferRangeTypeList holds one limit entry per code 0–37 and is
 * indexed by that code. The setters write the range code (and, for RTD and resistance, the 2-wire
 * versus 3-or-4-wire flag) and then call UpdateChannelValue. That method rebuilds the table and
 * copies the code's limits into the channel, passing temperature limits through ConvertFromCelsius
 * when the temperature mode is 1. The list getters feed the pickers with Value/Name pairs or
 * blanks, and the ...Disbale getters report which controls apply to the current code.
 */
using System;
using System.Collections.Generic;

namespace TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel
{
    public class ChannelConfiguration : ChannelCommon
    {

        /// <summary>
        /// Limit table indexed directly by the range code: entry n belongs to code n, so the order
        /// of the Add calls in InitializeBuffer is what ties limits to codes. It is public and
        /// mutable, but every method here that reads it calls InitializeBuffer first, so changes
        /// made to it elsewhere are discarded on the next read.
        /// </summary>
        public List<RangeTypeValue> BufferRangeTypeList = new List<RangeTypeValue>();
        #region Initialize functions

        /// <summary>
        /// Rebuilds the table with exactly 38 entries, one per code 0–37. The Clear keeps that
        /// count fixed however often this runs; without it every call would append another 38
        /// entries.
        /// </summary>
        public void InitializeBuffer()
        {
            BufferRangeTypeList.Clear();
            // Codes 0–5 are the voltage ranges, in the same order as the names in
            // GetInputRangeList; for example code 3 is built from 5 and 1 for "1 V to 5 V".
            BufferRangeTypeList.Add(BuildInputValue(0.05f, -0.05f, 0.05f, -0.05f));
            BufferRangeTypeList.Add(BuildInputValue(0.15f, -0.15f, 0.15f, -0.15f));
            BufferRangeTypeList.Add(BuildInputValue(5f, 0f, 5f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(5f, 1f, 5f, 1f));
            BufferRangeTypeList.Add(BuildInputValue(10f, 0f, 10f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(10f, -10f, 10f, -10f));
            // Codes 6 and 7 are the current ranges and the only entries whose last two arguments
            // differ from the first two. The 20 mA span (low end 0 or 4) is paired with 100 and 0,
            // which fits the percentage units SetInputType gives current channels.
            BufferRangeTypeList.Add(BuildInputValue(20f, 0f, 100f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(20f, 4f, 100f, 0f));
            // Codes 8–22 are the RTD codes. GetSensorType maps code c to sensor entries 2 × (c −
            // 8) and the next one, so code 8 lines up with "100 Ω PT 385" and code 22 with "604 Ω
            // Ni-Fe 518". Their values go through ConvertFromCelsius in temperature mode 1.
            BufferRangeTypeList.Add(BuildInputValue(850f, -200f, 850f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(850f, -200f, 850f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(850f, -200f, 850f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(850f, -200f, 850f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(630f, -200f, 630f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(630f, -200f, 630f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(630f, -200f, 630f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(630f, -200f, 630f, -200f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -100f, 260f, -100f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -100f, 260f, -100f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -100f, 260f, -100f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -100f, 260f, -100f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -80f, 260f, -80f));
            BufferRangeTypeList.Add(BuildInputValue(260f, -100f, 260f, -100f));
            BufferRangeTypeList.Add(BuildInputValue(200f, -100f, 200f, -100f));
            // Codes 23–28 are the resistance ranges (250 up to 4000, matching the "0 Ω to ..."
            // names in GetSensorTypeList). They are never passed to ConvertFromCelsius.
            BufferRangeTypeList.Add(BuildInputValue(250f, 0f, 250f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(500f, 0f, 500f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(1000f, 0f, 1000f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(2000f, 0f, 2000f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(3000f, 0f, 3000f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(4000f, 0f, 4000f, 0f));
            // Codes 29–37 are the thermocouple codes and also the Value fields of the thermocouple
            // list in GetSensorTypeList, so code 29 is shown as "Type J" and code 37 as "Type C".
            BufferRangeTypeList.Add(BuildInputValue(1200f, -210f, 1200f, -210f));
            BufferRangeTypeList.Add(BuildInputValue(1372f, -270f, 1372f, -270f));
            BufferRangeTypeList.Add(BuildInputValue(400f, -270f, 400f, -270f));
            BufferRangeTypeList.Add(BuildInputValue(1000f, -270f, 1000f, -270f));
            BufferRangeTypeList.Add(BuildInputValue(1768f, 0f, 1768f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(1768f, 0f, 1768f, 0f));
            BufferRangeTypeList.Add(BuildInputValue(1820f, 300f, 1820f, 300f));
            BufferRangeTypeList.Add(BuildInputValue(1300f, -210f, 1300f, -210f));
            BufferRangeTypeList.Add(BuildInputValue(2315f, 0f, 2315f, 0f));
        }

        /// <summary>
        /// Returns the five input classes as Value/Name pairs for a picker. chNum is not used, so
        /// every channel gets the same list; the Value is the numeric InputTypeList value that
        /// SetInputType later receives as newValue.
        /// </summary>
        public object[] GetInputTypeList(int chNum)
        {
            return new[]
            {
                new { Value = (int)InputTypeList.Current, Name = "Current" },
                new { Value = (int)InputTypeList.Voltage, Name = "Voltage" },
                new { Value = (int)InputTypeList.RTD, Name = "RTD" },
                new { Value = (int)InputTypeList.Resistance, Name = "Resistance" },
                new { Value = (int)InputTypeList.Thermocouple, Name = "Thermocouple" }
            };
        }

        /// <summary>
        /// Classifies the range code held in the setting strName. The checks run in order, and any
        /// code that matches none of them, including negatives and codes above 37, falls through to
        /// Thermocouple; e.g. 7 gives Current, 12 gives RTD, 40 gives Thermocouple.
        /// </summary>
        public int GetInputType(string strName)
        {
            // GetEnumValue is called again for each comparison, so the stored code is read up to
            // eight times per call.
            if (GetEnumValue(strName) == 6 || GetEnumValue(strName) == 7)
            {
                return (int)InputTypeList.Current;
            }
            else if (GetEnumValue(strName) >= 0 && GetEnumValue(strName) < 6)
            {
                return (int)InputTypeList.Voltage;
            }
            else if (GetEnumValue(strName) >= 8 && GetEnumValue(strName) <= 22)
            {
                return (int)InputTypeList.RTD;
            }
            else if (GetEnumValue(strName) >= 23 && GetEnumValue(strName) <= 28)
            {
                return (int)InputTypeList.Resistance;
            }
            else
            {
                return (int)InputTypeList.Thermocouple;
            }
        }

        /// <summary>
        /// Writes a new range code without touching the wire flag or the engineering units, then
        /// reloads the limits for that code. newValue must lie in 0–37, or the table lookup in
        /// UpdateChannelValue throws.
        /// </summary>
        public void SetInputRange(int chNum, int newValue)
        {
            SetEnumValue(GetChannelInputTypeString(chNum), newValue);
            UpdateChannelValue(chNum);
        }

        /// <summary>
        /// Changes the input class. The InputTypeList number itself is written as the range code,
        /// the channel's engineering units are overwritten with that class's default, and last the
        /// limits are reloaded for the code that was written.
        /// </summary>
        public void SetInputType(int chNum, int newValue)
        {
            SetEnumValue(GetChannelInputTypeString(chNum), newValue);
            // A newValue outside the five InputTypeList cases skips the units step, but the code
            // has already been written and UpdateChannelValue still runs.
            switch (newValue)
            {
                case (int)InputTypeList.Voltage:
                    SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_VOLTAGE);
                    break;
                case (int)InputTypeList.Current:
                    SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_PERCENTAGE);
                    break;
                case (int)InputTypeList.RTD:
                    // RTD and resistance start with the wire flag cleared, which GetSensorType
                    // reads as the 2-wire variant of the sensor.
                    SetValue(GetChannelWireRTDString(chNum), false);
                    // Temperature mode 0 selects Celsius units and any other mode value selects
                    // Fahrenheit. The limit methods instead convert only when the mode is exactly
                    // 1.
                    if (GetEnumValue(GetTempModeString()) == 0)
                    {
                        SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_C);
                    }
                    else
                    {
                        SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_F);
                    }

                    break;
                case (int)InputTypeList.Resistance:
                    SetValue(GetChannelWireRTDString(chNum), false);
                    SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_OHMS);
                    break;
                case (int)InputTypeList.Thermocouple:
                    if (GetEnumValue(GetTempModeString()) == 0)
                    {
                        SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_C);
                    }
                    else
                    {
                        SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, ENGINEERINGUNIT_F);
                    }

                    break;
            }

            // Runs after the units step so the limits follow the code newly written at the top.
            UpdateChannelValue(chNum);
        }


        /// <summary>
        /// Builds the sensor picker for the channel's current code. The return type is object
        /// because the branches return different array types: blank strings for voltage and
        /// current, or Value/Name pairs whose Value is the index GetSensorType returns and
        /// SetSensorType accepts.
        /// </summary>
        public object GetSensorTypeList(int chNum)
        {
            // Fetched before the branch test but only used by the voltage/current branch, as a
            // same-length list of blanks. The elements of the array GetEnumStrings returned are
            // overwritten in place.
            string[] emptyStrList = GetEnumStrings(GetChannelInputTypeString(chNum));
            // Codes 0–7 have no sensor choice, so the picker gets one blank per enum string
            // instead of names.
            if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 0 && GetEnumValue(GetChannelInputTypeString(chNum)) < 8)
            {
                for (int i = 0; i < emptyStrList.Length; i++)
                {
                    emptyStrList[i] = " ";
                }

                return emptyStrList;
            }
            else if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 8 && GetEnumValue(GetChannelInputTypeString(chNum)) <= 22)
            {
                // RTD list: two entries per RTD code, in code order, with the even index for
                // 2-wire and the odd index for 3-or-4-wire; e.g. Value 5 is code 10 with the wire
                // flag set.
                return new[]
                {
                    new { Value = 0, Name = "100 Ω PT 385 - 2 Wire" },
                    new { Value = 1, Name = "100 Ω PT 385 - 3 or 4 Wire" },
                    new { Value = 2, Name = "200 Ω PT 385 - 2 Wire" },
                    new { Value = 3, Name = "200 Ω PT 385 - 3 or 4 Wire" },
                    new { Value = 4, Name = "500 Ω PT 385 - 2 Wire" },
                    new { Value = 5, Name = "500 Ω PT 385 - 3 or 4 Wire" },
                    new { Value = 6, Name = "1000 Ω PT 385 - 2 Wire" },
                    new { Value = 7, Name = "1000 Ω PT 385 - 3 or 4 Wire" },
                    new { Value = 8, Name = "100 Ω PT 3916 - 2 Wire" },
                    new { Value = 9, Name = "100 Ω PT 3916 - 3 or 4 Wire" },
                    new { Value = 10, Name = "200 Ω PT 3916 - 2 Wire" },
                    new { Value = 11, Name = "200 Ω PT 3916 - 3 or 4 Wire" },
                    new { Value = 12, Name = "500 Ω PT 3916 - 2 Wire" },
                    new { Value = 13, Name = "500 Ω PT 3916 - 3 or 4 Wire" },
                    new { Value = 14, Name = "1000 Ω PT 3916 - 2 Wire" },
                    new { Value = 15, Name = "1000 Ω PT 3916 - 3 or 4 Wire" },
                    new { Value = 16, Name = "120 Ω Ni 618 - 2 Wire" },
                    new { Value = 17, Name = "120 Ω Ni 618 - 3 or 4 Wire" },
                    new { Value = 18, Name = "200 Ω Ni 618 - 2 Wire" },
                    new { Value = 19, Name = "200 Ω Ni 618 - 3 or 4 Wire" },
                    new { Value = 20, Name = "500 Ω Ni 618 - 2 Wire" },
                    new { Value = 21, Name = "500 Ω Ni 618 - 3 or 4 Wire" },
                    new { Value = 22, Name = "1000 Ω Ni 618 - 2 Wire" },
                    new { Value = 23, Name = "1000 Ω Ni 618 - 3 or 4 Wire" },
                    new { Value = 24, Name = "120 Ω Ni 672 - 2 Wire" },
                    new { Value = 25, Name = "120 Ω Ni 672 - 3 or 4 Wire" },
                    new { Value = 26, Name = "10 Ω Cu 426 - 2 Wire" },
                    new { Value = 27, Name = "10 Ω Cu 426 - 3 or 4 Wire" },
                    new { Value = 28, Name = "604 Ω Ni-Fe 518 - 2 Wire" },
                    new { Value = 29, Name = "604 Ω Ni-Fe 518 - 3 or 4 Wire" }
                };
            }
            else if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 23 && GetEnumValue(GetChannelInputTypeString(chNum)) <= 28)
            {
                // Resistance list with the same even/odd layout for codes 23–28, so Value 0 is
                // code 23 2-wire and Value 11 is code 28 3-or-4-wire.
                return new[]
                {
                    new { Value = 0, Name = "0 Ω to 250 Ω - 2 Wire" },
                    new { Value = 1, Name = "0 Ω to 250 Ω - 3 or 4 Wire" },
                    new { Value = 2, Name = "0 Ω to 500 Ω - 2 Wire" },
                    new { Value = 3, Name = "0 Ω to 500 Ω - 3 or 4 Wire" },
                    new { Value = 4, Name = "0 Ω to 1000 Ω - 2 Wire" },
                    new { Value = 5, Name = "0 Ω to 1000 Ω - 3 or 4 Wire" },
                    new { Value = 6, Name = "0 Ω to 2000 Ω - 2 Wire" },
                    new { Value = 7, Name = "0 Ω to 2000 Ω - 3 or 4 Wire" },
                    new { Value = 8, Name = "0 Ω to 3000 Ω - 2 Wire" },
                    new { Value = 9, Name = "0 Ω to 3000 Ω - 3 or 4 Wire" },
                    new { Value = 10, Name = "0 Ω to 4000 Ω - 2 Wire" },
                    new { Value = 11, Name = "0 Ω to 4000 Ω - 3 or 4 Wire" }
                };
            }
            else
            {
                // Any other code is listed as a thermocouple. Here Value equals the range code
                // itself, which is what GetSensorType returns and what SetSensorType writes back
                // unchanged.
                return new[]
                {
                    new { Value = 29, Name = "Type J" },
                    new { Value = 30, Name = "Type K" },
                    new { Value = 31, Name = "Type T" },
                    new { Value = 32, Name = "Type E" },
                    new { Value = 33, Name = "Type R" },
                    new { Value = 34, Name = "Type S" },
                    new { Value = 35, Name = "Type B" },
                    new { Value = 36, Name = "Type N" },
                    new { Value = 37, Name = "Type C" }
                };
            }
        }


        /// <summary>
        /// Turns the stored range code plus wire flag into the picker index used by
        /// GetSensorTypeList. For codes 8–22 the result is 2 × (code − 8), plus 1 if the wire flag
        /// is set; for codes 23–28 it is 2 × (code − 23) plus the same 1. Example: code 17 with the
        /// flag set gives 19, "200 Ω Ni 618 - 3 or 4 Wire".
        /// </summary>
        public int GetSensorType(int chNum)
        {
            // The wire flag is read even for voltage, current and thermocouple codes, where it has
            // no effect on the result.
            bool isThreeOrFourWire = GetValue(GetChannelWireRTDString(chNum));
            int rangeType = GetEnumValue(GetChannelInputTypeString(chNum));

            // Voltage and current always map to index 0, which selects the first of the blank
            // entries.
            if (rangeType >= 0 && rangeType <= 7)
            {
                return 0;
            }


            if (rangeType >= 8 && rangeType <= 28)
            {
                // Every case returns, so no code in 8–28 reaches the final return.
                switch (rangeType)
                {
                    case 8:
                        if (!isThreeOrFourWire)
                        {
                            return 0;
                        }

                        return 1;
                    case 9:
                        if (!isThreeOrFourWire)
                        {
                            return 2;
                        }

                        return 3;
                    case 10:
                        if (!isThreeOrFourWire)
                        {
                            return 4;
                        }

                        return 5;
                    case 11:
                        if (!isThreeOrFourWire)
                        {
                            return 6;
                        }

                        return 7;
                    case 12:
                        if (!isThreeOrFourWire)
                        {
                            return 8;
                        }

                        return 9;
                    case 13:
                        if (!isThreeOrFourWire)
                        {
                            return 10;
                        }

                        return 11;
                    case 14:
                        if (!isThreeOrFourWire)
                        {
                            return 12;
                        }

                        return 13;
                    case 15:
                        if (!isThreeOrFourWire)
                        {
                            return 14;
                        }

                        return 15;
                    case 16:
                        if (!isThreeOrFourWire)
                        {
                            return 16;
                        }

                        return 17;
                    case 17:
                        if (!isThreeOrFourWire)
                        {
                            return 18;
                        }

                        return 19;
                    case 18:
                        if (!isThreeOrFourWire)
                        {
                            return 20;
                        }

                        return 21;
                    case 19:
                        if (!isThreeOrFourWire)
                        {
                            return 22;
                        }

                        return 23;
                    case 20:
                        if (!isThreeOrFourWire)
                        {
                            return 24;
                        }

                        return 25;
                    case 21:
                        if (!isThreeOrFourWire)
                        {
                            return 26;
                        }

                        return 27;
                    case 22:
                        if (!isThreeOrFourWire)
                        {
                            return 28;
                        }

                        return 29;
                    case 23:
                        if (!isThreeOrFourWire)
                        {
                            return 0;
                        }

                        return 1;
                    case 24:
                        if (!isThreeOrFourWire)
                        {
                            return 2;
                        }

                        return 3;
                    case 25:
                        if (!isThreeOrFourWire)
                        {
                            return 4;
                        }

                        return 5;
                    case 26:
                        if (!isThreeOrFourWire)
                        {
                            return 6;
                        }

                        return 7;
                    case 27:
                        if (!isThreeOrFourWire)
                        {
                            return 8;
                        }

                        return 9;
                    case 28:
                        if (!isThreeOrFourWire)
                        {
                            return 10;
                        }

                        return 11;
                }
            }

            // Thermocouple codes 29–37 come back unchanged, matching the Value fields of that
            // list; codes below 0 or above 37 are also returned as they are.
            return rangeType;
        }


        /// <summary>
        /// Inverse of GetSensorType. The branch is chosen by the code already stored, not by
        /// newValue, so the index is read against the current class's list. For RTD, newValue n
        /// writes code 8 + n / 2 (integer division) and sets the wire flag when n is odd; e.g. n =
        /// 27 writes code 21 with the flag set.
        /// </summary>
        public void SetSensorType(int chNum, int newValue)
        {
            int rangeType = GetEnumValue(GetChannelInputTypeString(chNum));
            if (rangeType >= 8 && rangeType <= 22)
            {
                // A newValue outside 0–29 matches no case and leaves both the code and the flag as
                // they were; UpdateChannelValue still runs below.
                switch (newValue)
                {
                    case 0:
                        SetEnumValue(GetChannelInputTypeString(chNum), 8);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 1:
                        SetEnumValue(GetChannelInputTypeString(chNum), 8);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 2:
                        SetEnumValue(GetChannelInputTypeString(chNum), 9);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 3:
                        SetEnumValue(GetChannelInputTypeString(chNum), 9);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 4:
                        SetEnumValue(GetChannelInputTypeString(chNum), 10);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 5:
                        SetEnumValue(GetChannelInputTypeString(chNum), 10);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 6:
                        SetEnumValue(GetChannelInputTypeString(chNum), 11);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 7:
                        SetEnumValue(GetChannelInputTypeString(chNum), 11);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 8:
                        SetEnumValue(GetChannelInputTypeString(chNum), 12);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 9:
                        SetEnumValue(GetChannelInputTypeString(chNum), 12);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 10:
                        SetEnumValue(GetChannelInputTypeString(chNum), 13);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 11:
                        SetEnumValue(GetChannelInputTypeString(chNum), 13);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 12:
                        SetEnumValue(GetChannelInputTypeString(chNum), 14);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 13:
                        SetEnumValue(GetChannelInputTypeString(chNum), 14);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 14:
                        SetEnumValue(GetChannelInputTypeString(chNum), 15);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 15:
                        SetEnumValue(GetChannelInputTypeString(chNum), 15);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 16:
                        SetEnumValue(GetChannelInputTypeString(chNum), 16);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 17:
                        SetEnumValue(GetChannelInputTypeString(chNum), 16);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 18:
                        SetEnumValue(GetChannelInputTypeString(chNum), 17);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 19:
                        SetEnumValue(GetChannelInputTypeString(chNum), 17);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 20:
                        SetEnumValue(GetChannelInputTypeString(chNum), 18);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 21:
                        SetEnumValue(GetChannelInputTypeString(chNum), 18);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 22:
                        SetEnumValue(GetChannelInputTypeString(chNum), 19);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 23:
                        SetEnumValue(GetChannelInputTypeString(chNum), 19);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 24:
                        SetEnumValue(GetChannelInputTypeString(chNum), 20);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 25:
                        SetEnumValue(GetChannelInputTypeString(chNum), 20);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 26:
                        SetEnumValue(GetChannelInputTypeString(chNum), 21);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 27:
                        SetEnumValue(GetChannelInputTypeString(chNum), 21);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 28:
                        SetEnumValue(GetChannelInputTypeString(chNum), 22);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 29:
                        SetEnumValue(GetChannelInputTypeString(chNum), 22);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                }
            }
            else if (rangeType >= 23 && rangeType <= 28)
            {
                // Resistance follows the same rule with base 23: newValue n writes code 23 + n /
                // 2, odd n sets the wire flag, and values outside 0–11 change nothing.
                switch (newValue)
                {
                    case 0:
                        SetEnumValue(GetChannelInputTypeString(chNum), 23);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 1:
                        SetEnumValue(GetChannelInputTypeString(chNum), 23);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 2:
                        SetEnumValue(GetChannelInputTypeString(chNum), 24);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 3:
                        SetEnumValue(GetChannelInputTypeString(chNum), 24);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 4:
                        SetEnumValue(GetChannelInputTypeString(chNum), 25);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 5:
                        SetEnumValue(GetChannelInputTypeString(chNum), 25);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 6:
                        SetEnumValue(GetChannelInputTypeString(chNum), 26);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 7:
                        SetEnumValue(GetChannelInputTypeString(chNum), 26);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 8:
                        SetEnumValue(GetChannelInputTypeString(chNum), 27);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 9:
                        SetEnumValue(GetChannelInputTypeString(chNum), 27);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                    case 10:
                        SetEnumValue(GetChannelInputTypeString(chNum), 28);
                        SetValue(GetChannelWireRTDString(chNum), false);
                        break;
                    case 11:
                        SetEnumValue(GetChannelInputTypeString(chNum), 28);
                        SetValue(GetChannelWireRTDString(chNum), true);
                        break;
                }
            }
            else
            {
                // Thermocouple codes and the voltage/current codes 0–7 take newValue as the range
                // code itself, and the wire flag is left alone.
                SetEnumValue(GetChannelInputTypeString(chNum), newValue);
            }

            // Reloads the limits for whatever code is now stored, whether or not the branches
            // above changed anything.
            UpdateChannelValue(chNum);
        }


        /// <summary>
        /// Unit of the raw signal, chosen from the range code: current for 6–7, voltage for 0–5,
        /// ohms for 23–28. All other codes (RTD, thermocouple and out-of-range codes) get the
        /// temperature unit set by the mode. Unlike GetEngineeringUnits, it ignores any units
        /// stored on the channel.
        /// </summary>
        public string GetSignalUnits(int chNum)
        {
            if (GetEnumValue(GetChannelInputTypeString(chNum)) == 6 || GetEnumValue(GetChannelInputTypeString(chNum)) == 7)
            {
                return ENGINEERINGUNIT_CURRENT;
            }
            else if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 0 && GetEnumValue(GetChannelInputTypeString(chNum)) < 6)
            {
                return ENGINEERINGUNIT_VOLTAGE;
            }
            else if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 23 && GetEnumValue(GetChannelInputTypeString(chNum)) <= 28)
            {
                return ENGINEERINGUNIT_OHMS;
            }
            else
                if (GetEnumValue(GetTempModeString()) == 0)
            {
                return ENGINEERINGUNIT_C;
            }
            else
            {
                return ENGINEERINGUNIT_F;
            }
        }


        /// <summary>
        /// Same Celsius/Fahrenheit rule as the rest of the class, but the mode is read from the
        /// setting named by strName rather than from GetTempModeString.
        /// </summary>
        public string GetTemperatureUnits(string strName)
        {
            if (GetEnumValue(strName) == 0)
            {
                return ENGINEERINGUNIT_C;
            }
            else
            {
                return ENGINEERINGUNIT_F;
            }
        }


        /// <summary>
        /// Builds the range picker. The Value fields are the range codes themselves, so a selection
        /// can go straight to SetInputRange. Codes 0–5 list the six voltage ranges and codes 6–7
        /// the two current ranges, so the choice stays within the current class.
        /// </summary>
        public object[] GetInputRangeList(int chNum)
        {
            // As in GetSensorTypeList, fetched first but used only by the blank fallback.
            string[] emptyStrList = GetEnumStrings(GetChannelInputTypeString(chNum));

            if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 0 && GetEnumValue(GetChannelInputTypeString(chNum)) <= 5)
            {
                return new[]
                {
                    new { Value = 0, Name = "-0.05 V to 0.05 V" },
                    new { Value = 1, Name = "-0.15 V to 0.15 V" },
                    new { Value = 2, Name = "0 V to 5 V" },
                    new { Value = 3, Name = "1 V to 5 V" },
                    new { Value = 4, Name = "0 V to 10 V" },
                    new { Value = 5, Name = "-10 V to 10 V" }
                };
            }
            else if (GetEnumValue(GetChannelInputTypeString(chNum)) == 6 || GetEnumValue(GetChannelInputTypeString(chNum)) == 7)
            {
                return new[]
                {
                    new { Value = 6, Name = "0 mA to 20 mA" },
                    new { Value = 7, Name = "4 mA to 20 mA" }
                };
            }

            // For RTD, resistance and thermocouple codes the code is chosen through the sensor
            // picker and SetSensorType instead, so this list becomes blanks of the enum's length.
            // GetInputRangeDisbale returns true for those same codes 8 and up.
            for (int i = 0; i < emptyStrList.Length; i++)
            {
                emptyStrList[i] = " ";
            }

            return emptyStrList;
        }


        /// <summary>
        /// newValue true means disable: the alarm-enable flag is written as the opposite of
        /// newValue. Disabling also clears any set process or rate alarm latch, while enabling
        /// leaves both latches as they are.
        /// </summary>
        public void SetChannelAlarmDisable(int chNum, bool newValue)
        {
            if (newValue)
            {
                SetValue(GetChannelAlarmsEnString(chNum), false);
            }
            else
            {
                SetValue(GetChannelAlarmsEnString(chNum), true);
            }

            // A latch is only written when it is currently set, so disabling a channel whose
            // latches are already clear writes nothing more.
            if (newValue && GetValue(GetChannelProcessAlarmLatchString(chNum)))
            {
                SetValue(GetChannelProcessAlarmLatchString(chNum), false);
            }

            if (newValue && GetValue(GetChannelRateAlarmLatchString(chNum)))
            {
                SetValue(GetChannelRateAlarmLatchString(chNum), false);
            }
        }

        /// <summary>
        /// Copies the four limits for the stored range code into the channel's high/low signal and
        /// engineering settings. For RTD (8–22) and thermocouple (29–37) codes in temperature mode
        /// 1, each value first goes through ConvertFromCelsius. Resistance, voltage and current
        /// values are copied unchanged in every mode.
        /// </summary>
        public void UpdateChannelValue(int chNum)
        {
            // Rebuilt on every call, so the table holds its 38 entries before it is indexed.
            InitializeBuffer();

            // Used directly as the table index. A code below 0 or above 37 makes the List indexer
            // throw ArgumentOutOfRangeException before any setting is written.
            int listRange = GetEnumValue(GetChannelInputTypeString(chNum));

            // && binds tighter than ||, so this reads as (8–22) or (29–37), and resistance codes
            // 23–28 take the unconverted branch. Example: code 30 in mode 1 writes the
            // ConvertFromCelsius results of its entry, built from 1372 and -270.
            if (listRange >= 8 && listRange <= 22 || listRange >= 29 && listRange <= 37)
            {
                // Only mode 1 converts; mode 0 and any other value copy the table numbers as they
                // are.
                if (GetEnumValue(GetTempModeString()) == 1)
                {
                    SetValue(GetHighSignalString(chNum), ConvertFromCelsius(BufferRangeTypeList[listRange].HighSignal));
                    SetValue(GetLowSignalString(chNum), ConvertFromCelsius(BufferRangeTypeList[listRange].LowSignal));
                    SetValue(GetHighEngineeringString(chNum), ConvertFromCelsius(BufferRangeTypeList[listRange].HighEngineering));
                    SetValue(GetLowEngineeringString(chNum), ConvertFromCelsius(BufferRangeTypeList[listRange].LowEngineering));
                }
                else
                {
                    SetValue(GetHighSignalString(chNum), BufferRangeTypeList[listRange].HighSignal);
                    SetValue(GetLowSignalString(chNum), BufferRangeTypeList[listRange].LowSignal);
                    SetValue(GetHighEngineeringString(chNum), BufferRangeTypeList[listRange].HighEngineering);
                    SetValue(GetLowEngineeringString(chNum), BufferRangeTypeList[listRange].LowEngineering);
                }
            }
            else
            {
                SetValue(GetHighSignalString(chNum), BufferRangeTypeList[listRange].HighSignal);
                SetValue(GetLowSignalString(chNum), BufferRangeTypeList[listRange].LowSignal);
                SetValue(GetHighEngineeringString(chNum), BufferRangeTypeList[listRange].HighEngineering);
                SetValue(GetLowEngineeringString(chNum), BufferRangeTypeList[listRange].LowEngineering);
            }
        }


        /// <summary>
        /// True for codes 8 and up, the classes whose code is picked through the sensor list; false
        /// for voltage, current and negative codes.
        /// </summary>
        public bool GetInputRangeDisbale(string strName)
        {
            return GetEnumValue(strName) >= 8;
        }

        /// <summary>
        /// True exactly for codes 0–7, where GetSensorTypeList shows only blanks. For codes 0 and
        /// up it is the opposite of GetInputRangeDisbale, while a negative code makes both return
        /// false.
        /// </summary>
        public bool GetSensorTypeDisbale(string strName)
        {
            return GetEnumValue(strName) >= 0 && !(GetEnumValue(strName) > 7);
        }
        /// <summary>
        /// Returns the inverse of the flag named by strName. SetChannelAlarmDisable also writes the
        /// inverse, so when strName is the alarm-enable setting, a true passed there reads back as
        /// true here.
        /// </summary>
        public bool GetChannelAlarmDisable(string strName)
        {
            if (GetValue(strName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false, enabling the offset control, only when the value stored under strName
        /// equals 21; every other value, including negatives, gives true.
        /// </summary>
        public bool GetRTDOffsetDisbale(string strName)
        {
            return GetEnumValue(strName) != 21;
        }


        /// <summary>
        /// Lead compensation applies only to RTD and resistance codes (8–28) with the wire flag
        /// set. In every other case this getter also writes false to the channel's cyclic-lead
        /// setting before returning true. Calling it can therefore change stored settings, e.g.
        /// after SetInputType has cleared the wire flag.
        /// </summary>
        public bool GetCyclicLeadCompensationDisbale(int chNum)
        {
            if (GetEnumValue(GetChannelInputTypeString(chNum)) >= 8 && GetEnumValue(GetChannelInputTypeString(chNum)) <= 28)
            {
                // Flag set means the 3-or-4-wire variant; the cyclic-lead setting is then left as
                // it is.
                if (GetValue(GetChannelWireRTDString(chNum)))
                {
                    return false;
                }

                else
                {
                    SetValue(GetCyclicLeadDisableString(chNum), false);
                    return true;
                }
            }
            else
            {
                SetValue(GetCyclicLeadDisableString(chNum), false);
                return true;
            }
        }


        /// <summary>
        /// Writes the temperature mode, then brings every temperature channel into line with it.
        /// The write comes first because UpdateChannelValue reads the mode through
        /// GetTempModeString. The limits therefore follow the new value only when strName names
        /// that same setting.
        /// </summary>
        public void SetTempMode(string strName, int newValue)
        {
            SetEnumValue(strName, newValue);
            // Channels 0 to NumberOfInputs − 1 are visited; the count comes from Module5, not from
            // this object.
            int numOfChannels = Module5.NumberOfInputs;

            for (int i = 0; i < numOfChannels; i++)
            {
                // Same RTD and thermocouple test as UpdateChannelValue; voltage, current and
                // resistance channels keep their limits and units.
                if (GetEnumValue(GetChannelInputTypeString(i)) >= 8 && GetEnumValue(GetChannelInputTypeString(i)) <= 22 || GetEnumValue(GetChannelInputTypeString(i)) >= 29 && GetEnumValue(GetChannelInputTypeString(i)) <= 37)
                {
                    UpdateChannelValue(i);
                    // Units are swapped only when they hold exactly the other temperature unit, so
                    // custom text stored through SetEngineeringUnits survives a mode change.
                    if (newValue == 0 && GetEngineeringUnits(i) == ENGINEERINGUNIT_F)
                    {
                        SetEngineeringUnits(i, ENGINEERINGUNIT_C);
                        // Raised once per channel whose units changed, each time with the same
                        // event name and no channel number.
                        SendEvent("Channel_EngineeringUnitsChanged");
                    }
                    else
                        if (newValue == 1 && GetEngineeringUnits(i) == ENGINEERINGUNIT_C)
                    {
                        SetEngineeringUnits(i, ENGINEERINGUNIT_F);
                        SendEvent("Channel_EngineeringUnitsChanged");
                    }
                }
            }

            // These two events are sent once after the loop, whether or not any channel changed.
            SendEvent("Channel_TemperatureUnitsChanged");
            SendEvent("Channel_TempModeChanged");
        }


        /// <summary>
        /// Returns the value UpdateChannelValue would write to the channel's high-signal setting,
        /// using the same table entry and conversion rule. Example: code 4 returns the HighSignal
        /// of the entry built from 10 and 0, in any mode.
        /// </summary>
        public float GetHighSignalMaxValue(int chNum)
        {
            InitializeBuffer();

            int listRange = GetEnumValue(GetChannelInputTypeString(chNum));
            // (8–22) or (29–37), as in UpdateChannelValue; only mode 1 converts, and codes outside
            // 0–37 throw on the lookup.
            if (listRange >= 8 && listRange <= 22 || listRange >= 29 && listRange <= 37)
            {
                if (GetEnumValue(GetTempModeString()) == 1)
                {
                    return ConvertFromCelsius(BufferRangeTypeList[listRange].HighSignal);
                }
                else
                {
                    return BufferRangeTypeList[listRange].HighSignal;
                }
            }
            else
            {
                return BufferRangeTypeList[listRange].HighSignal;
            }
        }


        /// <summary>
        /// Counterpart of GetHighSignalMaxValue for LowSignal. It returns the value
        /// UpdateChannelValue writes to the low-signal setting, with the same branches and the same
        /// throw for codes outside 0–37.
        /// </summary>
        public float GetLowSignalMinValue(int chNum)
        {
            InitializeBuffer();

            int listRange = GetEnumValue(GetChannelInputTypeString(chNum));
            if (listRange >= 8 && listRange <= 22 || listRange >= 29 && listRange <= 37)
            {
                if (GetEnumValue(GetTempModeString()) == 1)
                {
                    return ConvertFromCelsius(BufferRangeTypeList[listRange].LowSignal);
                }
                else
                {
                    return BufferRangeTypeList[listRange].LowSignal;
                }
            }
            else
            {
                return BufferRangeTypeList[listRange].LowSignal;
            }
        }

        /// <summary>
        /// Returns the units stored on the channel. When none are stored (null or empty), it
        /// returns the default for the class GetInputType derives from the range code. The default
        /// is only computed, never written back, so it follows the code and mode until SetInputType
        /// or SetEngineeringUnits stores text.
        /// </summary>
        public string GetEngineeringUnits(int chNum)
        {
            string engString = GetTagExtEngUnits(GetEngineeringUnitsString(chNum), true);
            if (string.IsNullOrEmpty(engString))
            {
                // GetInputType is given the setting name and reads the code itself. The switch
                // covers all five classes it can return, so every class gets a default.
                switch (GetInputType(GetChannelInputTypeString(chNum)))
                {
                    case (int)InputTypeList.Voltage:
                        engString = ENGINEERINGUNIT_VOLTAGE;
                        break;
                    case (int)InputTypeList.Current:
                        engString = ENGINEERINGUNIT_PERCENTAGE;
                        break;
                    // RTD and thermocouple share the mode rule: mode 0 gives Celsius, anything
                    // else Fahrenheit.
                    case (int)InputTypeList.RTD:
                    case (int)InputTypeList.Thermocouple:
                        if (GetEnumValue(GetTempModeString()) == 0)
                        {
                            engString = ENGINEERINGUNIT_C;
                        }
                        else
                        {
                            engString = ENGINEERINGUNIT_F;
                        }

                        break;
                    case (int)InputTypeList.Resistance:
                        engString = ENGINEERINGUNIT_OHMS;
                        break;
                }
            }

            return engString;
        }

        /// <summary>
        /// Unit text for rate alarm limits: the channel's engineering units, stored or default,
        /// with "/s" appended.
        /// </summary>
        public string GetEngineeringUnits_RateAlarmLimit(int chNum)
        {
            return GetEngineeringUnits(chNum) + "/s";
        }

        /// <summary>
        /// Stores the units text. Storing an empty string makes GetEngineeringUnits fall back to
        /// the class default again.
        /// </summary>
        public void SetEngineeringUnits(int chNum, string newValue)
        {
            SetTagExtEngUnits(GetEngineeringUnitsString(chNum), true, newValue);
        }
        #endregion
    }
}
