// Stand-in for the maker's NetDataLib: client identity, logging, exception reporting and the baseboard packet type.
// Reports go to the stand-in simulator, which relays them to every registered handler; see README.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using NetClientLib;

namespace NetDataLib
{
    public delegate long ProcessExceptionDelegate(NetCommonLib.ExceptionData data);

    public enum ClientType
    {
        APPLICATION_CONTROL,
        APPLICATION_READONLY
    }

    public enum FormatterType
    {
        FT_JSON
    }

    /// <summary>Heartbeat data of the client library; its assembly version is the library's version.</summary>
    public class AliveData
    {
    }

    public class ClientInfo
    {
        public string ClientId;
        public ClientType ClientType;

        public static string GetOwnId()
        {
            return Dns.GetHostName() + "-" + Process.GetCurrentProcess().Id;
        }
    }

    public class BaseboardPacket
    {
        public byte ClassId;
        public byte MsgId;
        public byte[] Data;
    }

    public static class Log
    {
        public static void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }
    }

    public class ClientWarningManager
    {
        static readonly ClientWarningManager instance = new ClientWarningManager();
        bool initialized;

        public static ClientWarningManager get()
        {
            return instance;
        }

        public void initialize(bool showDialogs)
        {
            initialized = true;
        }

        public void reportException(Exception ex, string message)
        {
            report(NetCommonLib.ExceptionType.Exception, NetCommonLib.ExceptionPriority.Exception, message ?? ex.Message, ex);
        }

        public void reportError(string message)
        {
            report(NetCommonLib.ExceptionType.ClientWarning, NetCommonLib.ExceptionPriority.Error, message, null);
        }

        public void reportTrace(string message)
        {
            report(NetCommonLib.ExceptionType.DebugMessage, NetCommonLib.ExceptionPriority.Trace, message, null);
        }

        void report(NetCommonLib.ExceptionType type, NetCommonLib.ExceptionPriority priority, string message, Exception ex)
        {
            StandIn.Simulator server = NetClientManager.sGet().Server;
            if (!initialized || server == null)
            {
                return;
            }
            server.Relay(new NetCommonLib.ExceptionData
            {
                mDateTime = DateTime.Now,
                mDestination = server.HostName,
                mMessage = message,
                mParameters = ex == null ? null : ex.GetType().FullName,
                mPriority = priority,
                mSource = ClientInfo.GetOwnId(),
                mStackTrace = ex == null ? null : ex.StackTrace,
                mTargetSite = ex == null || ex.TargetSite == null ? null : ex.TargetSite.Name,
                mType = type
            });
        }
    }

    /// <summary>Knows the simulators this machine can connect to and picks the best one for a user's input.</summary>
    public class ClientFacade
    {
        static readonly ClientFacade instance = new ClientFacade();

        public static ClientFacade sGet()
        {
            return instance;
        }

        static List<string> entries()
        {
            List<string> uris = new List<string>();
            foreach (MDNSServices.MDNSServiceItem item in MDNSServices.MDNSServiceFactory.Advertised())
            {
                uris.Add("tcp://" + item.HostNameWithoutDomain + ":50100/SimulatorAPI");
            }
            return uris;
        }

        public int getBestTarget(string userInput, IPAddress preferredNetwork)
        {
            List<string> uris = entries();
            int found = uris.FindIndex(uri => !string.IsNullOrEmpty(userInput) && uri.IndexOf(userInput, StringComparison.OrdinalIgnoreCase) >= 0);
            return found < 0 ? 0 : found;
        }

        public int getNumConnectionEntries()
        {
            return entries().Count;
        }

        public string getConnectionUri(int index)
        {
            return entries()[index];
        }
    }
}

namespace NetDataLib.Client
{
    public class ExceptionHandlingClient
    {
        static readonly ExceptionHandlingClient instance = new ExceptionHandlingClient();
        readonly List<ProcessExceptionDelegate> handlers = new List<ProcessExceptionDelegate>();

        public static ExceptionHandlingClient sGet()
        {
            return instance;
        }

        public void AddExceptionHandler(ProcessExceptionDelegate handler)
        {
            lock (handlers)
            {
                handlers.Add(handler);
            }
        }

        /// <summary>Registers this client's handlers with the simulator it has just connected to.</summary>
        public void ReportNetworkConnected()
        {
            StandIn.Simulator server = NetClientManager.sGet().Server;
            if (server == null)
            {
                return;
            }
            lock (handlers)
            {
                foreach (ProcessExceptionDelegate handler in handlers)
                {
                    server.AddExceptionHandler(handler);
                }
            }
        }
    }
}
