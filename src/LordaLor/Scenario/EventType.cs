    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValueEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnsetEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrugEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolEventType))]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class EventType : ViewItemType {
            
            private TranslatableStringType logMessageField;
            
            [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public TranslatableStringType LogMessage {
                get {
                    return this.logMessageField;
                }
                set {
                    this.logMessageField = value;
                    this.RaisePropertyChanged(Literals.FS());
                }
            }
        }
    }
