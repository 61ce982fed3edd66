namespace KeyVerification {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using LordaLor;
    using LordaLor.Scenario;
    internal class Response2 : IResponse {
        private ResponseEnum jo;
        private string jp;
        private ResponseDataTypeEnum jq;
        private Type jr;
        private bool js;
        private bool jt;
        private List<ManikinNameEnum> ju = new List<ManikinNameEnum>();
        private Dictionary<string, int> jv = new Dictionary<string, int>();
        private int? jw;
        private double? jx;
        private string jy;
        private string jz;
        private bool? ka;
        private List<ResponseEnum> kd = new List<ResponseEnum>();
        private XElement kb;
        private IResponseSettingsProvider kc;
        private Dictionary<ResponseEnum, Dictionary<string, IResponseSettingsProvider>> ke;
        public ResponseEnum IdEnum {
            get { return jo; }
            private set { jo = value; }
        }

        public string IdString {
            get { return jp; }
            private set { jp = value; }
        }

        public ResponseDataTypeEnum DataTypeEnum {
            get { return jq; }
            private set { jq = value; }
        }

        public Type DataType {
            get { return jr; }
            private set { jr = value; }
        }

        public bool ReadOnly {
            get { return js; }
            private set { js = value; }
        }

        public bool Deprecated {
            get { return jt; }
            private set { jt = value; }
        }

        public IEnumerable<ManikinNameEnum> NotSupportedOn {
            get { return ju.AsReadOnly(); }
        }

        public IEnumerable<KeyValuePair<string, int>> EnumToNumericMap {
            get { return jv; }
        }

        public int? Decimals {
            get { return jw; }
            private set { jw = value; }
        }

        public double? SignificantChange {
            get { return jx; }
            private set { jx = value; }
        }

        public string IsTrendMinFor {
            get { return jy; }
            private set { jy = value; }
        }

        public string IsTrendMaxFor {
            get { return jz; }
            private set { jz = value; }
        }

        public bool? CanBeSetRelative {
            get { return ka; }
            private set { ka = value; }
        }

        public XElement GetXmlElement() {
            return kb;
        }

        private void SetXmlElement(XElement l) {
            kb = l;
        }

        private IResponseSettingsProvider GetSettingsProvider() {
            return kc;
        }

        private void SetSettingsProvider(IResponseSettingsProvider l) {
            kc = l;
        }

        public IEnumerable<ResponseEnum> DependsOn {
            get { return kd.AsReadOnly(); }
        }

        private Dictionary<ResponseEnum, Dictionary<string, IResponseSettingsProvider>> GetDependsOnMap() {
            return ke;
        }

        private void SetDependsOnMap(Dictionary<ResponseEnum, Dictionary<string, IResponseSettingsProvider>> l) {
            ke = l;
        }

        public IResponseSetting GetSettings(ManikinNameEnum? manikin, IEnumerable<KeyValuePair<ResponseEnum, string>> dependentResponseValues = null) {
            if (manikin.HasValue && NotSupportedOn.Contains(manikin.Value)) { return null; }

            if (GetDependsOnMap().Count > 0) {
                if (dependentResponseValues != null) {
                    foreach (var kvp in GetDependsOnMap()) {
                        var matches = dependentResponseValues.Where(l => l.Key == kvp.Key);
                        if (matches.Count() != 1) { break; }

                        var dict = kvp.Value;
                        var name = matches.First();
                        IResponseSettingsProvider r;
                        if (!dict.TryGetValue(name.Value, out r)) { break; }

                        return r.GetResponseSettings(manikin);
                    }
                }

                var resps = new List<string>();
                foreach (var resp in GetDependsOnMap().Keys) { resps.Add(ScenarioCatalog.GetResponseName(resp)); }

                throw new ManikinException(string.Format("Response '{0}' is dependent on responses '{1}'. Use parameter dependentResponseValues to specify value for at least one of them.", IdString, string.Join(" or ", resps.ToArray())));
            }

            return GetSettingsProvider().GetResponseSettings(manikin);
        }

        public Response2(XElement l) {
            if (l == null) { throw new ArgumentNullException("xmlNode should not be null"); }

            IdString = l.Attribute("id").Value;
            ResponseEnum? idEnum = ScenarioCatalog.FindResponseEnum(IdString);
            if (!idEnum.HasValue) { throw new ApplicationException("Response enum value cannot be found for Response string: " + IdString); }

            IdEnum = idEnum.Value;
            string type = l.Attribute("type").Value;
            DataTypeEnum = (ResponseDataTypeEnum)Enum.Parse(typeof (ResponseDataTypeEnum), type);
            if (type.EndsWith("Rhythm")) {
                string name = typeof (BasicRhythmEnum).FullName.Replace(typeof (BasicRhythmEnum).Name, type);
                DataType = Type.GetType(name);
            } else if (DataTypeEnum == ResponseDataTypeEnum.Bool) {
                DataType = typeof (bool);
            } else if (DataTypeEnum == ResponseDataTypeEnum.Integer) {
                DataType = typeof (int);
            } else if (DataTypeEnum == ResponseDataTypeEnum.String) {
                DataType = typeof (string);
            } else if (DataTypeEnum == ResponseDataTypeEnum.Float) {
                DataType = typeof (double);
            } else if (DataTypeEnum == ResponseDataTypeEnum.Action) {
                DataType = typeof (void);
            } else { throw new ManikinException(string.Format("Unsupported data type: {0}", type)); }

            SetSettingsProvider(new ManikinResponseSetting(l));
            var xAttribute = l.Attribute("readonly");
            ReadOnly = xAttribute != null ? bool.Parse(xAttribute.Value) : false;
            var attribute1 = l.Attribute("deprecated");
            Deprecated = attribute1 != null ? bool.Parse(attribute1.Value) : false;
            SetXmlElement(l);
            jv.Clear();
            var xElement8 = l.XPathSelectElement("EnumToNumericMap");
            if (xElement8 != null) {
                foreach (var xElement6 in xElement8.XPathSelectElements("Map")) {
                    string attEnumString = xElement6.Attribute("Enum").Value;
                    int attNumeric = int.Parse(xElement6.Attribute("Numeric").Value);
                    jv.Add(attEnumString, attNumeric);
                }
            }

            ju.Clear();
            {
                var xElement3 = l.XPathSelectElement("NotSupportedOn");
                if (xElement3 != null) {
                    foreach (ManikinNameEnum item in Enum.GetValues(typeof (ManikinNameEnum))) {
                        if (item != ManikinNameEnum.UnknownManikin && item != ManikinNameEnum.SimMomGroup &&
                            !ju.Contains(item)) { ju.Add(item); }
                    }

                    foreach (var xElement5 in xElement3.XPathSelectElements("Manikin")) {
                        var strItem = xElement5.Attribute("id").Value;
                        List<ManikinNameEnum> value;
                        if (ScenarioCatalog.GetManikinGroups().TryGetValue(strItem, out value)) {
                            foreach (var manikin in value) {
                                if (ju.Contains(manikin)) { ju.Remove(manikin); }
                            }

                            continue;
                        }

                        {
                            ManikinNameEnum manikin;
                            if (!Enum.TryParse(strItem, out manikin)) { throw new ApplicationException("Test"); }

                            if (ju.Contains(manikin)) { ju.Remove(manikin); }
                        }
                    }
                } else {
                    xElement3 = l.XPathSelectElement("SupportedOn");
                    if (xElement3 != null) {
                        foreach (var xElement5 in xElement3.XPathSelectElements("Manikin")) {
                            var strItem = xElement5.Attribute("id").Value;
                            List<ManikinNameEnum> value;
                            if (ScenarioCatalog.GetManikinGroups().TryGetValue(strItem, out value)) {
                                foreach (ManikinNameEnum manikin in value) {
                                    if (!ju.Contains(manikin)) { ju.Add(manikin); }
                                }

                                continue;
                            }

                            {
                                ManikinNameEnum manikin;
                                if (!Enum.TryParse(strItem, out manikin)) { throw new ApplicationException("Test"); }

                                if (!ju.Contains(manikin)) { ju.Add(manikin); }
                            }
                        }
                    }
                }

                SetDependsOnMap(new Dictionary<ResponseEnum, Dictionary<string, IResponseSettingsProvider>>());
                {
                    IEnumerable<XElement> xDependsOnResps = l.XPathSelectElements("DependsOnResponse");
                    if (xDependsOnResps != null) {
                        foreach (XElement xDependsOnResp in xDependsOnResps) {
                            ResponseEnum name = ScenarioCatalog.FindResponseEnum(xDependsOnResp.Attribute("id").Value).Value;
                            Dictionary<string, IResponseSettingsProvider> valueToSetting = new Dictionary<string, IResponseSettingsProvider>();
                            foreach (var xSetting in xDependsOnResp.XPathSelectElements("DependsOnResponseSetting")) {
                                var att = xSetting.Attribute("value").Value;
                                var setting = new ManikinResponseSetting(xSetting);
                                valueToSetting.Add(att, setting);
                            }

                            GetDependsOnMap().Add(name, valueToSetting);
                        }
                    }

                    {
                        int dependsOnRespMapCount = GetDependsOnMap().Count;
                        if (dependsOnRespMapCount != 0 && dependsOnRespMapCount != 1) {
                            throw new ManikinException(string.Format("Response '{0}' cannot depend on more than one Responses", IdString));
                        }

                        kd = GetDependsOnMap().Keys.ToList();
                        var xAtt = l.Attribute("decimals");
                        if (xAtt != null) { Decimals = int.Parse(xAtt.Value); }

                        xAtt = l.Attribute("significantChange");
                        if (xAtt != null) { SignificantChange = double.Parse(xAtt.Value, CultureInfo.InvariantCulture); }

                        xAtt = l.Attribute("isTrendMinFor");
                        if (xAtt != null && !string.IsNullOrWhiteSpace(xAtt.Value)) { IsTrendMinFor = xAtt.Value; }
                        else { IsTrendMinFor = null; }

                        xAtt = l.Attribute("isTrendMaxFor");
                        if (xAtt != null && !string.IsNullOrWhiteSpace(xAtt.Value)) { IsTrendMaxFor = xAtt.Value; }
                        else { IsTrendMaxFor = null; }

                        xAtt = l.Attribute("canBeSetRelative");
                        if (xAtt != null) { CanBeSetRelative = bool.Parse(xAtt.Value); }
                        else { CanBeSetRelative = null; }
                    }
                }
            }
        }
    }

    internal class ResponseConstants {
        public static string DefaultName = "Satish";
    }

    internal class ResponseSettingData : IResponseSetting {
        private string kg;
        private List<string> kh = new List<string>();
        private NumericRange ki;
        private XElement kj;
        public string DefaultValue {
            get { return kg; }
            set { kg = value; }
        }

        public IEnumerable<string> EnumRange {
            get { return kh.AsReadOnly(); }
        }

        public NumericRange NumericRange {
            get { return ki; }
            set { ki = value; }
        }

        public XElement GetSourceElement() {
            return kj;
        }

        private void SetSourceElement(XElement l) {
            kj = l;
        }

        public ResponseSettingData(XElement l) {
            if (l == null) { throw new ArgumentNullException("xmlNode should not be null"); }

            SetSourceElement(l);
            DefaultValue = l.Attribute("defaultValue").Value;
            kh.Clear();
            var xElement = l.XPathSelectElement("EnumRange");
            if (xElement != null) {
                foreach (var item in xElement.XPathSelectElements("Enum")) { kh.Add(item.Value); }
            }

            NumericRange = null;
            {
                var xElement6 = l.XPathSelectElement("NumericRange");
                if (xElement6 != null) {
                    double attMin = double.Parse(xElement6.Attribute("min").Value, CultureInfo.InvariantCulture);
                    double attMax = double.Parse(xElement6.Attribute("max").Value, CultureInfo.InvariantCulture);
                    NumericRange = new NumericRange(attMin, attMax);
                }
            }
        }
    }

    internal class ManikinResponseSetting : IResponseSettingsProvider {
        private Dictionary<ManikinNameEnum, IResponseSetting> kl;
        private IResponseSetting kk;
        private XElement km;
        private IResponseSetting GetDefaultSetting() {
            return kk;
        }

        private void SetDefaultSetting(IResponseSetting l) {
            kk = l;
        }

        private Dictionary<ManikinNameEnum, IResponseSetting> GetManikinSpecificSettings() {
            var l = kl;
            return l;
        }

        private void SetManikinSpecificSettings(Dictionary<ManikinNameEnum, IResponseSetting> l) {
            kl = l;
        }

        public IResponseSetting GetResponseSettings(ManikinNameEnum? l) {
            IResponseSetting manikin;
            if (l.HasValue && GetManikinSpecificSettings().TryGetValue(l.Value, out manikin)) { return manikin; }

            return GetDefaultSetting();
        }

        public XElement GetXmlSource() {
            return km;
        }

        private void SetXmlSource(XElement l) {
            km = l;
        }

        public ManikinResponseSetting(XElement l) {
            if (l == null) { throw new ArgumentNullException("xmlNode should not be null"); }

            SetXmlSource(l);
            SetDefaultSetting(null);
            var xDefaultSetting = l.XPathSelectElement("DefaultSetting");
            if (xDefaultSetting != null) {
                SetDefaultSetting(new ResponseSettingData(xDefaultSetting));
            } else {
                XAttribute xUnSupported = l.Attribute("unSupported");
                var unSupported = l.Attribute("type").Value == "Action";
                var defaultSettings = l.XPathSelectElement("ManikinSpecificSettings/Manikin[@id='All']");
                if (defaultSettings == null && !unSupported) {
                    if (xUnSupported == null || xUnSupported.Value.ToLower() != "true") {
                        throw new ApplicationException(
                            "ManikinSpecificSettings/Manikin[@id='All'] must exist for all responses and manikins that doesn't define the 'unSupported' attribute with a value of true");
                    }
                }
            }

            SetManikinSpecificSettings(new Dictionary<ManikinNameEnum, IResponseSetting>());
            var xManikinSpecificSettings = l.XPathSelectElements("ManikinSpecificSettings/Manikin");
            if (xManikinSpecificSettings.Any()) {
                if (GetDefaultSetting() == null) { throw new ManikinException("manikinDefaultSetting should not be null for fullsim"); }

                foreach (XElement xd in xManikinSpecificSettings) {
                    var manikinNames = xd.Attribute("id").Value;
                    IResponseSetting setting;
                    setting = new ResponseSettingData(xd.XPathSelectElement("Setting"));
                    List<ManikinNameEnum> value;
                    if (ScenarioCatalog.GetManikinGroups().TryGetValue(manikinNames, out value)) {
                        foreach (ManikinNameEnum manikin in value) {
                            if (!GetManikinSpecificSettings().ContainsKey(manikin)) { GetManikinSpecificSettings().Add(manikin, setting); }
                        }

                        continue;
                    }

                    {
                        ManikinNameEnum manikin = (ManikinNameEnum)Enum.Parse(typeof (ManikinNameEnum), manikinNames);
                        if (GetManikinSpecificSettings().ContainsKey(manikin)) { GetManikinSpecificSettings().Remove(manikin); }

                        GetManikinSpecificSettings().Add(manikin, setting);
                    }
                }
            }
        }
    }
}
