    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class AnyViewItemType : System.ComponentModel.INotifyPropertyChanged {
            
            private ViewItemType itemField;
            
            private bool includeInViewField;
            
            private bool preselectInViewField;
            
            public AnyViewItemType() {
                this.includeInViewField = true;
                this.preselectInViewField = false;
            }
            
            [System.Xml.Serialization.XmlElementAttribute("BoolEvent", typeof(BoolEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("CompositeViewItem", typeof(CompositeViewItemType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("DoubleEvent", typeof(DoubleEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("DrugEvent", typeof(DrugEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("EnumEvent", typeof(EnumEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("Event", typeof(EventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("IntEvent", typeof(IntEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlElementAttribute("StringEvent", typeof(StringEventType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ViewItemType Item {
                get {
                    return this.itemField;
                }
                set {
                    this.itemField = value;
                    this.RaisePropertyChanged(Literals.dy());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(true)]
            public bool IncludeInView {
                get {
                    return this.includeInViewField;
                }
                set {
                    this.includeInViewField = value;
                    this.RaisePropertyChanged(Literals.En());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute(false)]
            public bool PreselectInView {
                get {
                    return this.preselectInViewField;
                }
                set {
                    this.preselectInViewField = value;
                    this.RaisePropertyChanged(Literals.EO());
                }
            }
            
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            
            protected void RaisePropertyChanged(string propertyName) {
                System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                if ((propertyChanged != null)) {
                    propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
