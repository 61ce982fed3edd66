    using Literals = PropertyNames.Literals;
    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        [System.Xml.Serialization.XmlRootAttribute("Categories", Namespace="http://www.zalrevel.com/Scenario", IsNullable=false)]
        public class CategoriesType : System.ComponentModel.INotifyPropertyChanged {
            
            private CategoryType[] categoryField;
            
            [System.Xml.Serialization.XmlElementAttribute("Category", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public CategoryType[] Category {
                get {
                    return this.categoryField;
                }
                set {
                    this.categoryField = value;
                    this.RaisePropertyChanged(Literals.eE());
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
