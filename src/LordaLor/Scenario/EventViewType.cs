    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        [System.Xml.Serialization.XmlRootAttribute("EventView", Namespace="http://www.zalrevel.com/Scenario", IsNullable=false)]
        public class EventViewType {
            
            [System.Xml.Serialization.XmlElementAttribute("ViewItem", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public AnyViewItemType[] ViewItem { get; set; }
        }
    }
