// Stand-in for the maker's NetCommonLib: the exception record the simulator relays to its exception handlers.
// Priorities and types keep the numbers of LordaLor.ExceptionDataPriorityType / ExceptionDataType; see README.
using System;

namespace NetCommonLib
{
    public enum ExceptionPriority
    {
        Error = 4,
        Exception = 7,
        Trace = 9
    }

    public enum ExceptionType
    {
        Exception,
        ClientWarning,
        DebugMessage
    }

    public class ExceptionData
    {
        public DateTime mDateTime;
        public string mDestination;
        public string mMessage;
        public string mParameters;
        public ExceptionPriority mPriority;
        public string mSource;
        public string mStackTrace;
        public string mTargetSite;
        public ExceptionType mType;
    }
}
