using System;
using System.Collections.Generic;

namespace KeyVerification {
    using LordaLor;

    internal interface IResponseSettingsProvider {
        IResponseSetting GetResponseSettings(ManikinNameEnum? manikin = null);
    }
}

namespace LordaLor {
    public enum CountDirectionEnum {
        Up,
        Down
    }

    public enum DiscoveryEvent {
        Added,
        Removed,
        Changed
    }

    public enum EventInfoType {
        Event,
        EnumEvent,
        BoolEvent,
        IntEvent,
        DoubleEvent,
        StringEvent,
        CompositeViewItem
    }

    public enum ExceptionDataPriorityType {
        None = 0,
        Note = 2,
        Warning = 3,
        Error = 4,
        Critical = 5,
        Fatal = 6,
        Exception = 7,
        Assert = 8,
        Trace = 9
    }

    public enum ExceptionDataType {
        Exception,
        ClientWarning,
        DebugMessage
    }

    public delegate void ExceptionReceivedDelegate(ExceptionData data);

    public delegate void FileTransferCompleteDelegate(string file, object data, bool success);

    public interface IEvent {
        void Trigger();
        event System.ComponentModel.PropertyChangedEventHandler Triggered;
    }

    public interface IEventInfo {
        int Count { get; }
        string EventId { get; }
        bool FoundInScenario { get; }
        bool CanBeTriggeredBySensor { get; }
        string[] Values { get; }
    }

    public interface IParameterAppEvent : IParameter, IEvent {
    }

    public interface IParameterAppEventBool : IParameter, IEvent, IValue<bool> {
    }

    public interface IManikin {
        bool StartDiscovery();
        void StopDiscovery();
        event Action<DiscoveryEvent, string> DiscoveryNotification;
        IEnumerable<ManikinInfo> GetDiscoveryList();
        bool Connect(string server, Action<bool> lostConnection);
        bool IsConnected { get; }
        void Disconnect();
        void RemoveClient();
        bool CheckConnection();
        System.Net.IPAddress GetServerAddress();
        void ProcessDataFromServer();

        void ReportException(Exception ex, string message);
        void ReportError(string message);
        void ReportTrace(string message);
        event ExceptionReceivedDelegate ExceptionReceived;

        void Initialize();

        ParameterPermission GetParameterPermissions(string name);
        Dictionary<string, ParameterPermission> GetParameterList();

        IParameter GetParameter(string name);
        IParameter GetParameter(string name, bool isModel);
        IParameterModelDouble GetParameterModelDouble(string name);
        IParameterModelEnum GetParameterModelEnum(string name);
        IParameterModelInteger GetParameterModelInteger(string name);
        IParameterModelString GetParameterModelString(string name);

        IParameterAppEvent GetParameterAppEvent(string name);
        IParameterAppEventBool GetParameterAppEventBool(string name);
        IParameterAppValue<V> GetParameterAppValue<V>(string name) where V : IComparable<V>;
        IParameterAppTimeList<V> GetParameterAppTimeList<V>(string name);
        IParameterAppEnum<E> GetParameterAppEnum<E>(string name)
            where E : struct, IConvertible, IComparable;

        bool DownloadFileAndWait(string remoteFileName, string localFileName);
        void DownloadFile(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data);
        bool UploadFileAndWait(string localFileName, string remoteFileName);
        void UploadFile(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data);

        void SetParameterListName(string name);
        void ResetParameters();

        string[] GetFilesInDirectory(string path, bool recursive, string filter);
        string[] GetClientList();
        string GetVersion();
        string GetServerTime();

        bool StartScenario(string scenarioFilePath, string profile);

        IEnumerable<IUserDefinedVariable> GetUserDefinedVariables();
        IUserDefinedVariableString AddUserDefinedVariable(string name, string initialValue);

        ManikinNameEnum GetManikinType();

