/*
 * Checks the static Translation helpers. With a German culture set, ids, values and drug records
 * are still expected in English, taking units from the dictionaries and the custom unit registered
 * first. These settings are static and remain in place for the rest of the process.
 */
using System.Collections.Generic;
using System.Globalization;
using LordaLor;
using LordaLor.Scenario;
using LordaLor.SessionLog;
using Xunit;

namespace Tests
{
    public class TranslationTests
    {
        [Fact]
        public void TranslatesIntoReadableEnglishWithUnits()
        {
            Translation.SetLanguage(CultureInfo.GetCultureInfo("de-DE"));
            Translation.SetResponseValueUnits(new Dictionary<string, string> { { "Zalrevel.Response.Ecg.HeartRate_bpm", "bpm" } });
            Translation.SetEventValueUnits(new Dictionary<string, string> { { "Zalrevel.Event.CPR.Compressions", "compressions" } });
            Translation.AddCustomEventValueUnit("Zalrevel.Event.Defibrillation.Energy_Joule", "J");

            Assert.Equal("Shock", Translation.Translate("Shock"));
            Assert.Equal("Ecg heart rate", Translation.TranslateResponse("Zalrevel.Response.Ecg.HeartRate_bpm"));
            // The unit from the response dictionary is appended after a space, and the value text
            // is kept exactly as given.
            Assert.Equal("80.5 bpm", Translation.TranslateResponseValue("Zalrevel.Response.Ecg.HeartRate_bpm", "80.5"));
            // An upper-case enum value is turned into sentence-case words.
            Assert.Equal("Sinus ischaemia", Translation.TranslateResponseValue("Zalrevel.Response.Ecg.BasicRhythm", "SINUS_ISCHAEMIA"));
            Assert.Equal("bpm", Translation.TranslateResponseValueUnit("Zalrevel.Response.Ecg.HeartRate_bpm", "80"));
            Assert.Equal("Defibrillation shock", Translation.TranslateEvent("Zalrevel.Event.Defibrillation.Shock"));
            // A second argument replaces the text derived from the id.
            Assert.Equal("Shock!", Translation.TranslateEvent("Zalrevel.Event.Defibrillation.Shock", "Shock!"));
            Assert.Equal("200 J", Translation.TranslateEventValue("Zalrevel.Event.Defibrillation.Energy_Joule", "200"));
            // Expected output shows the concentration in parentheses and 60 as "over 60 s"; with
            // these flags the text ends in "not started".
            Assert.Equal("Drug atropine 0.5 mg IO (1 mg/ml) over 60 s, not started",
                Translation.TranslateFormattedDrug("Zalrevel.Event.Drug.Atropine", "Zalrevel.Route.IO", "0.5 mg", "1 mg/ml", true, false, 60));
        }

        [Fact]
        public void CommentsFeedbackAndDrugsFillTheirArguments()
        {
            NameValueType[] arguments = { new NameValueType { Name = "rate", Value = "110" } };
            // Each %name% placeholder is replaced by the value of the argument with that name,
            // both in comments and in feedback.
            Assert.Equal("Rate was 110", Translation.TranslateComment(new CommentType { Message = new TranslatableStringType { Value = "Rate was %rate%" }, Arguments = arguments }));
            Assert.Equal("Rate 110 ok", Translation.TranslateFeedback(new InstructorFeedbackType { Feedback = new TranslatableStringType { Value = "Rate %rate% ok" }, Arguments = arguments }));
            // Without DoseAndUnit the numeric dose is printed with no unit, and no started or
            // stopped status is added.
            Assert.Equal("Drug adrenaline 0.01 IV", Translation.TranslateDrug(new LordaLor.SessionLog.DrugEventType { DrugId = "Zalrevel.Event.Drug.Adrenaline", RouteEnumId = "IV", Dose_ISO = 0.01, Dose_ISOSpecified = true }));
        }
    }
}
