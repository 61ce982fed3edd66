using System;
using System.Collections.Generic;
using System.Globalization;
using UnifiedTranslation;


namespace LordaLor
{
  /// <summary>
  /// Static front over Translator. Every call shares the one SessionTranslationData in g_instance,
  /// so a language or unit set by any caller applies to all later translations in the process.
  /// </summary>
  public class Translation
  {
    static Translation g_instance = new Translation();

    SessionTranslationData session_t = new SessionTranslationData();



    /// <summary>
    /// Private so that g_instance stays the only instance and the only holder of session_t.
    /// </summary>
    Translation() { }

    /// <summary>
    /// Set the active language used for the translations.
    /// </summary>
    /// <param name="language">The language wanted.</param>
    public static void SetLanguage(CultureInfo language)
    {
      Translator.SetWantedCulture(g_instance.session_t, language);
    }

    /// <summary>
    /// Sets the measurement units used for the translations.
    /// </summary>
    /// <param name="units">Dictionary where the key is the item id and the value is the measurement unit in english.</param>
    public static void SetResponseValueUnits(Dictionary<string, string> units)
    {
      g_instance.session_t.SetResponseValueUnits(units);
    }

    /// <summary>
    /// Set measurment units used for event values.
    /// </summary>
    /// <param name="units">Dictionary where the key is eventValueId and the value is the unit in english. </param>
    public static void SetEventValueUnits(Dictionary<string, string> units)
    {
      g_instance.session_t.SetEventValueUnits(units);
    }
    /// <summary>
    /// Add measurement unit for an event value.
    /// </summary>
    /// <param name="eventId">Event Id.</param>
    /// <param name="unit">Unit to translate to.</param>
    public static void AddCustomEventValueUnit(string eventId, string unit)
    {
      g_instance.session_t.AddCustomEventValueUnit(eventId, unit);
    }

    /// <summary>
    /// Translate a simple string.
    /// </summary>
    /// <param name="text">The text in english to translate. This text should always be in english.</param>
    /// <returns>The translated text.</returns>
    public static string Translate(string text)
    {
      return Translator.Translate(text, false, null, g_instance.session_t, true);
    }

    /// <summary>
    /// Get the translated text for an response reported by the scenario.
    /// </summary>
    /// <param name="response">The response id.</param>
    /// <returns>The response translated.</returns>
    public static string TranslateResponse(string response)
    {
      return Translator.TranslateResponse(response, false, g_instance.session_t);
    }

    /// <summary>
    /// Get the translated text for the response and its value reported by the scenario.
    /// </summary>
    /// <param name="response">The response id.</param>
    /// <param name="value">The value for the response.</param>
    /// <returns>The response value translated.</returns>
    public static string TranslateResponseValue(string response, string value)
    {
      return Translator.TranslateResponseValue(response, value, false, g_instance.session_t);
    }

    /// <summary>
    /// Get the response's translated measurement unit.
    /// </summary>
    /// <param name="response">The response id.</param>
    /// <returns>The measurement unit used for the response translated.</returns>
    public static string TranslateResponseValueUnit(string response, string value)
    {
      return Translator.TranslateResponseValueUnit(response, g_instance.session_t);
    }

    /// <summary>
    /// Get the translated text for an event reported by the scenario.
    /// </summary>
    /// <param name="eventId">The event id.</param>
    /// <returns>The event translated.</returns>
    public static string TranslateEvent(string eventId, string alias = null)
    {
      return Translator.TranslateEvent(eventId, false, alias, g_instance.session_t);
    }

    /// <summary>
    /// Translate the value of an event.
    /// </summary>
    /// <param name="eventId">The event id.</param>
    /// <param name="value">The string value from event.</param>
    /// <returns>The event value translated.</returns>
    public static string TranslateEventValue(string eventId, string value)
    {
      return Translator.TranslateEventValue(eventId, value, false, g_instance.session_t);
    }

    public static string TranslateFormattedDrug(string drugId, string routeId, string dose, string concentration, bool isStartedValid, bool hasStarted, int capTotalSeconds, string alias=null)
    {
      return Translator.TranslateFormattedDrugWithValue(drugId, routeId, dose, concentration, isStartedValid, hasStarted, capTotalSeconds, false, alias, g_instance.session_t);
    }

    public static string TranslateFeedback(SessionLog.InstructorFeedbackType item)
    {
      // The message is translated before placeholders are filled, so lookup uses the English text
      // with %Name% still in it.
      string text = Translate(item.Feedback.Value);
      // With no arguments, the translated text is returned unchanged.
      if (item.Arguments != null)
      {
        foreach (SessionLog.NameValueType argument in item.Arguments)
        {
          // Matching is exact and case-sensitive. A placeholder with no argument stays in the
          // text. Each argument value is itself translated, e.g. "Give %drug%" with
          // drug="Adrenaline" becomes "Give " plus the translation of "Adrenaline".
          string placeholder = "%" + argument.Name + "%";
          string replacement = Translate(argument.Value);
          // Replacements run in argument order on the already-replaced text, so a translated value
          // that contains a later %Name% is replaced too.
          text = text.Replace(placeholder, replacement);
        }
      }
      return text;
    }


    public static string TranslateComment(SessionLog.CommentType item)
    {
      // Same placeholder rules as TranslateFeedback.
      string text = Translate(item.Message.Value);
      if (item.Arguments != null)
      {
        foreach (SessionLog.NameValueType argument in item.Arguments)
        {
          string placeholder = "%" + argument.Name + "%";
          string replacement = Translate(argument.Value);
          text = text.Replace(placeholder, replacement);
        }
      }
      return text;
    }

    /// <summary>
    /// Dose source, in order: DoseAndUnit when set, else Dose_ISO when specified, else "0".
    /// </summary>
    public static string TranslateDrug(SessionLog.DrugEventType drug)
    {
      string dose = "0";
      if (drug.DoseAndUnit != null)
      {
        dose = drug.DoseAndUnit;
        // Under a culture whose decimal separator is ".", commas become points, e.g. "1,5 mg" to
        // "1.5 mg". Under a comma culture the string passes unchanged.
        if (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ".")
        {
          dose = dose.Replace(",", ".");
        }
      }
      else
      {
        if (drug.Dose_ISOSpecified)
        {
          dose = drug.Dose_ISO.ToString();
        }
      }
      // No alias is passed, so TranslateFormattedDrug uses its default of null.
      return TranslateFormattedDrug(drug.DrugId, drug.RouteEnumId, dose, drug.ConcentrationAndUnit, drug.StartedSpecified, drug.Started, drug.CapTotalSeconds);
    }
  }
}