        event Action EventViewChanged;
        event Action EventViewTimeChanged;
        Scenario.EventViewType GetEventView();
        IEventInfo[] GetEventInfoList(string[] eventIdList);
        IEventInfo[] GetAllKnownEventInfoList();
        void TriggerEvent(string id, string[] values = null);
        void TriggerDrugEvent(string drugEvent, string route, double isoDose = -1, string doseAndUnitAsRegistered = "", int capTotalSeconds = 0);
        void TriggerCompositeEvent(string compositeId, IEnumerable<KeyValuePair<string, string[]>> subIdValuesList = null);
        void AddComment(string text, SessionLog.CorrectnessEnum correctness);
        void ReloadSessionLog();
        event EventHandler<SessionLogEventArgs> SessionLogChanged;
        IEnumerable<SessionLog.LogElementType> SessionLog { get; }

        IEnumerable<KeyValuePair<int, string>> GetRunningHandlers();
        IEnumerable<KeyValuePair<int, string>> GetRunningTrends();

        int GetTrendLength(int id);
        int GetTrendPlayedLength(int id);
        bool IsTrendRunning(int id);
        int AddTrend(string path);
        void StartTrend(int id);
        void StopTrend(int id);
        void PauseAllTrends();
        void PauseTrend(int id);
        void ResumeAllTrends();
        void ResumeTrend(int id);
        void RestartTrend(int id);
        void StartHandler(string handlerName);
        void StopHandler(int id);

        bool IsResponseSupported(Scenario.ResponseEnum responseEnum);

        int GetProfileInt(string id);
        double GetProfileDouble(string id);
        bool GetProfileBool(string id);
        string GetProfileString(string id);

