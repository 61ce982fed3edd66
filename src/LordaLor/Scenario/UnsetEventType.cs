    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class UnsetEventType : EventType {
            
            private bool showMainEventField;
            
            private bool toggleField;
            
            public UnsetEventType() {
                this.toggleField = false;
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public bool ShowMainEvent {
                get {
                    return this.showMainEventField;
                }
                set {
                    this.showMainEventField = value;
                    this.RaisePropertyChanged(Literals.fV());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool Toggle {
                get {
                    return this.toggleField;
                }
                set {
                    this.toggleField = value;
                    this.RaisePropertyChanged(Literals.fv());
                }
            }
        }
    }
