namespace LordaLor.SessionLog
{
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType {
        
        /// <remarks/>
        Comment,
        
        /// <remarks/>
        CompositeEventStart,
        
        /// <remarks/>
        DrugEvent,
        
        /// <remarks/>
        Event,
        
        /// <remarks/>
        FastForwardStart,
        
        /// <remarks/>
        FastForwardStop,
        
        /// <remarks/>
        FinalParameterValues,
        
        /// <remarks/>
        FinalUdvValues,
        
        /// <remarks/>
        InitialParameterValues,
        
        /// <remarks/>
        InitialUdvValues,
        
        /// <remarks/>
        InstructorFeedback,
        
        /// <remarks/>
        ParameterValues,
    }
}
