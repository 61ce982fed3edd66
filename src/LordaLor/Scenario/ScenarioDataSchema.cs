namespace LordaLor.Scenario {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class DrugDoseOrRateType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double defaultValueField;
        
        private double minValueField;
        
        private double maxValueField;

        private double conversionFactorToISOField;
        
        private bool isRelativePatientWeightField;

        private double displayDecimalsField;

        private string infusionRateUnitField;

        public DrugDoseOrRateType() {
            this.isRelativePatientWeightField = false;
            this.infusionRateUnitField = global::PropertyNames.Literals.B();
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EG());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MinValue {
            get {
                return this.minValueField;
            }
            set {
                this.minValueField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Eg());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double MaxValue {
            get {
                return this.maxValueField;
            }
            set {
                this.maxValueField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EH());
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ConversionFactorToISO {
            get {
                return this.conversionFactorToISOField;
            }
            set {
                this.conversionFactorToISOField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Eh());
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsRelativePatientWeight {
            get {
                return this.isRelativePatientWeightField;
            }
            set {
                this.isRelativePatientWeightField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EI());
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double DisplayDecimals {
            get {
                return this.displayDecimalsField;
            }
            set {
                this.displayDecimalsField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ei());
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string InfusionRateUnit {
            get {
                return this.infusionRateUnitField;
            }
            set {
                this.infusionRateUnitField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EJ());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class DrugConcentrationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double concentrationValueField;
        
        private string dividendUnitField;
        
        private string divisorUnitField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ConcentrationValue {
            get {
                return this.concentrationValueField;
            }
            set {
                this.concentrationValueField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ej());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DividendUnit {
            get {
                return this.dividendUnitField;
            }
            set {
                this.dividendUnitField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EK());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DivisorUnit {
            get {
                return this.divisorUnitField;
            }
            set {
                this.divisorUnitField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ek());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class DrugAdminType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private DrugConcentrationType concentrationField;
        
        private DrugDoseOrRateType doseOrRateField;
        
        private DoseAdjustEnum[] allowAdjustingField;
        
        private string routeEnumIdField;
        
        private bool stopAdminField;
        
        private bool includeInViewField;
        
        private bool preselectInViewField;
        
        private bool showPatientWeightField;
        
        private string vSIITmpDisplayNameField;

        public DrugAdminType() {
            this.stopAdminField = false;
            this.includeInViewField = true;
            this.preselectInViewField = false;
            this.showPatientWeightField = false;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DrugConcentrationType Concentration {
            get {
                return this.concentrationField;
            }
            set {
                this.concentrationField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EL());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DrugDoseOrRateType DoseOrRate {
            get {
                return this.doseOrRateField;
            }
            set {
                this.doseOrRateField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.El());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AllowAdjusting", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DoseAdjustEnum[] AllowAdjusting {
            get {
                return this.allowAdjustingField;
            }
            set {
                this.allowAdjustingField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EM());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RouteEnumId {
            get {
                return this.routeEnumIdField;
            }
            set {
                this.routeEnumIdField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Em());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool StopAdmin {
            get {
                return this.stopAdminField;
            }
            set {
                this.stopAdminField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EN());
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
                this.RaisePropertyChanged(global::PropertyNames.Literals.En());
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
                this.RaisePropertyChanged(global::PropertyNames.Literals.EO());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ShowPatientWeight {
            get {
                return this.showPatientWeightField;
            }
            set {
                this.showPatientWeightField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Eo());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VSIITmpDisplayName {
            get {
                return this.vSIITmpDisplayNameField;
            }
            set {
                this.vSIITmpDisplayNameField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EP());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class EnumValueType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool includeInViewField;
        
        private bool preselectInViewField;
        
        private string valueField;

        public EnumValueType() {
            this.includeInViewField = true;
            this.preselectInViewField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IncludeInView {
            get {
                return this.includeInViewField;
            }
            set {
                this.includeInViewField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.En());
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
                this.RaisePropertyChanged(global::PropertyNames.Literals.EO());
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.dv());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class InstructorPropertiesType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool criticalField;
        
        private uint countField;
        
        private bool highlightField;
        
        private bool triggerField;
        
        private bool partialTriggerField;
        
        private bool canAutoTriggerField;
        
        private bool checkedField;
        
        private bool checkableField;
        
        private bool showOnceInViewField;
        
        private uint hideWhenTimeInView_SecondsField;
        
        private string eventInfoField;
        
        private uint colorIndexField;
        
        private bool colorIndexSpecified;

        public InstructorPropertiesType() {
            this.criticalField = false;
            this.countField = 0;
            this.highlightField = false;
            this.triggerField = false;
            this.partialTriggerField = false;
            this.canAutoTriggerField = false;
            this.checkedField = false;
            this.checkableField = false;
            this.showOnceInViewField = false;
            this.hideWhenTimeInView_SecondsField = 0;
            this.eventInfoField = global::PropertyNames.Literals.B();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Critical {
            get {
                return this.criticalField;
            }
            set {
                this.criticalField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ep());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EQ());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Highlight {
            get {
                return this.highlightField;
            }
            set {
                this.highlightField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Eq());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Trigger {
            get {
                return this.triggerField;
            }
            set {
                this.triggerField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ER());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool PartialTrigger {
            get {
                return this.partialTriggerField;
            }
            set {
                this.partialTriggerField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Er());
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool CanAutoTrigger {
            get {
                return this.canAutoTriggerField;
            }
            set {
                this.canAutoTriggerField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ES());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Checked {
            get {
                return this.checkedField;
            }
            set {
                this.checkedField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Es());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Checkable {
            get {
                return this.checkableField;
            }
            set {
                this.checkableField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ET());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ShowOnceInView {
            get {
                return this.showOnceInViewField;
            }
            set {
                this.showOnceInViewField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Et());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint HideWhenTimeInView_Seconds {
            get {
                return this.hideWhenTimeInView_SecondsField;
            }
            set {
                this.hideWhenTimeInView_SecondsField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EU());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string EventInfo {
            get {
                return this.eventInfoField;
            }
            set {
                this.eventInfoField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Eu());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public uint ColorIndex {
            get {
                return this.colorIndexField;
            }
            set {
                this.colorIndexField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EV());
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorIndexSpecified {
            get {
                return this.colorIndexSpecified;
            }
            set {
                this.colorIndexSpecified = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ev());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeViewItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DrugEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValueEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DoubleEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolEventType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnsetEventType))]
    public class ViewItemType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] keywordsField;
        
        private TranslatableStringType[] rolesField;
        
        private InstructorPropertiesType instructorPropertiesField;

        private string idField;

        private string aliasField;

        private string langField;

        private string descriptionField;

        private uint keyField;
        
        private bool keyFieldSpecified;

        private string mediaFileNameField;

        private uint mediaHeightField;
        
        private bool mediaHeightFieldSpecified;

        private uint mediaWidthField;
        
        private bool mediaWidthFieldSpecified;

        public ViewItemType() {
            this.aliasField = global::PropertyNames.Literals.B();
            this.langField = global::PropertyNames.Literals.B();
            this.descriptionField = global::PropertyNames.Literals.B();
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Keyword", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EW());
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Role", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public TranslatableStringType[] Roles {
            get {
                return this.rolesField;
            }
            set {
                this.rolesField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ew());
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InstructorPropertiesType InstructorProperties {
            get {
                return this.instructorPropertiesField;
            }
            set {
                this.instructorPropertiesField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EX());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ar());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ex());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.dV());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.dK());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EY());
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeySpecified {
            get {
                return this.keyFieldSpecified;
            }
            set {
                this.keyFieldSpecified = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ey());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MediaFileName {
            get {
                return this.mediaFileNameField;
            }
            set {
                this.mediaFileNameField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.EZ());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint MediaHeight {
            get {
                return this.mediaHeightField;
            }
            set {
                this.mediaHeightField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Ez());
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaHeightSpecified {
            get {
                return this.mediaHeightFieldSpecified;
            }
            set {
                this.mediaHeightFieldSpecified = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.eA());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint MediaWidth {
            get {
                return this.mediaWidthField;
            }
            set {
                this.mediaWidthField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ea());
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MediaWidthSpecified {
            get {
                return this.mediaWidthFieldSpecified;
            }
            set {
                this.mediaWidthFieldSpecified = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.eB());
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrevel.com/Scenario")]
    public class CompositeViewItemType : ViewItemType {
        
        private AnyViewItemType[] viewItemsField;
        
        private TranslatableStringType explanationField;
        
        private CompositeTypeEnum compositeTypeField;
        
        private bool showAsSimpleField;

        public CompositeViewItemType() {
            this.showAsSimpleField = false;
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ViewItem", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public AnyViewItemType[] ViewItems {
            get {
                return this.viewItemsField;
            }
            set {
                this.viewItemsField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.ec());
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TranslatableStringType Explanation {
            get {
                return this.explanationField;
            }
            set {
                this.explanationField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Fq());
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CompositeTypeEnum CompositeType {
            get {
                return this.compositeTypeField;
            }
            set {
                this.compositeTypeField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.FR());
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ShowAsSimple {
            get {
                return this.showAsSimpleField;
            }
            set {
                this.showAsSimpleField = value;
                this.RaisePropertyChanged(global::PropertyNames.Literals.Fr());
            }
        }
    }
}
