    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class StringEventType : ValueEventType {
            
            private TranslatableStringType explanationField;
            
            private string preselectedValueField;
            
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
            public string PreselectedValue {
                get {
                    return this.preselectedValueField;
                }
                set {
                    this.preselectedValueField = value;
                    this.RaisePropertyChanged(Literals.fw());
                }
            }
        }
    }
