namespace LordaLor.SessionLog
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class LogElementType {
        
        public LogItemType LogItem { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class LogItemType {
        
        [XmlElement("Comment", typeof(CommentType))]
        [XmlElement("CompositeEventStart", typeof(CompositeEventStartType))]
        [XmlElement("DrugEvent", typeof(DrugEventType))]
        [XmlElement("Event", typeof(EventType))]
        [XmlElement("InstructorFeedback", typeof(InstructorFeedbackType))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }
        
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>
    /// The session log entries of one fragment of SessionLog XML.
    /// </summary>
    [XmlRoot("LogElements")]
    public class LogElementArray {
        
        [XmlElement("LogElement")]
        public LogElementType[] LogElementsType { get; set; }
        
        public static LogElementArray FromXmlFragment(string fragment) {
            return Tools.FromXml<LogElementArray>("<LogElements>" + fragment + "</LogElements>");
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class EventType {
        
        [XmlAttribute]
        public string EventId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class CompositeEventStartType {
        
        [XmlAttribute]
        public string EventId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class NameValueType {
        
        [XmlAttribute]
        public string Name { get; set; }
        
        [XmlAttribute]
        public string Value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class CommentType {
        
        public Scenario.TranslatableStringType Message { get; set; }
        
        [XmlArrayItem("Argument", IsNullable=false)]
        public NameValueType[] Arguments { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class InstructorFeedbackType {
        
        public Scenario.TranslatableStringType Feedback { get; set; }
        
        [XmlArrayItem("Argument", IsNullable=false)]
        public NameValueType[] Arguments { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public class DrugEventType {
        
        [XmlAttribute]
        public string DrugId { get; set; }
        
        [XmlAttribute]
        public string RouteEnumId { get; set; }
        
        [XmlAttribute]
        public double Dose_ISO { get; set; }
        
        [XmlIgnore]
        public bool Dose_ISOSpecified { get; set; }
        
        [XmlAttribute]
        public string DoseAndUnit { get; set; }
        
        [XmlAttribute]
        public string ConcentrationAndUnit { get; set; }
        
        [XmlAttribute]
        public bool Started { get; set; }
        
        [XmlIgnore]
        public bool StartedSpecified { get; set; }
        
        [XmlAttribute]
        public int CapTotalSeconds { get; set; }
    }
}
