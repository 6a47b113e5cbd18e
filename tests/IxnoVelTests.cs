/*
 * Checks the IxnoVel ChannelConfiguration and RMS helpers, bound by ChannelConfigHost.Program to
 * an in-memory module. Each test writes configuration tag members or calls a setter. It then reads
 * back tag members, units, the events sent to the page or the dialog requests. xUnit makes a new
 * instance for each test, so each one starts from a fresh module and a fresh binding.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using AopFramework;
using ChannelConfigHost;
using Interop.ModuleServicesInterfaces;
using TELVEVIO.PRIVADOR.Common.Exception;
using TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel;
using Xunit;

namespace Tests
{
    public class IxnoVelTests
    {
        /// <summary>
        /// Initialized before the constructor body runs, so Bind receives this same module, which
        /// the tests then read back.
        /// </summary>
        readonly InMemoryModule module = Program.MakeModule();
        readonly ChannelConfiguration config;

        public IxnoVelTests()
        {
            config = (ChannelConfiguration)Program.Bind("ChannelConfiguration", module);
        }

        /// <summary>
        /// Reads the dictionary directly, skipping the tag's member check; a missing member throws
        /// KeyNotFoundException here.
        /// </summary>
        object Tag(string member)
        {
            return module.ConfigTag.Values[member];
        }

        /// <summary>
        /// The first connection's input tag, which holds extended properties per member name.
        /// </summary>
        ITagExtProperty InputTag
        {
            get { return (ITagExtProperty)module.Connections[0].InputTagInterface; }
        }

        /// <summary>
        /// Reads each element's Value property by reflection and casts it to int; e.g. items with
        /// Value 6 and 7 give {6, 7}.
        /// </summary>
        static int[] Values(object list)
        {
            return ((Array)list).Cast<object>().Select(o => (int)o.GetType().GetProperty("Value").GetValue(o)).ToArray();
        }

        /// <summary>
        /// Rows: input type, units, then high and low signal and engineering limits; e.g. type 6
        /// expects %, signal 20 to 0 and engineering 100 to 0.
        /// </summary>
        [Theory]
        [InlineData(0, "V", 0.05f, -0.05f, 0.05f, -0.05f)]
        [InlineData(6, "%", 20f, 0f, 100f, 0f)]
        [InlineData(8, "°C", 850f, -200f, 850f, -200f)]
        [InlineData(23, "Ω", 250f, 0f, 250f, 0f)]
        [InlineData(29, "°C", 1200f, -210f, 1200f, -210f)]
        public void SetInputTypeSetsTheRangeTypeUnitsAndLimits(int inputType, string units, float highSignal, float lowSignal, float highEngineering, float lowEngineering)
        {
            // Set true first: types 8 and 23 must clear it, and every other type keeps it true.
            module.ConfigTag.Values["Ch1ThreeWireRTD"] = true;

            config.SetInputType(1, inputType);

            Assert.Equal(inputType, Tag("Ch1RangeType"));
            Assert.Equal(units, config.GetEngineeringUnits(1));
            // Compared as boxed objects, so the helper must store floats; doubles of the same
            // value would not be equal.
            Assert.Equal(new object[] { highSignal, lowSignal, highEngineering, lowEngineering },
                new[] { Tag("Ch1HighSignal"), Tag("Ch1LowSignal"), Tag("Ch1HighEngineering"), Tag("Ch1LowEngineering") });
            Assert.Equal(!(inputType == 8 || inputType == 23), Tag("Ch1ThreeWireRTD"));
        }

        [Fact]
        public void SetInputTypeUsesFahrenheitInFahrenheitMode()
        {
            // Fahrenheit mode turns the 1200 °C high limit into 1200 × 9/5 + 32 = 2192 °F.
            module.ConfigTag.Values["TempMode"] = 1;

            config.SetInputType(0, 29);

            Assert.Equal("°F", config.GetEngineeringUnits(0));
            Assert.Equal(2192f, Tag("Ch0HighSignal"));
        }

        [Fact]
        public void InputRangeListsFollowTheInputType()
        {
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Values(config.GetInputRangeList(0)));
            // Range 7 narrows the list to 6 and 7 and sets a low signal limit of 4.
            config.SetInputRange(0, 7);
            Assert.Equal(new[] { 6, 7 }, Values(config.GetInputRangeList(0)));
            Assert.Equal(4f, Tag("Ch0LowSignal"));
            config.SetInputType(0, 8);
            // Input type 8 gives 38 one-space strings instead of items and disables the range
            // control.
            var blank = config.GetInputRangeList(0);
            Assert.Equal(38, blank.Length);
            Assert.All(blank, s => Assert.Equal(" ", s));
            Assert.True(config.GetInputRangeDisbale("Ch0RangeType"));
        }

        [Fact]
        public void SensorTypeListsFollowTheInputType()
        {
            Assert.All((string[])config.GetSensorTypeList(0), s => Assert.Equal(" ", s));
            Assert.True(config.GetSensorTypeDisbale("Ch0RangeType"));
            config.SetInputType(0, 8);
            // Sensor lists: 0 to 29 for type 8, 0 to 11 for type 23, and 29 to 37 for type 29
            // (Range(29, 9)).
            Assert.Equal(Enumerable.Range(0, 30), Values(config.GetSensorTypeList(0)));
            config.SetInputType(0, 23);
            Assert.Equal(Enumerable.Range(0, 12), Values(config.GetSensorTypeList(0)));
            config.SetInputType(0, 29);
            Assert.Equal(Enumerable.Range(29, 9), Values(config.GetSensorTypeList(0)));
        }

        /// <summary>
        /// Rows: input type, sensor type, expected range type and three-wire flag; e.g. type 8 with
        /// sensor 3 gives range type 9 and true, and GetSensorType must map back to 3.
        /// </summary>
        [Theory]
        [InlineData(8, 0, 8, false)]
        [InlineData(8, 3, 9, true)]
        [InlineData(8, 29, 22, true)]
        [InlineData(23, 0, 23, false)]
        [InlineData(23, 11, 28, true)]
        [InlineData(29, 33, 33, false)]
        public void SensorTypeMapsToRangeTypeAndWiresAndBack(int inputType, int sensorType, int rangeType, bool threeOrFourWire)
        {
            config.SetInputType(2, inputType);

            config.SetSensorType(2, sensorType);

            Assert.Equal(rangeType, Tag("Ch2RangeType"));
            Assert.Equal(threeOrFourWire, Tag("Ch2ThreeWireRTD"));
            Assert.Equal(sensorType, config.GetSensorType(2));
        }

        [Fact]
        public void TempModeConvertsTemperatureChannelsOnlyAndSwapsTheirUnits()
        {
            config.SetInputType(0, 8);
            config.SetInputType(1, 29);
            config.SetEngineeringUnits(1, "K");

            // Only °C channels convert: 850 becomes 1562 °F and -200 becomes -328 °F, while the K
            // channel and the volt channel stay as they were.
            config.SetTempMode("TempMode", 1);

            Assert.Equal(1562f, Tag("Ch0HighSignal"));
            Assert.Equal(-328f, Tag("Ch0LowEngineering"));
            Assert.Equal("°F", config.GetEngineeringUnits(0));
            Assert.Equal("K", config.GetEngineeringUnits(1));
            Assert.Equal(0.05f, Tag("Ch2HighSignal"));
            Assert.Equal("V", config.GetEngineeringUnits(2));
            Assert.Equal(new[] { "Channel_EngineeringUnitsChanged", "Channel_TemperatureUnitsChanged", "Channel_TempModeChanged" }, config.SentEvents);

            // Mode 0 converts the limits back to 850 °C.
            config.SetTempMode("TempMode", 0);

            Assert.Equal(850f, Tag("Ch0HighSignal"));
            Assert.Equal("°C", config.GetEngineeringUnits(0));
            Assert.Equal("°C", config.GetSignalUnits(1));
        }

        [Fact]
        public void DisablingAlarmsClearsBothLatches()
        {
            config.SetChannelAlarmDisable(0, false);
            Assert.Equal(true, Tag("Ch0ProcessAlarmLatch"));
            Assert.False(config.GetChannelAlarmDisable("Ch0AlarmsEn"));

            // Disabling alarms must clear Ch0AlarmsEn and both latches.
            config.SetChannelAlarmDisable(0, true);

            Assert.Equal(false, Tag("Ch0AlarmsEn"));
            Assert.Equal(false, Tag("Ch0ProcessAlarmLatch"));
            Assert.Equal(false, Tag("Ch0RateAlarmLatch"));
            Assert.True(config.GetChannelAlarmDisable("Ch0AlarmsEn"));
        }

        [Fact]
        public void CyclicLeadCompensationNeedsAThreeOrFourWireSensor()
        {
            config.SetInputType(0, 8);
            config.SetSensorType(0, 1);
            module.ConfigTag.Values["Ch0CyclicLeadDisable"] = true;
            Assert.False(config.GetCyclicLeadCompensationDisbale(0));
            Assert.Equal(true, Tag("Ch0CyclicLeadDisable"));

            // Sensor 0 maps to ThreeWireRTD false, so compensation is disabled and its tag is
            // forced to false.
            config.SetSensorType(0, 0);

            Assert.True(config.GetCyclicLeadCompensationDisbale(0));
            Assert.Equal(false, Tag("Ch0CyclicLeadDisable"));
        }

        [Fact]
        public void EngineeringUnitsComeFromTheConnectionTagElseFromTheInputType()
        {
            Assert.Equal("V/s", config.GetEngineeringUnits_RateAlarmLimit(3));
            // Once the connection's units are null, the units follow the range type: 7 gives %, 30
            // gives °C and 25 gives Ω. With no connections the list yields null, and the same
            // fallback applies.
            InputTag.SetTagExtendedProperty(TagExtProperty.TAGEXT_ENG_UNITS, "Ch3Data", null);
            module.ConfigTag.Values["Ch3RangeType"] = 7;
            Assert.Equal("%", config.GetEngineeringUnits(3));
            module.ConfigTag.Values["Ch3RangeType"] = 30;
            Assert.Equal("°C", config.GetEngineeringUnits(3));
            module.ConfigTag.Values["Ch3RangeType"] = 25;
            Assert.Equal("Ω", config.GetEngineeringUnits(3));
            module.Connections.Clear();
            Assert.Equal("Ω", config.GetEngineeringUnits(3));
        }

        [Fact]
        public void AMissingTagGivesTheHelpersException()
        {
            // Ch7 is no tag member, so the tag throws ArgumentException; the helper must raise its
            // own exception naming the member it tried.
            var e = Assert.Throws<PRIVADORInvalidOperationException>(() => config.GetSensorType(7));
            Assert.Contains("Ch7ThreeWireRTD", e.Message);
            Assert.Throws<PRIVADORInvalidOperationException>(() => config.SetInputRange(9, 1));
        }

        [Fact]
        public void RmsPhaseCorrectionLimitsFollowTheLineFrequency()
        {
            var rms = (RMS)Program.Bind("RMS", module);
            // Line frequency 1 narrows channel 1's phase correction to ±7.5, while channel 0 keeps
            // ±9.
            module.ConfigTag.Values["Ch1LineFreq"] = 1;

            Assert.Equal("Ch1", rms.GetAlarmsViewHeaderLabel(1));
            Assert.Equal(new[] { -9f, 9f }, new[] { rms.GetPhaseCorrectionMiniMun(0), rms.GetPhaseCorrectionMaxMun(0) });
            Assert.Equal(new[] { -7.5f, 7.5f }, new[] { rms.GetPhaseCorrectionMiniMun(1), rms.GetPhaseCorrectionMaxMun(1) });
        }

        [Fact]
        public void ShowMessageRequestsAWarningDialog()
        {
            config.ShowMessage("Check the wiring");

            var request = Assert.Single(config.Session.DialogRequests);
            Assert.Equal(config.Session.SessionId, request.SessionId);
            Assert.Equal(new[] { "Warning", "Check the wiring", "warn" }, new[] { request.Title, request.Message, request.Icon });
        }

        [Fact]
        public async Task ApplySendsRefreshUnits()
        {
            // Apply runs OnPreApply and then OnPostApply, and it must send exactly one event.
            Assert.True(await config.Apply());

            Assert.Equal(new[] { "ApplyClick_RefreshUnits" }, config.SentEvents);
        }

        /// <summary>
        /// Subclasses HelperBase in order to call GetBase64FromImage.
        /// </summary>
        class ImageHelper : HelperBase
        {
            public string Png(Image image)
            {
                return GetBase64FromImage(image);
            }
        }

        [Fact]
        public void GetBase64FromImageGivesAPngDataUri()
        {
            string uri = new ImageHelper().Png(new Bitmap(2, 2));

            Assert.StartsWith("data:image/png;base64,", uri);
            var png = Convert.FromBase64String(uri.Substring("data:image/png;base64,".Length));
            // The decoded bytes must start with the first four bytes of the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        }
    }
}
