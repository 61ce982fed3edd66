namespace LordaLor.SessionLog
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public enum EditStatusEnum {
        
        /// <remarks/>
        ORIGINAL,
        
        /// <remarks/>
        ORIGINAL_HIDDEN,
        
        /// <remarks/>
        EDITED,
        
        /// <remarks/>
        NEW,
    }
}
