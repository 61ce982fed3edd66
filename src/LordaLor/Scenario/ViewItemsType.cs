    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class ViewItemsType : System.ComponentModel.INotifyPropertyChanged {
            
            private TranslatableStringType displayNameField;
            
            private AnyViewItemType[] viewItemField;
            
            private uint keyField;
            
            private bool keyFieldSpecified;
            
            private uint colorIndexField;
            
            private bool colorIndexFieldSpecified;
            
            [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public TranslatableStringType DisplayName {
                get {
                    return this.displayNameField;
                }
                set {
                    this.displayNameField = value;
                    this.RaisePropertyChanged(Literals.eb());
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute("ViewItem", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public AnyViewItemType[] ViewItem {
                get {
                    return this.viewItemField;
                }
                set {
                    this.viewItemField = value;
                    this.RaisePropertyChanged(Literals.eC());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public uint Key {
                get {
                    return this.keyField;
                }
                set {
                    this.keyField = value;
                    this.RaisePropertyChanged(Literals.EY());
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool KeySpecified {
                get {
                    return this.keyFieldSpecified;
                }
                set {
                    this.keyFieldSpecified = value;
                    this.RaisePropertyChanged(Literals.Ey());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public uint ColorIndex {
                get {
                    return this.colorIndexField;
                }
                set {
                    this.colorIndexField = value;
                    this.RaisePropertyChanged(Literals.EV());
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool ColorIndexSpecified {
                get {
                    return this.colorIndexFieldSpecified;
                }
                set {
                    this.colorIndexFieldSpecified = value;
                    this.RaisePropertyChanged(Literals.Ev());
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
