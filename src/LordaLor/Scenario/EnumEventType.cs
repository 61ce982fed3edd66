    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class EnumEventType : ValueEventType {
            
            private EnumValueType[] enumValueField;
            
            private TranslatableStringType explanationField;
            
            private bool allowMultipleField;
            
            public EnumEventType() {
                this.allowMultipleField = false;
            }
            
            [System.Xml.Serialization.XmlElementAttribute("EnumValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public EnumValueType[] EnumValue {
                get {
                    return this.enumValueField;
                }
                set {
                    this.enumValueField = value;
                    this.RaisePropertyChanged(Literals.fy());
                }
            }
            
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
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool AllowMultiple {
                get {
                    return this.allowMultipleField;
                }
                set {
                    this.allowMultipleField = value;
                    this.RaisePropertyChanged(Literals.fZ());
                }
            }
        }
    }
