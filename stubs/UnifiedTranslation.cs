// Stand-in for the maker's UnifiedTranslation: English only. It formats from its inputs: readable names from
// response and event ids, units from the session's unit tables, drug text from drug, route, dose and concentration.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnifiedTranslation
{
    public class SessionTranslationData
    {
        internal CultureInfo Culture = CultureInfo.GetCultureInfo("en");
        internal Dictionary<string, string> ResponseUnits = new Dictionary<string, string>();
        internal Dictionary<string, string> EventUnits = new Dictionary<string, string>();

        public void SetResponseValueUnits(Dictionary<string, string> units)
        {
            ResponseUnits = new Dictionary<string, string>(units);
        }

        public void SetEventValueUnits(Dictionary<string, string> units)
        {
            EventUnits = new Dictionary<string, string>(units);
        }

        public void AddCustomEventValueUnit(string eventId, string unit)
        {
            EventUnits[eventId] = unit;
        }
    }

    public static class Translator
    {
        /// <summary>Only English is held: any other culture is answered in English.</summary>
        public static void SetWantedCulture(SessionTranslationData session, CultureInfo culture)
        {
            session.Culture = culture.TwoLetterISOLanguageName == "en" ? culture : CultureInfo.GetCultureInfo("en");
        }

        public static string Translate(string text, bool markMissing, string alias, SessionTranslationData session, bool useAlias)
        {
            return useAlias && !string.IsNullOrEmpty(alias) ? alias : text;
        }

        /// <summary>"Zalrevel.Response.Ecg.HeartRate_bpm" reads "Ecg heart rate".</summary>
        static string readable(string id)
        {
            string name = Regex.Replace(id, @"^Zalrevel\.(Response|Event)\.", "");
            int unit = name.IndexOf('_');
            if (unit > 0)
            {
                name = name.Substring(0, unit);
            }
            name = Regex.Replace(name.Replace('.', ' '), "(?<=[a-z])(?=[A-Z])", " ");
            return name.Substring(0, 1).ToUpperInvariant() + name.Substring(1).ToLowerInvariant();
        }

        static string withUnit(string value, Dictionary<string, string> units, string id)
        {
            string unit;
            double number;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                value = number.ToString(CultureInfo.GetCultureInfo("en"));
            }
            else if (value != null && value.ToUpperInvariant() == value)
            {
                value = readable(value.Replace('_', ' '));
            }
            return units.TryGetValue(id, out unit) ? value + " " + unit : value;
        }

        public static string TranslateResponse(string response, bool markMissing, SessionTranslationData session)
        {
            return readable(response);
        }

        public static string TranslateResponseValue(string response, string value, bool markMissing, SessionTranslationData session)
        {
            return withUnit(value, session.ResponseUnits, response);
        }

        public static string TranslateResponseValueUnit(string response, SessionTranslationData session)
        {
            string unit;
            return session.ResponseUnits.TryGetValue(response, out unit) ? unit : "";
        }

        public static string TranslateEvent(string eventId, bool markMissing, string alias, SessionTranslationData session)
        {
            return string.IsNullOrEmpty(alias) ? readable(eventId) : alias;
        }

        public static string TranslateEventValue(string eventId, string value, bool markMissing, SessionTranslationData session)
        {
            return withUnit(value, session.EventUnits, eventId);
        }

        /// <summary>"Adrenaline 1 mg IV (0.1 mg/ml), started".</summary>
        public static string TranslateFormattedDrugWithValue(string drugId, string routeId, string dose, string concentration, bool isStartedValid, bool hasStarted, int capTotalSeconds, bool markMissing, string alias, SessionTranslationData session)
        {
            List<string> parts = new List<string> { TranslateEvent(drugId, markMissing, alias, session) };
            parts.Add(dose);
            if (!string.IsNullOrEmpty(routeId))
            {
                parts.Add(routeId.Substring(routeId.LastIndexOf('.') + 1));
            }
            string text = string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
            if (!string.IsNullOrEmpty(concentration))
            {
                text += " (" + concentration + ")";
            }
            if (capTotalSeconds > 0)
            {
                text += " over " + capTotalSeconds + " s";
            }
            if (isStartedValid)
            {
                text += hasStarted ? ", started" : ", not started";
            }
            return text;
        }
    }
}
