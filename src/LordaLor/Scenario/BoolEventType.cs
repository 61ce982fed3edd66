    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class BoolEventType : ValueEventType {
            
            private TranslatableStringType explanationField;
            
            private bool preselectedValueField;
            
            private bool preselectedValueFieldSpecified;
            
            private bool autoSetToField;
            
            private bool autoSetToFieldSpecified;
            
            [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public TranslatableStringType Explanation {
                get {
                    return this.explanationField;
                }
                set {
                    this.explanationField = value;
                    this.RaisePropertyChanged(Literals.Fq());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public bool PreselectedValue {
                get {
                    return this.preselectedValueField;
                }
                set {
                    this.preselectedValueField = value;
                    this.RaisePropertyChanged(Literals.fw());
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool PreselectedValueSpecified {
                get {
                    return this.preselectedValueFieldSpecified;
                }
                set {
                    this.preselectedValueFieldSpecified = value;
                    this.RaisePropertyChanged(Literals.fX());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public bool AutoSetTo {
                get {
                    return this.autoSetToField;
                }
                set {
                    this.autoSetToField = value;
                    this.RaisePropertyChanged(Literals.fx());
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool AutoSetToSpecified {
                get {
                    return this.autoSetToFieldSpecified;
                }
                set {
                    this.autoSetToFieldSpecified = value;
                    this.RaisePropertyChanged(Literals.fY());
                }
            }
        }
    }
