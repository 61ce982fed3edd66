/*
 * Turns one XML response definition into a read-only description that callers query for
 * per-manikin settings. The constructor does all the parsing: it resolves the Id and data type,
 * reads optional flags and numeric hints, and works out which manikins are excluded. It also
 * collects alternative settings keyed by the value of another response. After construction nothing
 * changes the state, and GetSettings only chooses between the base settings and those dependent
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Xml.XPath;
using LordaLor.Scenario;

namespace LordaLor
{
    /// <summary>
    /// Every property is assigned only inside the constructor, so an instance reflects its element
    /// exactly as it was when constructed.
    /// </summary>
    internal class Response : IResponse
    {
        public ResponseEnum IdEnum { get; private set; }
        public string IdString { get; private set; }
        /// <summary>
        /// Gets the value type of this response.
        /// </summary>
        public ResponseDataTypeEnum DataTypeEnum { get; private set; }
        public System.Type DataType { get; private set; }
        public bool ReadOnly { get; private set; }
        public bool Deprecated { get; private set; }
        /// <summary>
        /// Holds the excluded manikins; NotSupportedOn hands out a read-only wrapper so callers
        /// cannot edit it.
        /// </summary>
        private List<ManikinNameEnum> notSupportedOn = new List<ManikinNameEnum>();
        public IEnumerable<ManikinNameEnum> NotSupportedOn { get { return notSupportedOn.AsReadOnly(); } }
        /// <summary>
        /// Maps an enum member name to an integer; duplicate Name attributes make Add throw during
        /// construction.
        /// </summary>
        private Dictionary<string, int> enumToNumericMap = new Dictionary<string, int>();
        public IEnumerable<KeyValuePair<string, int>> EnumToNumericMap { get { return enumToNumericMap; } }
        public int? Decimals { get; private set; }
        public double? SignificantChange { get; private set; }
        public string IsTrendMinFor { get; private set; }
        public string IsTrendMaxFor { get; private set; }
        public bool? CanBeSetRelative { get; private set; }
        public XElement ResponseElement { get; private set; }
        private IResponseSettings Settings { get; set; }
        private List<ResponseEnum> dependsOn = new List<ResponseEnum>();
        public IEnumerable<ResponseEnum> DependsOn { get { return dependsOn.AsReadOnly(); } }
        /// <summary>
        /// Outer key is the response this one depends on; inner key is that response's value as
        /// text. The constructor allows at most one outer entry.
        /// </summary>
        private Dictionary<ResponseEnum, Dictionary<string, IResponseSettings>> DependentOnSettings { get; set; }

        public Response(XElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            // Id and DataType are required; reading Value on a missing attribute throws
            // NullReferenceException.
            this.IdString = element.Attribute("Id").Value;

            ResponseEnum? resp = ManikinCapabilities.GetResponseEnum(this.IdString);
            if (!resp.HasValue)
                throw new ApplicationException("Unable to parse response: " + this.IdString);
            this.IdEnum = resp.Value;

            string dataType = element.Attribute("DataType").Value;
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a member, before the enum branch is tried.
            this.DataTypeEnum = (ResponseDataTypeEnum)Enum.Parse(typeof(ResponseDataTypeEnum), dataType);

            //Enums are a special case! Different datatype assigned
            if (dataType.EndsWith("Enum"))
            {
                // Builds a type name in the same namespace as BasicRhythmEnum, e.g.
                // "Ns.BasicRhythmEnum" with dataType "FooEnum" gives "Ns.FooEnum". Type.GetType
                // returns null if that type is not found in this assembly or mscorlib.
                string enumTypeName = typeof(BasicRhythmEnum).FullName.Replace(typeof(BasicRhythmEnum).Name, dataType);
                this.DataType = System.Type.GetType(enumTypeName);
            }
            else
            {
                // Action has no value, so it maps to void; any other type name is rejected.
                if (this.DataTypeEnum == ResponseDataTypeEnum.Bool)
                    this.DataType = typeof(bool);
                else if (this.DataTypeEnum == ResponseDataTypeEnum.Integer)
                    this.DataType = typeof(int);
                else if (this.DataTypeEnum == ResponseDataTypeEnum.String)
                    this.DataType = typeof(string);
                else if (this.DataTypeEnum == ResponseDataTypeEnum.Real)
                    this.DataType = typeof(double);
                else if (this.DataTypeEnum == ResponseDataTypeEnum.Action)
                    this.DataType = typeof(void);
                else
                    throw new ManikinException(String.Format("Response has invalid datatype: {0}", dataType));
            }

            // These base settings come from the same element and are used whenever no dependent
            // group exists.
            this.Settings = new ResponseSettings(element);

            var readOnly = element.Attribute("ReadOnly");
            // A missing attribute means false; bool.Parse accepts "true"/"false" in any case and
            // throws on anything else.
            this.ReadOnly = readOnly != null ? bool.Parse(readOnly.Value) : false;

            var deprecated = element.Attribute("Deprecated");
            this.Deprecated = deprecated != null ? bool.Parse(deprecated.Value) : false;

            this.ResponseElement = element;

            this.DependentOnSettings = new Dictionary<ResponseEnum, Dictionary<string, IResponseSettings>>();

            enumToNumericMap.Clear();
            // Selects only the first child named EnumToNumericMap; later ones are ignored.
            XElement e = element.XPathSelectElement("EnumToNumericMap");
            if (e != null)
            {
                foreach (var mapping in e.XPathSelectElements("Mapping"))
                {
                    string enumName = mapping.Attribute("Name").Value;
                    // int.Parse uses the current culture, unlike SignificantChange below.
                    int value = int.Parse(mapping.Attribute("MapsTo").Value);
                    this.enumToNumericMap.Add(enumName, value);
                }
            }

            this.notSupportedOn.Clear();
            // SupportedOn takes precedence; NotSupportedOn is read only when SupportedOn is
            // absent.
            e = element.XPathSelectElement("SupportedOn");
            if (e != null)
            {
                //First mark everything as 'not supported'
                foreach (ManikinNameEnum m in Enum.GetValues(typeof(ManikinNameEnum)))
                {
                    // UnknownManikin and SimMomGroup are never marked unsupported by this path. If
                    // SupportedOn lists a single manikin, every other manikin stays excluded.
                    if (m != ManikinNameEnum.UnknownManikin && m != ManikinNameEnum.SimMomGroup && !this.notSupportedOn.Contains(m))
                        this.notSupportedOn.Add(m);
                }

                foreach (var supported in e.XPathSelectElements("Manikin"))
                {
                    string manikinStr = supported.Attribute("Name").Value;

                    List<ManikinNameEnum> mList;
                    // A name is first looked up as a group that expands to several manikins.
                    // Otherwise it must parse as a single manikin name, or construction fails.
                    if (ManikinCapabilities.ManikinGroups.TryGetValue(manikinStr, out mList))
                    {
                        foreach (ManikinNameEnum mn in mList)
                        {
                            if (this.notSupportedOn.Contains(mn)) //Now mark as supported
                                this.notSupportedOn.Remove(mn);
                        }
                    }
                    else
                    {
                        //Not a group
                        ManikinNameEnum mne;
                        if (!Enum.TryParse<ManikinNameEnum>(manikinStr, out mne))
                            throw new ApplicationException("Unable to parse manikin name");

                        if (this.notSupportedOn.Contains(mne)) //Now mark as supported
                            this.notSupportedOn.Remove(mne);
                    }
                }
            }
            else
            {
                // This path starts from an empty list and adds only the listed manikins, skipping
                // repeats.
                e = element.XPathSelectElement("NotSupportedOn");
                if (e != null)
                {
                    foreach (var notsupported in e.XPathSelectElements("Manikin"))
                    {
                        string manikinStr = notsupported.Attribute("Name").Value;

                        List<ManikinNameEnum> mList;
                        if (ManikinCapabilities.ManikinGroups.TryGetValue(manikinStr, out mList))
                        {
                            foreach (ManikinNameEnum mn in mList)
                            {
                                if (!this.notSupportedOn.Contains(mn))
                                    this.notSupportedOn.Add(mn);
                            }
                        }
                        else
                        {
                            //Not a group
                            ManikinNameEnum mne;
                            if (!Enum.TryParse<ManikinNameEnum>(manikinStr, out mne))
                                throw new ApplicationException("Unable to parse manikin name");

                            if (!notSupportedOn.Contains(mne))
                                notSupportedOn.Add(mne);
                        }
                    }
                }
            }
            //Get settings for dependent responses
            var depGroups = element.XPathSelectElements("DependentSettingsGroup");
            if (depGroups != null)
            {
                foreach (var dep in depGroups)
                {
                    // An unknown DependsOn name yields null here, and the Value read below then
                    // throws InvalidOperationException.
                    ResponseEnum? depResp = ManikinCapabilities.GetResponseEnum(dep.Attribute("DependsOn").Value);
                    var dst = new Dictionary<string, IResponseSettings>();

                    foreach (var dep2 in dep.XPathSelectElements("DependentSettings"))
                    {
                        string dependentValue = dep2.Attribute("DependentValue").Value;
                        ResponseSettings settings = new ResponseSettings(dep2);
                        // A repeated DependentValue within one group makes Add throw
                        // ArgumentException.
                        dst.Add(dependentValue, settings);
                    }
                    // Two groups naming the same response already fail here, before the count
                    // check.
                    this.DependentOnSettings.Add(depResp.Value, dst);
                }
            }

            int numDepGroups = this.DependentOnSettings.Count;
            // Limits this to one group, so DependsOn holds zero or one entry.
            if (numDepGroups > 1)
                throw new ManikinException(String.Format("There can only be one DependentSettingsGroup for response '{0}'", IdString));

            this.dependsOn = DependentOnSettings.Keys.ToList();

            var attrib = element.Attribute("Decimals");
            if (attrib != null) this.Decimals = int.Parse(attrib.Value);
            else this.Decimals = null;

            attrib = element.Attribute("SignificantChange");
            // Invariant culture makes "0.5" parse the same on every machine locale.
            if (attrib != null) this.SignificantChange = double.Parse(attrib.Value, System.Globalization.CultureInfo.InvariantCulture);
            else this.SignificantChange = null;

            attrib = element.Attribute("IsTrendMinFor");
            // An attribute that is empty or only whitespace is treated as absent.
            if (attrib != null && !string.IsNullOrWhiteSpace(attrib.Value)) this.IsTrendMinFor = attrib.Value;
            else this.IsTrendMinFor = null;

            attrib = element.Attribute("IsTrendMaxFor");
            if (attrib != null && !string.IsNullOrWhiteSpace(attrib.Value)) this.IsTrendMaxFor = attrib.Value;
            else this.IsTrendMaxFor = null;

            attrib = element.Attribute("CanBeSetRelative");
            if (attrib != null)
                this.CanBeSetRelative = bool.Parse(attrib.Value);
            else
                this.CanBeSetRelative = null;
        }
        
        /// <summary>
        /// Returns null for an excluded manikin. Otherwise it uses the dependent settings selected
        /// by the supplied value, or the base settings when there are no dependencies. It throws if
        /// dependencies exist but no usable value was supplied.
        /// </summary>
        public IResponseSetting GetSettings(ManikinNameEnum? manikin, IEnumerable<KeyValuePair<ResponseEnum, string>> dependentResponseValues = null)
        {
            // A null manikin skips the exclusion check and is passed through to GetSetting.
            if (manikin.HasValue && this.NotSupportedOn.Contains(manikin.Value))
                return null;

            if (this.DependentOnSettings.Count > 0)
            {
                if (dependentResponseValues != null)
                {
                    IResponseSettings settings;
                    foreach (var dependentOnSetting in this.DependentOnSettings)
                    {
                        var q = dependentResponseValues.Where(a => a.Key == dependentOnSetting.Key);
                        // Exactly one entry for the depended-on response is required. With
                        // DependsOn X and values {X:"On"}, the inner lookup uses "On"; zero or
                        // duplicate X entries fall through.
                        if (q.Count() == 1)
                        {
                            var innerDic = dependentOnSetting.Value;
                            var kvp = q.First();
                            if (innerDic.TryGetValue(kvp.Value, out settings))
                                return settings.GetSetting(manikin);
                        }
                    }
                }

                //Inform the user that they have forgotten to specify the dependent values
                List<string> dependentResponseNames = new List<string>();
                // Reached when no values were passed, none matched, or the value has no entry in
                // the inner map.
                foreach (var kvp in DependentOnSettings)
                {
                    ResponseEnum dependsOn = kvp.Key;
                    dependentResponseNames.Add(ManikinCapabilities.GetResponseName(dependsOn));
                }
                throw new ManikinException(String.Format("Error: The response {0} depends on the values for {1}. You must specify these values.", this.IdString, String.Join(", ", dependentResponseNames.ToArray())));
            }
            else
                return this.Settings.GetSetting(manikin);
        }
    }
}
