namespace LordaLor.SessionLog
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    public enum CorrectnessEnum {
        
        /// <remarks/>
        NOT_APPLICABLE,
        
        /// <remarks/>
        CORRECT,
        
        /// <remarks/>
        WRONG,
    }
}