        void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data);
        void BaseboardSetState(Baseboard.BaseboardState state, bool enable);
        Baseboard.BaseboardState BaseboardGetState();
        void ModifyWindowProperties(string clientID, string windowID, SetWindowPropertyEnum visible, SetWindowPropertyEnum floating, SetWindowPropertyEnum active, SetWindowPropertyEnum enabled, SetWindowPropertyEnum selected);
        void ModifyWindowLayout(string clientID, string windowLayoutXmlFilePath);
    }

    public interface IParameter {
        string Name { get; }
        string Description { get; }
        object ObjectValue { get; set; }
        bool IsNull { get; }
        bool CanWrite { get; }

        Type BaseType { get; }
        VariantType BaseDataType { get; }
        bool IsModel { get; }
        IResponse Response { get; }
    }

    public interface IParameterAppEnum<E> : IParameter, IValue<EnumValue<E>>, IValueChanged
        where E : struct, IConvertible, IComparable {
        E EnumValue { get; set; }
        IEnumerable<E> EnumValues { get; }
        IEnumerable<E> GetEnumValues(ManikinNameEnum? manikin = null, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null);
    }

    public interface IParameterAppTimeList<V> : IParameter, IValueList<V> {
    }

    public interface IParameterAppValue<V> : IParameter, IValue<V>, IValueChanged
        where V : IComparable<V> {
        V GetMaxValue(ManikinNameEnum? manikin = null, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null);
        V GetMinValue(ManikinNameEnum? manikin = null, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null);
    }

    public interface IParameterModelDouble : IParameter, IValue<double>, IValueChanged {
        double MaxValue { get; }
        double MinValue { get; }
    }

    public interface IParameterModelEnum : IParameter, IValue<int>, IValueChanged {
        IEnumerable<KeyValuePair<string, int>> Items { get; }
    }

    public interface IParameterModelInteger : IParameter, IValue<int>, IValueChanged {
        int MaxValue { get; }
        int MinValue { get; }
    }

    public interface IParameterModelString : IParameter, IValue<string>, IValueChanged {
    }

    public interface IPlugin {
        string DisplayName { get; }
        void Create();
        void SetupParameters();
        void PrepareToClose();
        object Content { get; }
    }

    public interface IResponse {
        Scenario.ResponseEnum IdEnum { get; }
        string IdString { get; }
        Scenario.ResponseDataTypeEnum DataTypeEnum { get; }
        Type DataType { get; }
        int? Decimals { get; }
        double? SignificantChange { get; }
        string IsTrendMinFor { get; }
        string IsTrendMaxFor { get; }
        bool? CanBeSetRelative { get; }
        IEnumerable<ManikinNameEnum> NotSupportedOn { get; }
        IEnumerable<KeyValuePair<string, int>> EnumToNumericMap { get; }
        bool ReadOnly { get; }
        bool Deprecated { get; }
        IEnumerable<Scenario.ResponseEnum> DependsOn { get; }
        IResponseSetting GetSettings(ManikinNameEnum? manikin = null, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues = null);
    }

    public interface IResponseSetting {
        string DefaultValue { get; }
        IEnumerable<string> EnumRange { get; }
        NumericRange NumericRange { get; }
    }

    public interface IUserDefinedVariable {
        string Name { get; }
        string StringValue { get; }
        UserDefinedVariableTypeEnum Type { get; }
        bool IsSubscribed { get; set; }
        event System.ComponentModel.PropertyChangedEventHandler StringValueChanged;
        event System.ComponentModel.PropertyChangedEventHandler IsSubscribedChanged;
    }

    public interface IUserDefinedVariableBool : IUserDefinedVariable, IValue<bool> {
    }

    public interface IUserDefinedVariableDouble : IUserDefinedVariable, IValue<double> {
    }

    public interface IUserDefinedVariableEnum : IUserDefinedVariable, IValue<string> {
    }

    public interface IUserDefinedVariableInteger : IUserDefinedVariable, IValue<int> {
    }

    public interface IUserDefinedVariableString : IUserDefinedVariable, IValue<string> {
    }

    public interface IUserDefinedVariableTimer : IUserDefinedVariable, IValue<double>, IValueChanged {
        event System.ComponentModel.PropertyChangedEventHandler IsRunningChanged;
        bool IsRunning { get; }
        CountDirectionEnum CountDirection { get; }
    }

    public interface IValueChanged {
        event System.ComponentModel.PropertyChangedEventHandler ValueChanged;
    }

    public interface IValueList<T> : IValueChanged {
        IEnumerable<KeyValuePair<int, T>> Value { get; }
    }

    public interface IValue<T> : IValueChanged where T : IComparable<T> {
        T Value { get; set; }
    }

    public enum ManikinNameEnum {
        SimMan3G,
        SimMan3GTrauma,
        SimMan3GMystic,
        SimMan3GEssential,
        SimMan3GEssentialBleeding,
        SimMomGroup,
        SimMomManualDelivery,
        SimMomAutomaticDelivery,
        MamaAnne,
        SimJunior,
        SimNewB,
        ALS,
        SimManALS,
        MCKellyAdv,
        MCKellyBasic,
        MCKid,
        NursingAnne,
        NursingKelly,
        NursingKid,
        NursingBaby,
        PrematureAnne,
        RASim,
        RAAdvSkillTrainer,
        SoundsTrainer,
        BPTrainer,
        ECGTrainer,
        StandardizedPatient,
        TaskTrainer,
        SimBaby2,
        SimNewB2,
        P77,
        RAQCPR2,
        UnknownManikin,
    }

    [Flags]
    public enum ParameterPermission : short {
        None = 0,
        Write = 2,
        Read = 1
    }

    public enum SetWindowPropertyEnum {
        FALSE,
        TRUE,
        FORCEFALSE,
        FORCETRUE,
        TOGGLE,
        IGNORE
    }

    public enum UserDefinedVariableTypeEnum {
        Integer,
        Double,
        Bool,
        String,
        Enum,
        Timer
    }

    public enum VariantType {
        VARIANT_UNINITIALIZED,
        VARIANT_BOOL,
        VARIANT_INT,
        VARIANT_REAL,
        VARIANT_STRING,
        VARIANT_ENUM,
        VARIANT_EVENT,
        VARIANT_EVENT_ACTION,
        VARIANT_EVENT_BOOL,
        VARIANT_CHAR_POINTER,
        VARIANT_STDSTRING,
        VARIANT_P2SERIALIZABLE,
        VARIANT_TIMELISTINT
    }
}

namespace LordaLor.Baseboard {
    public class BaseboardPacket {
        public byte ClassId { get; set; }
        public byte MsgId { get; set; }
        public byte[] Data { get; set; }
    }

    [Flags]
    public enum BaseboardState : uint {
        EnableTestClient = 1,
        ServicePort = 2,
        LetOthersReceive = 4,
        LetOthersSend = 8,
        UnitTest = 22,
        AllFlags = 65535 // this means all
    }

