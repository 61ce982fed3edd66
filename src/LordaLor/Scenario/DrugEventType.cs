    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class DrugEventType : EventType {
            
            private DrugAdminType[] drugAdminField;
            
            private bool showAsSimpleField;
            
            private bool allowReportWithoutValueField;
            
            public DrugEventType() {
                this.showAsSimpleField = false;
                this.allowReportWithoutValueField = false;
            }
            
            [System.Xml.Serialization.XmlElementAttribute("DrugAdmin", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public DrugAdminType[] DrugAdmin {
                get {
                    return this.drugAdminField;
                }
                set {
                    this.drugAdminField = value;
                    this.RaisePropertyChanged(Literals.fW());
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
        }
    }
