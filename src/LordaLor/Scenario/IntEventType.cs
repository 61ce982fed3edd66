    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class IntEventType : ValueEventType {
            
            private TranslatableStringType explanationField;
            
            private int preselectedValueField;
            
            private bool preselectedValueFieldSpecified;
            
            private int maxValueField;
            
            private int minValueField;
            
            private int stepSizeField;
            
            public IntEventType() {
                this.stepSizeField = 1;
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
            public int PreselectedValue {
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
            public int MaxValue {
                get {
                    return this.maxValueField;
                }
                set {
                    this.maxValueField = value;
                    this.RaisePropertyChanged(Literals.EH());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public int MinValue {
                get {
                    return this.minValueField;
                }
                set {
                    this.minValueField = value;
                    this.RaisePropertyChanged(Literals.Eg());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(1)]
            public int StepSize {
                get {
                    return this.stepSizeField;
                }
                set {
                    this.stepSizeField = value;
                    this.RaisePropertyChanged(Literals.fz());
                }
            }
        }
    }