    public interface IBaseboard : IManikin {
        BaseboardPacket[] BaseboardRead();
        void BaseboardWrite(byte classId, byte msgId, byte[] data);
        void BaseboardSetReadTimeout(int timeout);
    }
}


namespace LordaLor.Scenario {
    public enum BasicRhythmEnum {
        SINUS,
        SINUS_ISCHAEMIA,
        SINUS_POST_ISCHAEMIA,
        SINUS_AMI_INFERIOR,
        SINUS_AMI_ANTERIOR,
        SINUS_AMI_ANTERIOR_LATE,
        SINUS_LBBB,
        SINUS_RBBB,
        SINUS_HYPERTROPHIA,
        HYPER_KALEMIA,
        SINUS_WPW,
        SINUS_RIGHT_HYPERTROPHIA,
        SINUS_RIGHT_HYPERTROPHIA_STRESSED,
        SINUS_PROLONGED_QT,
        AV_BLOCK1,
        AV_BLOCK2I,
        AV_BLOCK2II,
        AV_BLOCK3,
        VENTRICULAR_STANDSTILL,
        SVT,
        WANDERING_PACEMAKER,
        A_FLUTTER,
        A_FIB,
        JUNCTIONAL_RHYTHM,
        ASYSTOLE_IDIOVENTRICULAR,
        VT,
        TORSADE_DE_POINT,
        VF,
        ASYSTOLE,
        PACER_VVI,
        PACER_DDD,
        PACER_VVI_MALE_FUNCTION,
        SINUS_60_YEARS,
        VT2
    }

    public enum BirthingPositionEnum {
        UNSET,
        NO_POSITION,
        OCCIPUT_ANTERIOR,
        OCCIPUT_POSTERIOR,
        BREECH,
        SHOULDER_DYSTOCIA
    }

    public enum BleedingConfigurationEnum {
        UNSET,
        NO_BLEEDING,
        BLEEDING
    }

    public enum BleedingTypeEnum {
        VENOUS,
        ARTERIAL
    }

    public enum BoggyUterusEnum {
        ATONIC,
        HOLD,
        TONIC
    }

    public enum BowelSoundEnum {
        NORMAL,
        NORMAL_BOWEL_20_YEARS_OLD,
        NORMAL_BOWEL_60_YEARS_OLD,
        BORBORYGMUS,
        CROHNS_DISEASE,
        DIARRHEA,
        HYPERACTIVE,
        HYPERACTIVE_BOWEL_16_YEARS_OLD,
        HYPOACTIVE,
        HYPOACTIVE_BOWEL_CODEINE,
        HYPOACTIVE_BOWEL_POSTOP,
        HYPOACTIVE_BOWEL_PREOP,
        IRRITABLE_BOWEL_SYNDROME,
        ULCERATIVE_COLITIS,
        HYPOACTIVE_50_Sec,

        // Fetal Bowel sound
        FETAL_NORMAL_140_BPM,
        FETAL_TACHY_200_BPM,
        FETAL_BRADY_100_BPM,
        FETAL_HEART,
        NO_SOUND
    }

    public enum BreathingPatternEnum {
        NORMAL,
        RETRACTION,
        SEESAW
    }

    public enum ChestRiseEnum {
        OFF,
        SHALLOW,
        NORMAL,
        DEEP,
        IRREGULAR
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.vendor.example/Scenario")]
    public enum CompositeTypeEnum {
        
        CHECKBOX,
        
        CHECKBOX_NONE_ALLOWED,
        
        RADIOBUTTON,
        
        PREDEFINED,
    }

    public enum ContractionPhaseEnum {
        RELAXED,
        CONTRACTING,
        CONTRACTED,
        RELAXING
    }

    public enum ConvulsionTypeEnum {
        OFF,
        CLONIC,
        TONIC_CLONIC,
        ON
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.vendor.example/Scenario")]
    public enum DoseAdjustEnum {
        
        ADJUST_DIVIDEND,
        
        ADJUST_DIVISOR,
        
        ADJUST_DIVIDEND_PER_PATIENT_WEIGHT,
        
