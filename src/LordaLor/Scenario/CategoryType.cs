    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class CategoryType : System.ComponentModel.INotifyPropertyChanged {
            
            private TranslatableStringType displayNameField;
            
            private ViewItemsType[] viewItemsField;
            
            private uint[] reporterRoleIdsField;
            
            private string iconIdField;
            
            private uint keyField;
            
            private bool keyFieldSpecified;
            
            private uint colorIndexField;
            
            private bool colorIndexFieldSpecified;
            
            public CategoryType() {
                this.iconIdField = string.Empty;
            }
            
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
            
            [System.Xml.Serialization.XmlElementAttribute("ViewItems", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public ViewItemsType[] ViewItems {
                get {
                    return this.viewItemsField;
                }
                set {
                    this.viewItemsField = value;
                    this.RaisePropertyChanged(Literals.ec());
                }
            }
            
            [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            [System.Xml.Serialization.XmlArrayItemAttribute("ReporterRoleId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
            public uint[] ReporterRoleIds {
                get {
                    return this.reporterRoleIdsField;
                }
                set {
                    this.reporterRoleIdsField = value;
                    this.RaisePropertyChanged(Literals.eD());
                }
            }
            
            [System.Xml.Serialization.XmlAttributeAttribute()]
            [System.ComponentModel.DefaultValueAttribute("")]
            public string IconId {
                get {
                    return this.iconIdField;
                }
                set {
                    this.iconIdField = value;
                    this.RaisePropertyChanged(Literals.ed());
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
