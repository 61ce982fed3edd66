    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolEventType))]
        [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntEventType))]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class ValueEventType : EventType {
            
            private UnsetEventType unsetEventField;
            
            private string filterTagField;
            
            private bool allowReportWithoutValueField;
            
            private bool showAsSimpleField;
            
            private string unitField;
            
            public ValueEventType() {
                this.filterTagField = string.Empty;
                this.allowReportWithoutValueField = false;
                this.showAsSimpleField = false;
                this.unitField = string.Empty;
            }
            
            [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public UnsetEventType UnsetEvent {
                get {
                    return this.unsetEventField;
                }
                set {
                    this.unsetEventField = value;
                    this.RaisePropertyChanged(Literals.fT());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute("")]
            public string FilterTag {
                get {
                    return this.filterTagField;
                }
                set {
                    this.filterTagField = value;
                    this.RaisePropertyChanged(Literals.ft());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool AllowReportWithoutValue {
                get {
                    return this.allowReportWithoutValueField;
                }
                set {
                    this.allowReportWithoutValueField = value;
                    this.RaisePropertyChanged(Literals.fU());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool ShowAsSimple {
                get {
                    return this.showAsSimpleField;
                }
                set {
                    this.showAsSimpleField = value;
                    this.RaisePropertyChanged(Literals.Fr());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute("")]
            public string Unit {
                get {
                    return this.unitField;
                }
                set {
                    this.unitField = value;
                    this.RaisePropertyChanged(Literals.fu());
                }
            }
        }
    }