        ADJUST_DIVISOR_PER_PATIENT_WEIGHT,
    }

    public enum ExtraSystoleEnum {
        NONE,
        UNIFOCAL_PVC,
        COUPLED_PVC,
        PVC_R_ON_T,
        PAC_PJC
    }

    public enum EyeBlinkRateEnum {
        OFF,
        INFREQUENTLY,
        NORMAL,
        FREQUENTLY,
        ONE_LEFT,
        ONE_RIGHT,
        ONE_BOTH,
        EXTREMELY_FAST
    }

    public enum EyeLightSensitivityEnum {
        NONE,
        NORMAL,
        SLOW,
        RIGHT_DIRECT_ONLY_LEFT_NONE,
        RIGHT_NONE_LEFT_DIRECT_ONLY,
    }

    public enum EyePupilSizeEnum {
        SMALL,
        NORMAL,
        LARGE
    }

    public enum EyelidStatusEnum {
        CLOSED,
        HALF_OPEN,
        WIDE_OPEN,
        RIGHT_OPEN_LEFT_CLOSED,
        RIGHT_CLOSED_LEFT_OPEN,
        RIGHT_OPEN_LEFT_HALF_OPEN,
        RIGHT_HALF_OPEN_LEFT_OPEN
    }

    public enum FetalPositionEnum {
        UNSET,
        NO_POSITION,
        OCCIPUT_ANTERIOR,
        OCCIPUT_POSTERIOR,
    }

    public enum FetalPresentationEnum {
        UNSET,
        NO_PRESENTATION,
        CEPHALIC,
        BREECH,
        LEGACY_SHOULDER_DYSTOCIA,
    }

    public enum HeartSoundEnum {
        NORMAL,
        AORTIC_STENOSIS,
        AUSTIN_FLINT_MURMUR,
        FRICTION_RUB,
        MITRAL_VALVE_PROLAPSE,
        SYSTOLIC_MURMUR,
        DIASTOLIC_MURMUR,
        OS70,
        STILLS_MURMUR,
        VENTRICULAR_SEPTAL_DEFECT,
        ATRIAL_SEPTAL_DEFECT,
        PULMONARY_STENOSIS,
        HOLOSYSTOLIC_MURMUR,
        EARLY_SYSTOLIC_MURMUR,
        GALLOP,
        CONTINOUS_MURMUR,
        NO_SOUND
    }

    public enum LungSoundEnum {
        NORMAL,
        COARSE_CRACKLES,
        MEDIUM_CRACKLES,
        FINE_CRACKLES,
        PLEURAL_RUB,
        PNEUMONIA,
        GURGLING_RHONCHI,
        RHONCHI,
        STRIDOR,
        WHEEZES,
        NO_SOUND
    }

    public enum MuscleToneTypeEnum {
        LIMP,
        TONE,
        MOTION,
        SEIZURE,
        SEIZURE_LEFT_ARM,
        SEIZURE_RIGHT_ARM,
    }

    public enum PneumothoraxEnum {
        OFF,
        SIMPLE,
        TENSION
    }

    public enum PulseEnum {
        STRONG,
        NORMAL,
        WEAK,
        ABSENT
    }

    public enum ResponseDataTypeEnum {
        Double,
        Bool,
        Integer,
        StomachDistentionEnum,
        Action,
        PneumothoraxEnum,
        String,
        HeartSoundEnum,
        LungSoundEnum,
        BowelSoundEnum,
        BleedingTypeEnum,
        ConvulsionTypeEnum,
        MuscleToneTypeEnum,
        BasicRhythmEnum,
        ExtraSystoleEnum,
        EyePupilSizeEnum,
        EyelidStatusEnum,
        EyeBlinkRateEnum,
        EyeLightSensitivityEnum,
        PulseEnum,
        ChestRiseEnum,
        BreathingPatternEnum,
        UrineFlowEnum,
        ContractionPhaseEnum,
        BoggyUterusEnum,
        UterusMassageResponseEnum,
        BirthingPositionEnum,
        FetalPresentationEnum,
        FetalPositionEnum,
        BleedingConfigurationEnum
    }
}
