// Stand-in for the maker's NetRpcLib (the RPC data types the Simulator API exchanges with the simulator).
// Only the members the library calls; see README.
namespace NetRpcLib
{
    /// <summary>Variant type of a parameter as the simulator reports it; numbers follow LordaLor.VariantType.</summary>
    public enum VariantType
    {
        VT_TYPE_BOOL = 1,
        VT_TYPE_INT = 2,
        VT_TYPE_FLOAT = 3,
        VT_TYPE_STRING = 4,
        VT_TYPE_ENUM = 5,
        VT_TYPE_EVENT_NONE = 6,
        VT_TYPE_EVENT_TRIGGER = 7,
        VT_TYPE_EVENT_VALUE = 8,
        VT_TYPE_TABLE_TIME = 12
    }

    public class VariantData
    {
        public VariantType mVariantType;
    }

    public class EnumData
    {
        public string mEnumName;
        public int mEnumValue;
    }

    public class EventValue
    {
        public string eventId;
        public string[] values;
    }

    public class UnifiedDrugAdministration
    {
        public string drugEvent;
        public string route;
        public double isoDose;
        public string doseAndUnitAsRegistered;
        public int capTotalSeconds;
    }

    public class EventInfo
    {
        public int count;
        public string eventId;
        public bool foundInScenario;
        public bool hasSensorOnManikin;
        public string[] values;
    }

    public class LogArgument
    {
        public string name;
        public string value;
    }

    public class NamedId
    {
        public int id;
        public string displayName;
    }
}

namespace NetRpcLib.Wcf
{
    public enum SetWindowPropertyEnum
    {
        FALSE,
        TRUE,
        FORCEFALSE,
        FORCETRUE,
        TOGGLE,
        IGNORE
    }
}

namespace NetRpcLib.Wcf.Client
{
    public static class HostNameInfo
    {
        public static string GetActualComputerName()
        {
            return System.Net.Dns.GetHostName().Split('.')[0];
        }
    }
}
