/*
 * Exposes scenario response metadata, XML round-tripping and client construction as static
 * helpers. Most lookups pass straight through to ScenarioCatalog. GetParameterRange and
 * GetEnumValues first check that a dependent response has its dependency values, then ask the
 * response for its settings for the given manikin and those values. ToXml and FromXml wrap
 * XmlSerializer over in-memory strings. CreateManikin and CreateBaseboard both build a
 * ManikinClient and differ only in the first flag and the credentials.
 */
namespace LordaLor {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using KeyVerification;
    using LordaLor.Baseboard;
    using LordaLor.Scenario;
    public static class Tools {
        public static IDictionary<string, EventInfoType> GetAllEvents() {
            return ScenarioCatalog.GetEventInfos();
        }

        public static bool IsResponseSupported(ManikinNameEnum manikinType, ResponseEnum responseEnum) {
            return ScenarioCatalog.IsResponseSupported(manikinType, responseEnum);
        }

        public static IResponse GetResponse(string responseName) {
            return ScenarioCatalog.GetResponseByName(responseName);
        }

        public static IResponse GetResponse(ResponseEnum responseEnum) {
            return ScenarioCatalog.GetResponse(responseEnum);
        }

        public static string GetResponseName(ResponseEnum responseEnum) {
            return ScenarioCatalog.GetResponseName(responseEnum);
        }

        public static ResponseEnum? GetResponseEnum(string responseString) {
            return ScenarioCatalog.FindResponseEnum(responseString);
        }

        public static Type GetEnumTypeFromResponseName(string responseString) {
            return ScenarioCatalog.GetEnumTypeForName(responseString);
        }

        /// <summary>
        /// A null response yields null. Missing dependency values, or settings with no numeric
        /// range, throw ManikinException instead, so callers must handle both outcomes.
        /// </summary>
        public static NumericRange GetParameterRange(IResponse response, ManikinNameEnum? manikin = null,
                                                     IEnumerable<KeyValuePair<ResponseEnum, string>>
                                                         dependentResponseValues = null) {
            if (response == null) { return null; }

            // Any DependsOn entry makes dependentResponseValues required. An empty but non-null
            // sequence still passes this check.
            if (response.DependsOn.Any() && dependentResponseValues == null) {
                throw new ManikinException("Response is dependent on another response. Use parameter " + "dependentResponseValues" + " to specify it.");
            }

            IResponseSetting settings = response.GetSettings(manikin, dependentResponseValues);
            if (settings == null || settings.NumericRange == null) { throw new ManikinException("Cannot provide parameter range for current arguments."); }

            return settings.NumericRange;
        }

        /// <summary>
        /// Falls back to every value of E when the response is null or its settings list no enum
        /// range. Otherwise it returns only the listed names, in the order the settings give them.
        /// </summary>
        public static IEnumerable<E> GetEnumValues<E>(IResponse response, ManikinNameEnum? manikin = null,
                                                      IEnumerable<KeyValuePair<ResponseEnum, string>>
                                                          dependentResponseValues = null) where E : struct, IComparable {
            var list = Enum.GetValues(typeof (E)).Cast<E>().ToList();
            if (response == null) { return list; }

            if (response.DataType != typeof (E)) {
                throw new ManikinException(string.Format("Response data type is {0}, while parameter generic type is {1}", response.DataType, typeof (E)));
            }

            if (response.DependsOn.Any() && dependentResponseValues == null) {
                throw new ManikinException("Response is dependent on another response. Use parameter " + "dependentResponseValues" + " to specify it.");
            }

            IResponseSetting settings = response.GetSettings(manikin, dependentResponseValues);
            // In the fallback cases the full, still mutable List is returned. Only the filtered
            // result is wrapped as read-only.
            if (settings == null || settings.EnumRange == null || settings.EnumRange.Count() == 0) { return list; }

            list.Clear();
            foreach (var item in settings.EnumRange) {
                E itemEnum;
                // A name that does not parse as E aborts the whole call rather than being skipped.
                if (!Enum.TryParse(item, out itemEnum)) { throw new ManikinException(string.Format("Enum value {0} cannot be found for type {1}", item, typeof (E))); }

                list.Add(itemEnum);
            }

            return list.AsReadOnly();
        }

        /// <summary>
        /// The XML declaration is omitted. With indent, newlines inside values are written as
        /// character entities so they survive reparsing.
        /// </summary>
        public static string ToXml<T>(T t, bool indent = false) {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            if (indent) {
                settings.Indent = true;
                settings.NewLineHandling = NewLineHandling.Entitize;
            }

            var xmlns = new XmlSerializerNamespaces();
            // The namespace prefix and the namespace URI both come from the same literal.
            xmlns.Add(PropertyNames.Literals.B(), PropertyNames.Literals.B());
            XmlSerializer xmlSerializer = new XmlSerializer(typeof (T));
            StringWriter writer = new StringWriter();
            // The XmlWriter is disposed before writer is read, which flushes its buffered output
            // into the StringWriter.
            using (var xw = XmlWriter.Create(writer, settings)) { xmlSerializer.Serialize(xw, t, xmlns); }

            return writer.ToString();
        }

        public static T FromXml<T>(string xml) where T : class {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof (T));
            T t;
            using (StringReader reader = new StringReader(xml)) { t = xmlSerializer.Deserialize(reader) as T; }

            // The as cast gives null when the deserialized root is not a T. For a class T,
            // default(T) is also null, so that case returns null rather than throwing.
            if (t == null) { return default (T); }

            return t;
        }

        /// <summary>
        /// Both credentials default to null and are handed to the client unchanged.
        /// </summary>
        public static IManikin CreateManikin(string SDKUserID = null, string SDKUserEnigmaKey = null) {
            return new ManikinClient(false, SDKUserID, SDKUserEnigmaKey);
        }

        /// <summary>
        /// Same client type as CreateManikin, but with the flag set to true and no credentials.
        /// </summary>
        public static IBaseboard CreateBaseboard() {
            return new ManikinClient(true, null, null);
        }
    }
}
