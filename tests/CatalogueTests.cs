/*
 * Checks the response catalogue that Tools serves without any connection. It covers lookups
 * between response names, enum values and IResponse objects, data types, numeric ranges and enum
 * value lists. It also covers per-manikin support and settings, dependencies between responses,
 * the event list and XML round trips. Each test calls Tools directly and asserts on what it
 * returns, so the numbers here (ranges, defaults, enum lists) fix the catalogue's data. Changing
 * that data means changing these assertions, and the same figures recur in ParameterTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LordaLor;
using LordaLor.Scenario;
using Xunit;

namespace Tests
{
    public class CatalogueTests
    {
        /// <summary>
        /// Paired below with ResponseEnum.EcgHeartRate_bpm, which is this name without its first
        /// two dotted parts and without the remaining dots.
        /// </summary>
        const string HeartRate = "Zalrevel.Response.Ecg.HeartRate_bpm";

        [Fact]
        public void ResponseCatalogueAnswersByNameAndEnum()
        {
            Assert.Equal(ResponseEnum.EcgHeartRate_bpm, Tools.GetResponseEnum(HeartRate));
            Assert.Equal(HeartRate, Tools.GetResponseName(ResponseEnum.EcgHeartRate_bpm));
            IResponse response = Tools.GetResponse(ResponseEnum.EcgHeartRate_bpm);
            // Name and enum lookups give the very same IResponse instance, not equal copies.
            Assert.Same(response, Tools.GetResponse(HeartRate));
            Assert.Equal(ResponseDataTypeEnum.Double, response.DataTypeEnum);
            Assert.Equal(typeof(double), response.DataType);
            // Without a manikin the default range applies: 0 to 300 here, against 350 for the
            // manikin override tested further down.
            NumericRange range = Tools.GetParameterRange(response);
            Assert.Equal(0, range.Min);
            Assert.Equal(300, range.Max);
            Assert.Equal(typeof(PulseEnum), Tools.GetEnumTypeFromResponseName("Zalrevel.Response.Pulses.Central"));
            Assert.True(Tools.IsResponseSupported(ManikinNameEnum.SimMan3G, ResponseEnum.EcgHeartRate_bpm));
            // An unknown name gives null rather than an exception.
            Assert.Null(Tools.GetResponseEnum("Zalrevel.Response.NoSuch"));
        }

        [Fact]
        public void EveryResponseEnumValueHasItsResponse()
        {
            // Each ResponseEnum member must round-trip through GetResponse, so a new enum member
            // without a catalogue entry fails here.
            foreach (ResponseEnum value in Enum.GetValues(typeof(ResponseEnum)))
            {
                Assert.Equal(value, Tools.GetResponse(value).IdEnum);
            }
            Assert.True(Tools.GetResponse(ResponseEnum.QCPRCompressionTotalCount).ReadOnly);
            Assert.Equal(typeof(BasicRhythmEnum), Tools.GetResponse(ResponseEnum.EcgBasicRhythm).DataType);
            // A response that carries no value reports typeof(void) as its DataType.
            Assert.Equal(typeof(void), Tools.GetResponse(ResponseEnum.ScenarioPause).DataType);
        }

        [Fact]
        public void EnumValuesComeFromTheEnumRangeOfTheRightEnumType()
        {
            IResponse central = Tools.GetResponse(ResponseEnum.PulsesCentral);
            // The array comparison also checks order: NORMAL, WEAK, ABSENT.
            Assert.Equal(new[] { PulseEnum.NORMAL, PulseEnum.WEAK, PulseEnum.ABSENT }, Tools.GetEnumValues<PulseEnum>(central).ToArray());
            Assert.Equal(Enum.GetValues(typeof(BasicRhythmEnum)).Length, Tools.GetEnumValues<BasicRhythmEnum>(Tools.GetResponse(ResponseEnum.EcgBasicRhythm)).Count());
            // Asking with an enum type other than the response's own type throws ManikinException
            // instead of returning nothing.
            Assert.Throws<ManikinException>(() => Tools.GetEnumValues<HeartSoundEnum>(central));
        }

        [Fact]
        public void SupportedOnAndNotSupportedOnListsNameManikinsAndGroups()
        {
            // Support is decided per manikin: the same response is true for one manikin and false
            // for another.
            Assert.True(Tools.IsResponseSupported(ManikinNameEnum.SimNewB2, ResponseEnum.PulsesUmbilical));
            Assert.False(Tools.IsResponseSupported(ManikinNameEnum.SimMan3G, ResponseEnum.PulsesUmbilical));
            Assert.True(Tools.IsResponseSupported(ManikinNameEnum.MamaAnne, ResponseEnum.PregnantIsDelivering));
            Assert.False(Tools.IsResponseSupported(ManikinNameEnum.SimMan3GEssential, ResponseEnum.BleedingUpperPortEnabled));
            Assert.False(Tools.IsResponseSupported(ManikinNameEnum.PrematureAnne, ResponseEnum.AirwayTrismus));
            Assert.True(Tools.IsResponseSupported(ManikinNameEnum.SimMan3G, ResponseEnum.AirwayTrismus));
            // A range request for this response with this manikin throws ManikinException rather
            // than giving an empty range.
            Assert.Throws<ManikinException>(() => Tools.GetParameterRange(Tools.GetResponse(ResponseEnum.AirwayTrismus), ManikinNameEnum.SimNewB));
        }

        [Fact]
        public void ManikinSpecificSettingsOverrideTheDefault()
        {
            IResponse heartRate = Tools.GetResponse(ResponseEnum.EcgHeartRate_bpm);
            // The manikin-specific setting replaces the default max (350 instead of 300), and its
            // default value is held as the string "140".
            Assert.Equal(350, Tools.GetParameterRange(heartRate, ManikinNameEnum.SimNewB).Max);
            Assert.Equal("140", heartRate.GetSettings(ManikinNameEnum.SimNewB).DefaultValue);
            // A manikin with no override of its own falls back to the default max of 300.
            Assert.Equal(300, Tools.GetParameterRange(heartRate, ManikinNameEnum.SimJunior).Max);
        }

        [Fact]
        public void DependentResponseNeedsTheValueItDependsOn()
        {
            IResponse rate = Tools.GetResponse(ResponseEnum.BleedingUpperPortRate_Percent);
            Assert.Equal(new[] { ResponseEnum.ConfigUpperPortBleeding }, rate.DependsOn.ToArray());
            // A dependent response has no range until the value it depends on is given.
            Assert.Throws<ManikinException>(() => Tools.GetParameterRange(rate));
            // Giving a value for an unrelated response still throws, because the needed dependency
            // is still missing.
            Assert.Throws<ManikinException>(() => rate.GetSettings(null, new[] { new KeyValuePair<ResponseEnum, string>(ResponseEnum.EcgHeartRate_bpm, "80") }));
            // With the controlling response set to "NO_BLEEDING", the range collapses to a max of
            // 0.
            NumericRange none = Tools.GetParameterRange(rate, null, new[] { new KeyValuePair<ResponseEnum, string>(ResponseEnum.ConfigUpperPortBleeding, "NO_BLEEDING") });
            Assert.Equal(0, none.Max);
        }

        [Fact]
        public void AllEventsListsTheEventsButTheNegatedOne()
        {
            IDictionary<string, EventInfoType> events = Tools.GetAllEvents();
            Assert.Equal(EventInfoType.BoolEvent, events["Zalrevel.Event.Airway.Intubated"]);
            Assert.False(events.ContainsKey("Zalrevel.Event.Airway.NotIntubated"));
            // The distinct count equals the number of EventInfoType members, so each kind of event
            // appears at least once among the values.
            Assert.Equal(Enum.GetValues(typeof(EventInfoType)).Length, events.Values.Distinct().Count());
        }

        [Fact]
        public void XmlHelpersRoundTrip()
        {
            EventViewType view = new EventViewType { ViewItem = new[] { new AnyViewItemType { Item = new LordaLor.Scenario.EventType { Id = "Zalrevel.Event.Note" } } } };
            string xml = Tools.ToXml(view);
            // The serialized text must use ViewItem as the element name.
            Assert.Contains("<ViewItem", xml);
            Assert.Equal("Zalrevel.Event.Note", Tools.FromXml<EventViewType>(xml).ViewItem.Single().Item.Id);
        }
    }
}
