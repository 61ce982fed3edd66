    namespace LordaLor.Scenario
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
        public class TranslatableStringType {
            
            [System.Xml.Serialization.XmlTextAttribute()]
            public string Value { get; set; }
        }
    }
